/*
 * Pairs a character render (RenderUnit) with the vehicle that carries it, and adds effect playback
 * and string-keyed event listeners. Loading runs through callbacks: VehicleLoadBack installs the
 * vehicle avatar and then starts the character load that ends in CharactorLoadBack, while
 * LoadVehicle swaps only the vehicle through OnlyLoadVehicleLoadBack. CharactorLoadBack fires the
 * loadok listeners with the new object, and Unload fires will_unload before teardown and
 * did_unload after it. A unit built around existing render objects never destroys or disposes
 * them. Subclasses hook in through OnLoadOK, OnVehicleLoadOK and OnWillUnload.
 */
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using CommonLang;
using UnityEngine;
using XmdsCommon.Plugin;

public class AssetCellUnit : IDisposable
{
    public string Name { get; protected set; }

    protected AssetBundleLoader Loader = new AssetBundleLoader(false);

    ComAIEffectPlayer EffectPlayer = new ComAIEffectPlayer();

    public RenderUnit RUnit { get; protected set; }

    public RenderVehicle Vehicle { get; protected set; }

    public bool IsLoadingCharactor { get; private set; }
    public const string EVENT_LOADOK = "loadok";
    public const string EVENT_WILLUNLOAD = "will_unload";
    public const string EVENT_DIDUNLOAD = "did_unload";

    /// <summary>
    /// Listeners per event name, in registration order. The same delegate may be added more than
    /// once, and it then fires once per entry.
    /// </summary>
    protected CommonLang.HashMap<string, List<SimpleDelegate>> EventLisers = new CommonLang.HashMap<string, List<SimpleDelegate>>();

    private bool isHideUnit = false;

    public bool IsHideUnit
    {
        get { return isHideUnit; }
        set
        {
            isHideUnit = value;

        }
    }

    public bool EnableEffectPlayer
    {
        get { return EffectPlayer.IsEnable; }
        set { EffectPlayer.IsEnable = value; }
    }

    private bool disposed = false;

    /// <summary>
    /// Set only by the wrapping constructor; while true, Unload and Dispose leave RUnit and Vehicle
    /// intact.
    /// </summary>
    private bool DontDestoryRUnit = false;

    /// <summary>
    /// this is ComAIUnit sees the runtime type, so it is true while a ComAIUnit subclass is being
    /// built.
    /// </summary>
    public AssetCellUnit(string name = "AssetCellUnit")
    {
        RUnit = new RenderUnit(name);
        Vehicle = new RenderVehicle(name, this is ComAIUnit);
        Name = name;
        IsLoadingCharactor = false;
    }

	/// <summary>
	/// Wraps render objects owned elsewhere. IsLoadingCharactor starts true and is cleared by the
	/// next vehicle-only or character load callback.
	/// </summary>
	public AssetCellUnit(RenderUnit src, RenderVehicle vehicle)
	{
		IsLoadingCharactor = true;
		Name = src.RootObject.name;
		RUnit = src;
		Vehicle = vehicle;
		DontDestoryRUnit = true;
	}

   

    public void RegisterEvent(string name, SimpleDelegate act)
    {
        List<SimpleDelegate> list = null;

        if (EventLisers.TryGetValue(name, out list))
        {
            list.Add(act);
        }
        else
        {
            list = new List<SimpleDelegate>();
            list.Add(act);

            EventLisers.Put(name, list);
        }
    }

    public void RegisterEvent<T>(string name, Action<T> act)
    {
        List<SimpleDelegate> list = null;

        if (EventLisers.TryGetValue(name, out list))
        {
            list.Add(new SimpleDelegateT<T>(act));
        }
        else
        {
            list = new List<SimpleDelegate>();
            list.Add(new SimpleDelegateT<T>(act));

            EventLisers.Put(name, list);
        }
    }

    public void UnRegisterEvent(string name, SimpleDelegate act)
    {
        List<SimpleDelegate> list = null;
        if (EventLisers.TryGetValue(name, out list))
        {
            list.Remove(act);
        }
    }

    /// <summary>
    /// Every entry under name is cast to SimpleDelegateT&lt;T&gt;, so the list is expected to hold
    /// only wrappers of this T. Only the first wrapper around act is removed, and the break is
    /// required because removing from the list inside the foreach would make the next iteration
    /// throw.
    /// </summary>
    public void UnRegisterEvent<T>(string name, Action<T> act)
    {
        List<SimpleDelegate> list = null;
        if (EventLisers.TryGetValue(name, out list))
        {
            foreach (SimpleDelegate dele in list)
            {
                if ((dele as SimpleDelegateT<T>).Action == act)
                {
                    list.Remove(dele);
                    break;
                }
            }
        }
    }

    public void UnRegisterAllEvents()
    {
        this.EventLisers.Clear();
    }

	#region Effect

