using CommonUnity3D.XMUnity.LoadUtil;
using UnityEngine;

/// <summary>
/// Marks an instance made from a bundle asset and keeps that bundle open while it lives. Unload
/// hands it to removeDelegate (the loader's reuse cache); Destroy ends it.
/// </summary>
public class AssetObject : MonoBehaviour
{
    public delegate void RemoveDelegate(string name, GameObject go);
    public static RemoveDelegate removeDelegate;

    /// <summary>
    /// When set, trails are cleared each time the object is shown again, so a reused effect does
    /// not draw a streak from where it was before.
    /// </summary>
    public bool trailRendererCheck = false;

    private string mBundleName;

    public void AddRef(string bundleName, int version)
    {
        mBundleName = bundleName;
        XMUnityAssetBundleManager mgr = XMUnityAssetBundleManager.GetInstance();
        if (mgr != null)
        {
            mgr.AddRef(bundleName);
        }
    }

    public void Unload()
    {
        if (removeDelegate != null)
        {
            removeDelegate(name, gameObject);
        }
        else
        {
            Destroy();
        }
    }

    public void Destroy()
    {
        Object.Destroy(gameObject);
    }

    void OnEnable()
    {
        if (!trailRendererCheck)
        {
            return;
        }
        foreach (TrailRenderer t in GetComponentsInChildren<TrailRenderer>(true))
        {
            t.Clear();
        }
    }

    void OnDestroy()
    {
        XMUnityAssetBundleManager mgr = XMUnityAssetBundleManager.GetInstance();
        if (mBundleName != null && mgr != null)
        {
            mgr.Release(mBundleName);
        }
        mBundleName = null;
    }
}
