/*
 * Client-side decoration built from editor DecorationData. It loads the model by resource id, then
 * places, rotates and scales it, attaches an optional floating name, and shows or hides it
 * according to the zone layer's enable flag. When the data carries a scene transport ability, each
 * update tests whether the local actor overlaps it and requests a scene change once per entry.
 * Change switches visibility later and plays the enabled or disabled effect resource.
 */
using System;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using XmdsCommon.EditorData;
using UnityEngine;
using CommonAI.Zone;
using UnityEngine.UI;
using CommonLang;
public class ComAIDecoration : AssetCellUnit
{
    /// <summary>
    /// 单位数据
    /// </summary>
    DecorationData mDecoData;

    /// <summary>
    /// 单位数据
    /// </summary>
    private ZoneEditorDecoration mZoneDecoData;

    /// <summary>
    /// 传送点数据
    /// </summary>
    XmdsSceneTransportAbilityData mTransport = null;

    /// <summary>
    /// 名字
    /// </summary>
    Text mName = null;

    /// <summary>
    /// 标识此装饰物是否有效
    /// </summary>
    public bool IsEnable { get; private set; }

    public ComAIDecoration(DecorationData data)
        : base("ComAIDecoration")
    {
        this.mDecoData = data;
        this.Name = data.Name;
        if (data.Abilities != null)
        {
            // Only the first transport ability found is kept.
            foreach (DecorationAbilityData item in data.Abilities)
            {
                if (item is XmdsSceneTransportAbilityData)
                { 
                    mTransport = item as XmdsSceneTransportAbilityData;
                    break;
                }
            }
        }
        
    }

    /// <summary>
    /// 装饰物的名称
    /// </summary>
    public string DecorationName 
    {
        get { return mDecoData.Name; }
    }

    /// <summary>
    /// 加载
    /// </summary>
    public void Load()
    {
        // A missing ResourceID falls back to the decoration's Name and is written back into the
        // data.
        if (mDecoData.ResourceID == null)
        {
            mDecoData.ResourceID = mDecoData.Name;
        }

        string asset = GameUtil.ConvertAssetName(mDecoData.ResourceID, false);
        // The battle client's LoadOk result is passed as the queued flag of the model load.
        bool isqueued = GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk();
        RUnit.LoadUnit(mDecoData.ResourceID, asset, CharactorLoadBack, null, true, isqueued);
    }

    protected override void OnLoadOK(UnityEngine.GameObject o)
    {
        Vector3 pos = ComAICell.GetU3DPosByUnitCell(mDecoData.X, mDecoData.Y);
        pos = ComAICell.AdjustHeight(pos);

        Vehicle.SetPosition(pos, false);

        // Direction is in radians and is turned an extra quarter turn, so 0 gives a yaw of 90
        // degrees and π/2 gives 180.
        Vehicle.SetDirection(Quaternion.Euler(0, mDecoData.Direction * Mathf.Rad2Deg + 90, 0), false);

        //添加脚底名字
        AddNameObject(o);

        // A nonzero Scale wins and scales uniformly. Otherwise, grid W and H scale x and y: 2 by 3
        // gives (2, 3, 1), while 1 by 1 or any zero leaves the scale unchanged.
        if (mDecoData.Scale != 0)
        {
            o.transform.localScale = Vector3.one*mDecoData.Scale;
        }
        else
        {
            if (mDecoData.GridSizeW != 0 && mDecoData.GridSizeH != 0)
            {
                if (mDecoData.GridSizeH!=1 || mDecoData.GridSizeW != 1){
                    o.transform.localScale = new Vector3(mDecoData.GridSizeW, mDecoData.GridSizeH, 1);
                }
            }
        }

        ZoneLayer zlay = GameSceneMgr.Instance.BattleRun.BattleClient.GetZoneLayer();

        // The editor flag with the same name decides whether the model and its name label start
        // visible.
        mZoneDecoData = zlay.GetFlag<ZoneEditorDecoration>(mDecoData.Name);

        IsEnable = mZoneDecoData.Enable;
        if (mZoneDecoData.Enable)
        {
            RUnit.RootObject.SetActive(true);
            ShowName(true);
        }
        else
        {
            RUnit.RootObject.SetActive(false);
            ShowName(false);
        }
    }