	public void ClearEffect()
    {
		EffectPlayer.ClearEffect();
    }

	public void StopEffect(int objID)
	{
		EffectPlayer.StopEffect(objID);
	}

	/// <summary>
	/// Returns the effect id from the player, or -1 when the effect is null or no character is
	/// present yet.
	/// </summary>
	public int PlayEffect(LaunchEffect effect, Vector3 pos, bool isSingle = true, bool destroyOnEnd = true)
	{
		if(effect == null)
		{
			Debugger.LogError("LaunchEffect is null!! name: " + Name);
			return -1;
		}

		if (RUnit.PeekCharactor() == null)
		{
			return -1;
		}

		float bodySize = 0;

		ComAIUnit unit = this as ComAIUnit;
		if (unit != null)
		{
			bodySize = unit.ZUnit.BodySize;
		}
		// Effects bound to the body part foot_buff attach to the vehicle; the name is compared
		// after trimming and lowering case, so " Foot_Buff " also matches. All other effects
		// attach to the character.
		if (effect.BindBody && effect.Name != null && effect.BindPartName != null &&
		    effect.BindPartName.Trim().ToLower() == "foot_buff")
		{
			return EffectPlayer.PlayEffect(effect, Vehicle, pos, bodySize, isSingle, destroyOnEnd, this is ComAIActor);
		}
		return EffectPlayer.PlayEffect(effect, RUnit, pos, bodySize, isSingle, destroyOnEnd, this is ComAIActor);
	}

	/// <summary>
	/// Uses the vehicle root position as the spawn point.
	/// </summary>
	public int PlayEffect(LaunchEffect effect, bool isSingle = true, bool destroyOnEnd = true)
	{
		return PlayEffect(effect, Vehicle.RootObject.transform.position, isSingle, destroyOnEnd);
	}

	public bool IsEffectPlaying(int objID)
    {
        return EffectPlayer.IsEffectPlaying(objID);
    }

    #endregion

	public virtual void Update(int delta)
	{
        RUnit.Update();

        // Keeps effect sounds at the vehicle position; this is skipped while the vehicle root does
        // not exist.
        if(GameUtil.IsGameObjectExists(Vehicle.RootObject))
        {
            EffectPlayer.UpdateSoundPos(Vehicle.RootObject.transform.position);
        }
	}


    /// <summary>
    /// A failed load is replaced by a cube primitive, so later steps always have an object. If the
    /// vehicle root is gone, the object is destroyed and the character load is not started.
    /// userdata must be the List&lt;XmdsAvatarInfo&gt; passed on to RUnit._LoadUnit.
    /// </summary>
    public virtual void VehicleLoadBack(GameObject o, object userdata, bool isOK)
    {
        if(!isOK)
        {
            o = GameObject.CreatePrimitive(PrimitiveType.Cube);
        }
		if (Vehicle.RootObject == null)
		{
			UnityEngine.Object.Destroy(o);
			return;
		}
		if (this is ComAIUnit)
		{
			ComAIUnit unit = this as ComAIUnit;
			ComAIUnit.AddMatMgr(o);
			GameUtil.SetLayerRecursively(o, 12);
		}
		Vehicle.ChangeAvatar(o);
        OnVehicleLoadOK(o, false);
        // The character load ends in CharactorLoadBack.
        RUnit._LoadUnit((List<XmdsAvatarInfo>)userdata, CharactorLoadBack,
            !(this is ComAIActor), GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk());
    }
    
    /// <summary>
    /// Replaces only the vehicle. The rider render is unmounted before ChangeAvatar and mounted
    /// back afterwards, then RUnit is remounted and the current AI state is re-entered.
    /// </summary>
    protected virtual void OnlyLoadVehicleLoadBack(GameObject o, object userdata, bool isOK)
    {
        if (!isOK)
        {
            o = GameObject.CreatePrimitive(PrimitiveType.Cube);
        }

        if (this is ComAIUnit)
        {
            ComAIUnit unit = this as ComAIUnit;
            ComAIUnit.AddMatMgr(o);
            GameUtil.SetLayerRecursively(o, 12);
        }

        IsLoadingCharactor = false;

        RenderUnit render = Vehicle.Unmount();

		Vehicle.ChangeAvatar(o);
		OnVehicleLoadOK(o, true);
        
        if (render != null)
        {
            Vehicle.Mount(render);
        }

        Vehicle.Remount(RUnit);

        ComAIUnit unitt = this as ComAIUnit;
        if (unitt != null && unitt.CurrentState != null)
        {
            unitt.CurrentState.ReEnter();
        }
    }

