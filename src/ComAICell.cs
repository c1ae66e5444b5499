/*
 * Base for client objects that mirror a zone object. It subscribes to the zone object's events,
 * runs its own OnEvent hook first and then any listeners registered under the event's type name,
 * and calls SyncState after each base update. Static hooks let the scene replace how zone
 * coordinates become world positions and how heights are adjusted, with plain fallbacks used when
 * a hook is not set. Dispose drops the event subscription taken in the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonAI.Zone;
using CommonAI.ZoneClient;

public abstract class ComAICell : AssetCellUnit
{
    public delegate Vector3 ZonePt2UnityPt(float x, float y);
    public delegate Vector3 AdjustHeightVector(Vector3 root);
    public delegate Vector3 AdjustHeightGameObj(GameObject obj, float y);

    /// <summary>
    /// Scene-supplied conversion hooks; each static helper below uses its hook when set and a fixed
    /// fallback otherwise.
    /// </summary>
    public static ZonePt2UnityPt PositonHandle = null;
    public static AdjustHeightVector AHVHandle = null;
    public static AdjustHeightGameObj AHGOHandle = null;

    public ComAICell(ZoneObject obj,string name="ComAICell")
        : base(name)
    {
        IsHide = false;
        ZObj = obj;
        // This subscription is paired with the removal in Dispose.
        ZObj.OnDoEvent += ZObj_OnDoEvent;
    }

    public string ResName { get; protected set; }

    public ZoneObject ZObj { get; protected set; }
    public bool IsHide { get; private set; }

    void ZObj_OnDoEvent(ZoneObject obj, ObjectEvent e)
    {
        DoEvent(e);
    }


    public GameObject GameObject
    {
        get
        {
            return Vehicle.RootObject;
        }
    }


    public virtual void UpdateDebugGuard()
    {

    }
    public virtual void UpdateDebugBody()
    {

    }
    public virtual void UpdateDebugAttack()
    {

    }

    protected abstract void OnEvent(ObjectEvent e);

    protected abstract void SyncState();

    public abstract void Load();

    public static Vector3 AdjustHeight(GameObject obj, float y)
    {
        if (AHGOHandle != null)
        {
            return AHGOHandle(obj, y);
        }

        // Without a hook, the y argument is ignored and the object's current position is returned.
        return obj.transform.position;
    }
    public static Vector3 AdjustHeight(Vector3 vec)
    {
        if (AHVHandle != null)
        {
            return AHVHandle(vec);
        }

        return vec;
    }
    public static Vector3 GetU3DPosByUnitCell(float x, float y)
    {
        if (PositonHandle != null)
        {
            return PositonHandle(x, y);
        }

        // The fallback maps zone x to world x and zone y to world z on the ground plane, so (3, 5)
        // gives (3, 0, 5).
        Vector3 pos = Vector3.zero;
        pos.x = x;
        pos.y = 0;
        pos.z = y;

        return pos;
    }

    public static Vector3 GetU3DAdjustPos(float x, float y)
    {
        return AdjustHeight(GetU3DPosByUnitCell(x, y));
    }

    public static GameObject FindAttach(GameObject root, string attachname)
    {
        if(root == null)
        {
            return null;
        }

        // The search includes the root, compares names case-insensitively and returns the first
        // match; GetComponentsInChildren skips inactive children by default.
        Transform[] ts = root.GetComponentsInChildren<Transform>();
        foreach(var t in ts)
        {
            if(t.gameObject.name.ToLower() == attachname.ToLower())
            {
                return t.gameObject;
            }
        }

        return null;
    }

    public override void Update(int delta)
    {
        base.Update(delta);

        // State sync runs after the base update for this tick.
        SyncState();
    }

    public void RegistZoneEvent<T>(Action<ObjectEvent> act)
    {
        // Listeners are keyed by the event type's simple Name, so they fire only for that exact
        // runtime type and not for derived types.
        RegisterEvent(typeof(T).Name, new SimpleDelegateT<ObjectEvent>(act));
    }

    public void UnRegistZoneEvent<T>(Action<ObjectEvent> act)
    {
        UnRegisterEvent<ObjectEvent>(typeof(T).Name, act);
    }

    private void DoEvent(ObjectEvent e)
    {
        // The subclass hook runs before any registered listener.
        OnEvent(e);
        Type et = e.GetType();
        List<SimpleDelegate> list;
        if(EventLisers.TryGetValue(et.Name,out list))
        {
            try
            {
                if(list != null)
                {
                    // Listeners run from the end of the list back to index 0; an exception in one
                    // is logged, and the rest of the list is skipped.
                    for(int i = list.Count - 1; i >= 0; --i)
                    {
                        SimpleDelegateT<ObjectEvent> stat = list[i] as SimpleDelegateT<ObjectEvent>;
                        if (stat != null)
                        {
                            stat.AssginData(e);
                            stat.InvokeAction();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Debugger.LogError(exc.ToString());
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        ZObj.OnDoEvent -= ZObj_OnDoEvent;
        base.Dispose(disposing);
    }

    /// <summary>
    /// 隐藏自己
    /// </summary>
    public virtual void HideSelf(bool var)
    {
        // Acts only on a change, so repeated calls with the same value do nothing.
        if(IsHide != var)
        {
            IsHide = var;
            if (RUnit != null)
            {
                RUnit.RootObject.SetActive(!var);
            }

            if (Vehicle != null)
            {
                Vehicle.RootObject.SetActive(!var);
            }

            //重新显示时，让当前状态重新进入
            if(!IsHide && this is ComAIUnit)
            {
                ComAIUnit.GBattleState cs = (this as ComAIUnit).CurrentState;
                if(cs != null)
                {
                    cs.ReEnter();
                }
            }
        }
    }
}
