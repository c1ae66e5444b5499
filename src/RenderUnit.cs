using System;
using System.Collections.Generic;
using UnityEngine;
using XmdsCommon.Plugin;

/// <summary>
/// The shown body of a scene unit: a root object in the scene holding a stack of character models,
/// the top one shown. Models are loaded through UnitLoader, a single file or an avatar list.
/// </summary>
public class RenderUnit : IDisposable
{
    public enum AtomType
    {
        Move,
        Rotate,
        Mount,
        Unmount,
    }

    public delegate void AtomEventHandler(AtomType type, GameObject obj, object userdata = null);

    protected readonly List<GameObject> mCharactors = new List<GameObject>();

    public GameObject RootObject { get; protected set; }

    public UnitAnimationAction AnimationAction { get; private set; }

    /// <summary>True when the model came from one file and not from an avatar list.</summary>
    public bool IsSinglePart { get; private set; }

    public RenderUnit(string name)
    {
        RootObject = new GameObject(name);
        AnimationAction = new UnitAnimationAction();
    }

    public GameObject PeekCharactor()
    {
        return mCharactors.Count > 0 ? mCharactors[mCharactors.Count - 1] : null;
    }

    /// <summary>Shows o over the current model, which is hidden until o is taken off.</summary>
    public void PushCharactor(GameObject o)
    {
        GameObject top = PeekCharactor();
        if (top != null)
        {
            top.SetActive(false);
        }
        Attach(o);
        mCharactors.Add(o);
        AnimationAction.Bind(o);
    }

    /// <summary>Puts o in slot index (slot 0 is the base model), destroying the model it replaces.</summary>
    public void ReplaceCharactorAt(GameObject o, int index)
    {
        if (index < mCharactors.Count)
        {
            GameObject old = mCharactors[index];
            if (old != null && old != o)
            {
                UnityEngine.Object.Destroy(old);
            }
            mCharactors[index] = o;
        }
        else
        {
            mCharactors.Add(o);
        }
        Attach(o);
        AnimationAction.Bind(PeekCharactor());
    }

    private void Attach(GameObject o)
    {
        if (o == null || RootObject == null)
        {
            return;
        }
        o.transform.parent = RootObject.transform;
        o.transform.localPosition = Vector3.zero;
        o.transform.localRotation = Quaternion.identity;
    }

    public void SetCharactorLocalScale(Vector3 scale)
    {
        if (RootObject != null)
        {
            RootObject.transform.localScale = scale;
        }
    }

    /// <summary>Finds a bind point by name, case-insensitive, in the shown model.</summary>
    public GameObject GetTargetPart(string name)
    {
        GameObject top = PeekCharactor();
        if (top == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        return ComAICell.FindAttach(top, name);
    }

    public void LoadUnit(string fileName, string assetName, AssetBundleLoader.LoadResCallBack callback, object userdata = null,
        bool isQueued = true, bool loadABAsync = true, bool loadAssetAsync = true)
    {
        IsSinglePart = true;
        Load(fileName, assetName, callback, userdata, isQueued, loadABAsync, loadAssetAsync);
    }

    public void LoadUnit(string fileName, string assetName, AssetBundleLoader.LoadResCallBack callback, bool isSinglePart,
        bool isQueued, bool loadABAsync = true, bool loadAssetAsync = true)
    {
        IsSinglePart = isSinglePart;
        Load(fileName, assetName, callback, null, isQueued, loadABAsync, loadAssetAsync);
    }

    /// <summary>
    /// With a mount in the list, the mount is loaded first and vehicleCallback gets the list as its
    /// userdata, so it can load the body next through _LoadUnit. Without one the body loads at once.
    /// </summary>
    public void LoadUnit(List<XmdsAvatarInfo> avatars, AssetBundleLoader.LoadResCallBack vehicleCallback,
        AssetBundleLoader.LoadResCallBack charactorCallback, bool isQueued = true, bool loadABAsync = true, bool loadAssetAsync = true)
    {
        IsSinglePart = false;
        XmdsAvatarInfo ride = avatars.Find(a => a.PartTag == XmdsAvatarInfo.XmdsAvatar.Ride_Equipment && !string.IsNullOrEmpty(a.FileName));
        if (ride != null && vehicleCallback != null)
        {
            Load(ride.FileName, GameUtil.ConvertAssetName(ride.FileName), vehicleCallback, avatars, isQueued, loadABAsync, loadAssetAsync);
        }
        else
        {
            _LoadUnit(avatars, charactorCallback, isQueued, loadABAsync);
        }
    }

    /// <summary>Loads the body part of the list (the first part that is not a mount when none is marked).</summary>
    public void _LoadUnit(List<XmdsAvatarInfo> avatars, AssetBundleLoader.LoadResCallBack callback, bool isQueued, bool async)
    {
        IsSinglePart = false;
        XmdsAvatarInfo body = null;
        if (avatars != null)
        {
            body = avatars.Find(a => a.PartTag == XmdsAvatarInfo.XmdsAvatar.Avatar_Body)
                ?? avatars.Find(a => a.PartTag != XmdsAvatarInfo.XmdsAvatar.Ride_Equipment);
        }
        string file = body != null ? body.FileName : null;
        Load(file, file != null ? GameUtil.ConvertAssetName(file) : null, callback, null, isQueued, async, async);
    }

    private void Load(string fileName, string assetName, AssetBundleLoader.LoadResCallBack callback, object userdata,
        bool isQueued, bool loadABAsync, bool loadAssetAsync)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            callback(null, userdata, false);
            return;
        }
        new UnitLoader(fileName, assetName, callback, userdata, isQueued, loadABAsync, loadAssetAsync);
    }

    public virtual void Update()
    {
        AnimationAction.Update(Time.deltaTime);
    }

    /// <summary>Destroys the root after delay seconds; callback then gets the root.</summary>
    public void Destroy(float delay, Action<GameObject> callback)
    {
        GameObject o = RootObject;
        if (o == null)
        {
            return;
        }
        if (delay > 0)
        {
            o.AddComponent<DelayTimeBehaviour>().SetDelay(delay, (obj, t) =>
            {
                UnityEngine.Object.Destroy(obj);
                if (callback != null)
                {
                    callback(obj);
                }
            });
        }
        else
        {
            UnityEngine.Object.Destroy(o);
            if (callback != null)
            {
                callback(o);
            }
        }
    }

    public virtual void Dispose()
    {
        mCharactors.Clear();
        if (RootObject != null)
        {
            UnityEngine.Object.Destroy(RootObject);
        }
        RootObject = null;
    }
}