    private void ShowName(bool flag)
    {
        if (mName != null)
        {
            mName.gameObject.SetActive(flag);
        }
    }

    private void SendTransRequest()
    {
        // Networked play asks for the transport by decoration name; offline play jumps straight to
        // the ability's NextSceneID.
        if (XmdsNetManage.Instance.IsNet)
        {
            GameSceneMgr.Instance.ChangeSceneByTransport(mDecoData.Name);
        }
        else
        {
            GameSceneMgr.Instance.ChangeSceneById(mTransport.NextSceneID);
        }
    }

    /// <summary>
    /// Starts true, so an actor already inside when updates begin does not trigger until it leaves
    /// and comes back.
    /// </summary>
    private bool mSendMsg = true;

    public override void Update(int delta)
    {
        base.Update(delta);

        ComAIActor actor = BattleClientBase.GetActor();
        // Transport checks need an enabled flag, a local actor that is not auto-guarding, and a
        // transport ability.
        if (mZoneDecoData != null && mZoneDecoData.Enable &&  actor!=null && !actor.IsAutoGuard() &&  mTransport != null)
        {
            //触发
            bool intersect = CommonLang.CMath.intersectRound(actor.ZUnit.X,actor.ZUnit.Y,mDecoData.W, mDecoData.X,mDecoData.Y, actor.ZUnit.Info.BodySize);
            // This is an edge trigger: leaving the area clears mSendMsg, and the next overlap sets
            // it and sends exactly one request.
            if (intersect)
            {
                if (!mSendMsg)
                {
                    mSendMsg = true;
                    SendTransRequest();
                }
            }
            else
            {
                mSendMsg = false;
            }
        }
    }

    bool AddNameObject(GameObject o)
    {
        if (mDecoData.Attributes == null || mDecoData.Attributes.Length == 0)
        {
            return false;
        }
        // Scans from the last attribute, so the last showname= entry wins. The 9 skipped
        // characters are that prefix, so showname=Gate gives Gate.
        for (int i = mDecoData.Attributes.Length - 1; i >= 0 ; i--)
        {
            if (mDecoData.Attributes[i].StartsWith("showname="))
            {
                string name = mDecoData.Attributes[i].Substring(9,mDecoData.Attributes[i].Length-9);
                Transform parent = RUnit.RootObject.transform;
                // The label goes under the first child named Head_name, or under the unit root if
                // there is none.
                Transform[] trans = o.GetComponentsInChildren<Transform>();
                foreach (Transform item in trans)
                {
                    if (item.name == "Head_name")
                    {
                        parent = item;
                        break;
                    }
                }

                mName = TextLabel.AddTextLabel(parent,Vector3.zero);
                TextLabel.SetText(mName, name, GameUtil.RGB2Color(0xFFA4FFFC), 28);
                TextLabel.SetOutline(mName, GameUtil.RGB2Color(0xFF0E355E));
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 显示/隐藏 单个对象(时空之门/任务奖励)
    /// </summary>
    /// <param name="show"></param>
    public void Change(bool show)
    {
        // The flag is stored before the check below, so it updates even when the model is already
        // gone.
        IsEnable = show;

        //模型已经被释放掉了
        if (RUnit == null || RUnit.RootObject == null)
        {
            return;
        }

        //控制标识
        ZoneLayer zlay = GameSceneMgr.Instance.BattleRun.BattleClient.GetZoneLayer();
        // Refreshes the flag object that Update reads for the transport check.
        mZoneDecoData = zlay.GetFlag<ZoneEditorDecoration>(mDecoData.Name);

        //基础模型
        RUnit.RootObject.SetActive(show);

        
        // res stays empty unless the resource id for the new state is set.
        string res = string.Empty;
        if (show && !string.IsNullOrEmpty(mDecoData.ResourceID_Enabled))
        {
            res = mDecoData.ResourceID_Enabled;
        }

        if (!show && !string.IsNullOrEmpty(mDecoData.ResourceID_Disabled))
        {
            res = mDecoData.ResourceID_Disabled;
        }

        //动态特效
        CommonAI.Zone.LaunchEffect launch = new CommonAI.Zone.LaunchEffect();
        launch.Name = res;

        PlayEffect(launch, RUnit.RootObject.transform.position,true,true);

        //名字
        ShowName(show);
    }
}
