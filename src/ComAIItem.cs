/*
 * Shows a zone item on the client. When its model loads, an item that carries DropItem data starts
 * at its drop origin and a Tracer moves it to its cell, and position syncing pauses until the
 * tracer's callback. Drops with quality above 0 get a name label that scales with camera zoom, and
 * quality 3 or higher also loads a glow effect and plays a different sound. Quest data also sets
 * visibility: QuestData subjects are observed and kept in a set through BeforeAttach and
 * BeforeDetach, and each notification passes HideSelf a flag that is false when any of them is
 * NOT_OPEN. ComAIItemEffect is a separate component that loads an effect under itself, flies it to
 * a target and destroys itself on arrival.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonAI.ZoneClient;
using CommonAI.Zone;
using XmdsCommon.ZoneClient;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using XmdsCommon;
using CommonAI.Zone.Helper;
using UnityEngine.UI;
using System.IO;


public class ComAIItem : ComAICell, IObserver<QuestData>
{
	/// <summary>
	/// Created only for drops with quality above 0; while it exists, ScaleChange is registered with
	/// the camera zoom, and RemoveLable undoes both.
	/// </summary>
	private Text Label;

	private Tracer tracer;
	private GameObject Effect;
	DropItem ItemData;
	/// <summary>
	/// False while a drop animation moves the model, so OnSyncPosition does not snap it to the
	/// server cell mid-flight; DropFinishCallBack sets it back to true.
	/// </summary>
	bool mSyncPos = true;

	public CommonAI.ZoneClient.ZoneItem ZItem
	{
		get;
		set;
	}

    ///是否是技能升级道具
    public bool IsRefineSoulItem
    {
        get
        {
            // Expects Properties to be XmdsItemProperties; the property is true only for
            // ITEMTYPE_MATERIAL items.
            XmdsItemProperties ZoneItem_info_properties = ZItem.Info.Properties as XmdsItemProperties;
            return ZoneItem_info_properties.ItemType == XmdsItemProperties.XmdsItemType.ITEMTYPE_MATERIAL;
        }

    }

	/// <summary>
	/// The name joins the template name and the object id with "_", so template "Gem" with id 42
	/// gives "Gem_42"; ResName is the template's file name.
	/// </summary>
	public ComAIItem(CommonAI.ZoneClient.ZoneItem item)
		: base(item, item.Info.Name +"_" + item.ObjectID)
	{
		ZItem = item;
		Name = ZItem.Info.Name + "_" + ZItem.ObjectID;
		ResName = ZItem.Info.FileName;
	}

    private void OnSyncPosition()
    {
        // Puts the model at the height-adjusted position of the item's current cell, but only once
        // the model exists and while no drop is in flight.
        if (RUnit.RootObject != null && mSyncPos)
        {
            Vector3 pos = GetU3DPosByUnitCell(ZItem.X, ZItem.Y);
            pos = AdjustHeight(pos);
            Vehicle.SetPosition(pos, false);
        }
    }

    public override void HideSelf(bool var)
    {
		base.HideSelf (var);
    }

    public void AddQuest(QuestData subject)
    {
        // This method only asks the subject to attach; the quests set itself changes in
        // BeforeAttach and BeforeDetach.
        subject.AttachObserver(this);
    }

    public void RemoveQuest(QuestData subject)
    {
        subject.DetachObserver(this);
    }

    public void RemoveAllQuest()
    {
        // Works on a copy because detaching may call back into BeforeDetach and change quests
        // during the loop; the final Clear empties the set even for subjects that did not call
        // back.
        List<QuestData> enums = new List<QuestData>(quests);
        foreach (QuestData quest in enums)
        {
            quest.DetachObserver(this);
        }
        quests.Clear();
        enums.Clear();
    }

    HashSet<QuestData> quests = new HashSet<QuestData>();


    /// <summary>
    /// A NOT_OPEN subject passes false to HideSelf at once. Otherwise the flag stays true unless
    /// any tracked quest is NOT_OPEN, so {DONE, NOT_OPEN} gives false. The method returns true only
    /// for a DONE subject, and status is not read.
    /// </summary>
    public bool Notify(long status, QuestData subject)
    {
        switch (subject.State)
        {
            case QuestData.QuestStatus.NOT_OPEN:
                HideSelf(false);
                return false;
            default:
                {
                    bool isShow = true;
                    foreach (var d in quests)
                    {
                        var state = d.State;
                        switch (state)
                        {
                            case QuestData.QuestStatus.NOT_OPEN:
                                isShow = false;
                                break;
                            default:
                                break;
                        }

                    }
                    HideSelf(isShow);
                    if (subject.State == QuestData.QuestStatus.DONE)
                    {
                        return true;
                    }
                }
                break;
        }

        return false;
    }


    public void BeforeDetach(QuestData subject)
    {
        quests.Remove(subject);
    }

    public void BeforeAttach(QuestData subject)
    {
        quests.Add(subject);
    }

	/// <summary>
	/// Label scale for each camera zoom step: index 0 is 1.7, and indices 1 and 2 are 1.
	/// </summary>
	public float[] ZoomSize = new float[] { 1.7f, 1, 1 };


	protected override void OnLoadOK(GameObject o)
	{
		// Scale and rotation are reset before any placement, so the model starts upright at scale
		// 1.
		o.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		o.transform.localEulerAngles = new Vector3 (0, 0, 0);

		// Non-null only when the sync data carries a DropItem; that case takes the animated drop
		// path.
		ItemData = ((SyncObjectInfo)ZItem.SyncInfo).ExtData as DropItem;
        XmdsItemProperties info = ZItem.Info.Properties as XmdsItemProperties;
        if (ItemData != null)
		{
			mSyncPos = false;

			if (RUnit.RootObject != null)
			{
				// The model starts at the drop origin, and the tracer then moves it to the item's
				// real cell.
				Vector3 startPos = GetU3DPosByUnitCell(ItemData.OriginX, ItemData.OriginY);
				startPos = AdjustHeight(startPos);
				Vehicle.SetPosition(startPos, false);
			}

			Vector3 endPos = GetU3DPosByUnitCell(ZItem.X, ZItem.Y);
			endPos = AdjustHeight(endPos);
			tracer = Vehicle.RootObject.AddComponent<Tracer>();
			if (tracer != null)
			{
				tracer.Drop(endPos, 0.35f, new Tracer.FinishCallback(DropFinishCallBack));
			}

			if (ItemData.Quality > 0)
			{
				Label = TextLabel.AddTextLabel(RUnit.RootObject.transform, Vector3.up, 0);

				string ItemDataName = ItemData.Name;
				// The quantity is shown only above 1, so a stack of 3 "Gem" reads "Gem(3)".
				if (ItemData.Qty > 1)
				{
					ItemDataName += "(" + ItemData.Qty + ")";
				}
				TextLabel.SetText(Label, ItemDataName,  GameUtil.RGBA2Color(GameUtil.GetQualityColor(ItemData.Quality)), 18);
				TextLabel.SetOutline(Label, GameUtil.GetQualityColorOutline(ItemData.Quality));
				// Stays registered until RemoveLable, which Dispose calls.
				GameSceneMgr.Instance.SceneCameraNode.AddZoomEventListener(ScaleChange);

				if (ItemData.Quality >= 3)
				{
					string SFile;
					// Quality 3, 4 and 5 pick the purple, orange and red effect, and any higher
					// value also uses red.
					switch (ItemData.Quality)
					{
					case 3:
						SFile = "/res/effect/50000_state/vfx_50403_item_purple.assetbundles";
						break;
					case 4:
						SFile = "/res/effect/50000_state/vfx_50403_item_orange.assetbundles";
						break;
					case 5:
						SFile = "/res/effect/50000_state/vfx_50403_item_red.assetbundles";
						break;
					default:
						SFile = "/res/effect/50000_state/vfx_50403_item_red.assetbundles";
						break;
					}
					string SFileName = GameUtil.ConvertAssetName(SFile, false);
					// Whether the effect load is queued follows whether the battle client reports
					// that loading is done.
					bool isQueued = GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk();
					Loader.IsQueued = isQueued;
					Loader.Load(SFile, SFileName, Effect2BundleLoadBack, null, isQueued, true);
				}
				// Quality 3 and above plays "dropitemH" and 1 or 2 plays "dropitemL"; quality 0
				// gets no label, effect or sound.
				if (ItemData.Quality >= 3)
				{
					XmdsSoundManager.GetXmdsInstance().PlaySoundByKey("dropitemH");
				}
				else
				{
					XmdsSoundManager.GetXmdsInstance().PlaySoundByKey("dropitemL");
				}
			}
		}
        else if (info.ItemType == XmdsItemProperties.XmdsItemType.ITEMTYPE_MATERIAL)
        {
            // A non-drop material item passes true when the item's sync name differs from the
            // local role id.
            HideSelf(ZItem.SyncInfo.Name != DataMgr.Instance.UserData.RoleID);
		}

		//如果是任务道具
		if (info.IsTaskItem)
		{
			HideSelf (true);
		}

		// Position is synced last, which does nothing during a drop. The item is then handed to
		// the quest manager, which may attach quests and so call Notify.
		OnSyncPosition();
        DataMgr.Instance.QuestManager.AttachAIItem(this);
    }


	void DropFinishCallBack()
	{
		mSyncPos = true;
	}

	void ScaleChange( int start, int end,float zoom)
	{
		// Blends between two ZoomSize entries, so start 0, end 1 and zoom 0.5 give 1.35 on x and
		// y, with z kept at 1; start and end must stay within 0..2.
		var ls = Mathf.Lerp( ZoomSize[start], ZoomSize[end], zoom);
		Label.transform.localScale = new Vector3( ls,ls, 1);
	}


    protected virtual void Effect2BundleLoadBack(GameObject o, object userdata, bool isOK)
    {
        if (!isOK)
        {
            return;
        }

        // If the item's model is gone by the time the effect arrives, the effect is destroyed
        // instead of being left unparented.
        if (RUnit == null || RUnit.RootObject == null)
        {
            Object.Destroy(o);
            return;
        }

        // Parented at the model's origin so the effect follows the item; RemoveEffect later
        // destroys it.
        o.transform.parent = RUnit.RootObject.transform;
        o.transform.localPosition = Vector3.zero;
        Effect = o;
    }

	public override void Load()
	{
		try
		{
                string filename = GameUtil.ConvertAssetName(ZItem.Info.FileName, false);
                RUnit.LoadUnit(ZItem.Info.FileName, filename, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true, true);
		}
		catch (System.Exception exception)
		{
			// Load errors are logged and shown in an alert with the template id and name, and do
			// not propagate.
			Debugger.LogError(exception.Message + "\n" + exception.StackTrace);
			GameAlertManager.Instance.ShowAlertDialog(0, "资源配置错误！ " + ZItem.Info.TemplateID + " " + ZItem.Info.Name, string.Empty);
		}
	}


	protected override void OnEvent(ObjectEvent e)
	{
		if (e is UnitEffectEvent)
		{
			if (RUnit.RootObject != null)
			{
				UnitEffectEvent ue = e as UnitEffectEvent;
				PlayEffect(ue.effect, true, true);
			}
		}
        else if (e is DynamicUnitEffectB2C)
        {
            // The dynamic event is copied field by field into a LaunchEffect so that the same
            // PlayEffect path handles both event types.
            DynamicUnitEffectB2C ue = (DynamicUnitEffectB2C)e;
            LaunchEffect en = new LaunchEffect();
            en.Name = ue.Name;
            en.BindBody = ue.BindBody;
            en.BindPartName = ue.BindPartName;
            en.ScaleToBodySize = ue.ScaleToBodySize;
            en.SoundName = ue.SoundName;
  
            en.EarthQuakeMS = ue.EarthQuakeMS;
            en.EarthQuakeXYZ = ue.EarthQuakeXYZ;
            en.CameraAnimation = ue.CameraAnimation;
            en.EffectTimeMS = ue.EffectTimeMS;
            PlayEffect(en, true, true);
        }

	}
	protected override void SyncState()
	{
		OnSyncPosition();
	}

	public void RemoveLable()
	{
		if(Label != null)
		{
			TextLabel.Remove(Label);
			Label = null;

			GameSceneMgr.Instance.SceneCameraNode.RemoveZoomEventListener(ScaleChange);
		}
	}

	public void RemoveEffect()
	{
		if (Effect != null)
		{
			Object.Destroy(Effect);
			Effect = null;
		}
	}

    protected override void Dispose(bool disposing)
    {
        // Label and effect are removed only when disposing, but quest links are detached in both
        // cases, after base disposal.
        if (disposing)
        {
            RemoveLable();
            RemoveEffect();

           
        }
        base.Dispose(disposing);
        RemoveAllQuest();
    }

    public bool CanPick(ComAIUnit u)
    {
        return true;
    }

    public void DoFly(ComAIUnit u)
    {
        Debugger.Log("DoFly");
    }
}

/// <summary>
/// Moves a loaded effect toward a target; Update does nothing until ChestOK sets IsStart.
/// </summary>
public class ComAIItemEffect : XMMonoBehaviour
{
	private const float Speed = 10;
    private GameObject Target;
	private string PickUpEffect;
	private bool IsStart;
	public ComAIItemEffect()
	{
	}

	void Start()
	{
	}

	void Update()
	{
		if (IsStart)
		{
            if (Target != null)
			{
                float distance = Vector3.Distance(gameObject.transform.position, Target.transform.position);
				// Within 0.5 units the optional pick-up effect is played on the body and the
				// object destroys itself.
				if (distance < 0.5f)
				{
					if (!string.IsNullOrEmpty(PickUpEffect))
					{
                        LaunchEffect en = new LaunchEffect();
						en.Name = PickUpEffect;
						en.BindBody = true;
					    ComAIEffectPlayer player=new ComAIEffectPlayer();
                        player.PlayEffect(en,null,Vector3.zero,0,true,true,false);
					}
					Object.Destroy(gameObject);
				}
				else
				{
					// Covers Speed * deltaTime of the remaining distance each frame, with the
					// fraction capped at 1. At 10 units/s and 0.02 s the step is 0.2, so at
					// distance 4 lerp is 0.05 and the object moves 0.2 units.
					float move = Time.deltaTime * Speed;
					float lerp = move / distance;
					if (lerp > 1)
						lerp = 1;
                    Vector3 temp = Target.transform.position - gameObject.transform.position;
					Vector3 pos = gameObject.transform.position + temp * lerp;
					gameObject.transform.position = pos;
				}
			}
			else
			{
				// A target that has been destroyed ends the effect as well.
				Object.Destroy(gameObject);
			}
		}
	}

    public void AddTarget(GameObject tf, string effect, string up)
	{
        // The bundle's asset name is the file name without its extension, so
        // "a/b/chest.assetbundles" gives "chest"; a null tf keeps the current Target.
        string name = Path.GetFileNameWithoutExtension(effect);
		AssetBundleLoader bundle = new AssetBundleLoader(false);
		bundle.Load(effect, name, ChestOK, null, true, true);
		if (tf != null)
		{
            Target = tf;
		}
        PickUpEffect = up;
	}

    void ChestOK(GameObject o, object p, bool isOK)
    {
        // Attaches the loaded object at this object's origin with unit scale, then starts the
        // movement in Update.
        o.transform.parent = transform;
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;
        IsStart = true;
    }
}
