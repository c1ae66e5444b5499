using UnityEngine;

/// <summary>
/// The outer root of a scene unit, placed in the world: it carries the rider (a RenderUnit) and,
/// when mounted, the mount model. Moves are reported through OnAtomEvent.
/// </summary>
public class RenderVehicle : RenderUnit
{
    public event AtomEventHandler OnAtomEvent;

    private GameObject mAvatar;
    private RenderUnit mRider;

    /// <summary>True for a unit of the battle, false for other owners (icons, drama).</summary>
    public bool IsUnit { get; private set; }

    public Transform EffectNode { get; private set; }

    public bool IsRiding
    {
        get { return mAvatar != null; }
    }

    public RenderVehicle(string name, bool isUnit) : base(name)
    {
        IsUnit = isUnit;
        GameObject effect = new GameObject("EffectNode");
        effect.transform.parent = RootObject.transform;
        EffectNode = effect.transform;
    }

    /// <summary>Sets the mount model; null takes it off (and destroys it).</summary>
    public void ChangeAvatar(GameObject o)
    {
        if (mAvatar != null && mAvatar != o)
        {
            Object.Destroy(mAvatar);
        }
        mAvatar = o;
        if (o != null && RootObject != null)
        {
            o.transform.parent = RootObject.transform;
            o.transform.localPosition = Vector3.zero;
            o.transform.localRotation = Quaternion.identity;
            o.SetActive(true);
            AnimationAction.Bind(o);
        }
    }

    public void HideAvatar()
    {
        if (mAvatar != null)
        {
            mAvatar.SetActive(false);
        }
    }

    /// <summary>Carries render on the mount's "ride" point, or on the root without a mount.</summary>
    public void Mount(RenderUnit render)
    {
        mRider = render;
        if (render == null || render.RootObject == null || RootObject == null)
        {
            return;
        }
        GameObject seat = mAvatar != null ? ComAICell.FindAttach(mAvatar, "ride") : null;
        render.RootObject.transform.parent = seat != null ? seat.transform : RootObject.transform;
        render.RootObject.transform.localPosition = Vector3.zero;
        render.RootObject.transform.localRotation = Quaternion.identity;
        Raise(AtomType.Mount, render.RootObject);
    }

    /// <summary>Takes the rider off (left in the world, unparented) and returns it.</summary>
    public RenderUnit Unmount()
    {
        RenderUnit r = mRider;
        mRider = null;
        if (r != null && r.RootObject != null)
        {
            r.RootObject.transform.parent = null;
            Raise(AtomType.Unmount, r.RootObject);
        }
        return r;
    }

    public void Remount(RenderUnit render)
    {
        if (mRider != null && mRider != render)
        {
            Unmount();
        }
        Mount(render);
    }

    public void SetPosition(Vector3 pos, bool atOnce)
    {
        if (RootObject == null)
        {
            return;
        }
        RootObject.transform.position = pos;
        Raise(AtomType.Move, RootObject);
    }

    public void SetDirection(Quaternion rot, bool atOnce)
    {
        if (RootObject == null)
        {
            return;
        }
        RootObject.transform.rotation = rot;
        Raise(AtomType.Rotate, RootObject);
    }

    private void Raise(AtomType type, GameObject obj)
    {
        if (OnAtomEvent != null)
        {
            OnAtomEvent(type, obj, null);
        }
    }

    public override void Dispose()
    {
        mRider = null;
        mAvatar = null;
        OnAtomEvent = null;
        base.Dispose();
    }
}