    /// <summary>
    /// A failed load becomes a cube. If either root is gone, the object goes to
    /// AssetBundleLoader.DestroyGameObject with addCache set only when RUnit.IsSinglePart.
    /// </summary>
    public virtual void CharactorLoadBack(GameObject o, object userdata,bool isOK)
    {
        if (!isOK)
        {
            o = GameObject.CreatePrimitive(PrimitiveType.Cube);
        }

        IsLoadingCharactor = false;

        if (RUnit.RootObject == null || Vehicle.RootObject == null)
        {
            AssetBundleLoader.DestroyGameObject(o, RUnit.IsSinglePart);
            return;
        }

        o.SetActive(true);

        ComAIUnit unit = this as ComAIUnit;
        if (unit != null)
        {
            ComAIUnit unitt = this as ComAIUnit;
            ComAIUnit.AddMatMgr(o);
            GameUtil.SetLayerRecursively(o, 12);
        }

        string a = userdata as string;
        // The marker string AVATARBEGIN adds the object as an extra character and hides the
        // vehicle avatar; any other userdata replaces the character at slot 0 and remounts it on
        // the vehicle.
        if (a != null && a == "AVATARBEGIN")
        {
            RUnit.PushCharactor(o);
            Vehicle.HideAvatar();
        }
        else
        {
            RUnit.ReplaceCharactorAt(o, 0);
            Vehicle.Remount(RUnit);
        }

        OnLoadOK(o);

        List<SimpleDelegate> list = null;
        if (EventLisers.TryGetValue(EVENT_LOADOK, out list))
        {
            // Iterates a copy so listeners may register or unregister during the call. Each
            // listener gets the new object through AssginData before it runs.
            foreach (SimpleDelegate dele in list.ToArray())
            {
                if (dele != null)
                {
                    dele.AssginData(o);
                    dele.InvokeAction();
                }
            }
        }

        if (a != null && a == "AVATARBEGIN")
        {
            if (unit != null && unit.CurrentState != null)
            {
                unit.CurrentState.ReEnter();
            }
        }
        else
        {
            if (unit != null && unit.CurrentState != null)
            {
                unit.CurrentState.ReEnter();
            }

            // Buff state is resynced only on the normal character path, not for AVATARBEGIN.
            if (unit != null)
            {
                unit.SyncBuffState();
            }
        }
    }
    

    /// <summary>
    /// Marks the unit as loading until OnlyLoadVehicleLoadBack runs.
    /// </summary>
    public void LoadVehicle(string filename, string name)
    {
        IsLoadingCharactor = true;
        new UnitLoader(
           filename, name, OnlyLoadVehicleLoadBack, null, false,
            GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk());
    }

    public void EnableLoader(bool var)
    {
        Loader.Enable = var;
    }

    /// <summary>
    /// Disables the loader first, so instance loads through it are refused or dropped, then
    /// disposes the unit from the unload callback. Dispose ignores repeated calls, so a callback
    /// that fires more than once is harmless.
    /// </summary>
    public void RemoveUnit(float delay = 0)
    {
        Loader.Enable = false;
        Unload(delay, (GameObject obj) =>
        {
            Dispose();
        });
    }

    public void Unload(float delay = 0)
    {
        Unload(delay, null);
    }

    /// <summary>
    /// Order matters: the subclass hook and will_unload listeners run while the render objects
    /// still exist, then effects are cleared and owned objects are destroyed after delay, then
    /// did_unload listeners run. Listener lists are copied before iterating.
    /// </summary>
    public void Unload(float delay, System.Action<GameObject> callback)
    {
        OnWillUnload();
        List<SimpleDelegate> list = null;
        if (EventLisers.TryGetValue(EVENT_WILLUNLOAD, out list))
        {
            foreach (SimpleDelegate dele in list.ToArray())
            {
                if (dele != null)
                {
                    dele.InvokeAction();
                }
            }
        }

		ClearEffect();
		if (!DontDestoryRUnit)
		{
			Vehicle.ChangeAvatar(null);
			RUnit.Destroy(delay, callback);
			Vehicle.Destroy(delay, callback);
		}
        if (EventLisers.TryGetValue(EVENT_DIDUNLOAD, out list))
        {
            foreach (SimpleDelegate dele in list.ToArray())
            {
                if (dele != null)
                {
                    dele.InvokeAction();
                }
            }
        }
    }


    /// <summary>
    /// Runs once; later calls return at the flag. Dispose calls Unload with no delay, so the unload
    /// events fire again even if Unload ran before.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
            return;

        IsHideUnit = false;

        if (disposing)
        {
            Unload();
            if (!DontDestoryRUnit)
            {
                RUnit.Dispose();
                Vehicle.Dispose();
            }
            EffectPlayer.Dispose();
        }
        disposed = true;
    }

    public void Dispose()
    {
        Dispose(true);
    }

    protected virtual void OnLoadOK(GameObject o)
    {

    }

	protected virtual void OnVehicleLoadOK(GameObject o, bool only_load_vehicle)
	{

	}

    protected virtual void OnWillUnload()
    {

    }
}
