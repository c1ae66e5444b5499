/*
 * Loads prefab instances out of asset bundles and recycles them through a static LRU cache of up
 * to 300 inactive GameObjects, keyed by asset name. A request enters through Load, which either
 * runs DoLoad at once or, for a queued loader, puts a Task on a shared queue that the static
 * Update drains. DoLoad answers from the cache when it can; otherwise it asks
 * XMUnityAssetBundleManager for the bundle, then for the asset, and instantiates it with an
 * AssetObject tagged with the bundle name and version. Unload parks a finished object under a
 * hidden container and adds it to the cache, while DestroyGameObject hands an object to its
 * AssetObject's Unload or destroys it. The cache, queue and counters are static and shared by
 * every loader instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CommonUnity3D.XMUnity.LoadUtil;

public class AssetBundleLoader
{
	/// <summary>
	/// Optional hook for user-facing error text. The load-done handlers call it with the asset name
	/// when a load fails, and skip it while it is null.
	/// </summary>
	public delegate void ShowErrorDelegate(string content);
	public static ShowErrorDelegate ShowError = null;

    /// <summary>
    /// Carries a caller's callback and user data through the asset request, together with the
    /// bundle name and version that the finished instance records through AssetObject.AddRef.
    /// </summary>
    public class ABCallBackInfo
    {
        public ABCallBackInfo(LoadResCallBack callback,object userdata,string name,int version)
        {
            CallBack = callback;
            UserData = userdata;
            BundleName = name;
            BundleVersion = version;
        }

        public LoadResCallBack CallBack { get; set; }
        public object UserData { get; set; }
        public string BundleName { get; set; }
        public int BundleVersion;
    }

    /// <summary>
    /// Receives the instance (null on failure), the caller's user data, and whether the load
    /// succeeded.
    /// </summary>
    public delegate void LoadResCallBack(GameObject o, object userdata, bool isLoadOK);
    /// <summary>
    /// When true, Load defers requests to the shared static queue instead of loading at once.
    /// </summary>
    public bool IsQueued;

    /// <summary>
    /// While false, Load and LoadPrefab return without doing anything, and LoadPrefab drops results
    /// that arrive afterwards.
    /// </summary>
    public bool Enable{ get; set; }

	/// <summary>
	/// Shared across all loaders and keyed by asset name, not by bundle file; RemoveObjectCallback
	/// is handed to the cache as its before-remove delegate.
	/// </summary>
	private static LRUCache<string, GameObject> Cache = new LRUCache<string, GameObject>(300, new LRUCache<string, GameObject>.BeforRemoveDelegate(RemoveObjectCallback));

    /// <summary>
    /// Snapshot of one deferred Load call, replayed unchanged by Update.
    /// </summary>
    private class Task
    {
        public string filename;
        public string name;
        public LoadResCallBack callBack; 
        public object userdata;
        public bool loadABAsync;
        public bool loadUnityObjAsync;

        public Task(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
        {
            this.filename = filename;
            this.name = name;
            this.callBack = callBack;
            this.userdata = userdata;
            this.loadABAsync = loadABAsync;
            this.loadUnityObjAsync = loadUnityObjAsync;
        }
    }

    /// <summary>
    /// At most this many queued tasks are started per Update call.
    /// </summary>
    static int QueueLength = 10;
    static Queue<Task> tasks = new Queue<Task>(3);

    /// <summary>
    /// Counters read by getHitRate; objecthit counts object-cache hits and miss counts bundle
    /// requests.
    /// </summary>
    public static int hit = 0;
    public static int miss = 0;
    public static int objecthit = 0;
    public static float time_esp = 0f;

    public AssetBundleLoader(bool is_queued = false)
    {
        Enable = true;
        IsQueued = is_queued;
    }

    /// <summary>
    /// Drains the shared queue in batches whose size is fixed before the loop, so 25 queued tasks
    /// start as 10, 10 and 5 over three calls. time_esp grows by delta and is reset to zero on
    /// every call that finds work.
    /// </summary>
    public static void Update(float delta)
    {
        time_esp += delta;

        if (tasks.Count > 0)
        {
            time_esp = 0;

            int size = tasks.Count < QueueLength ? tasks.Count : QueueLength;
            for (int i = 0; i < size; i++)
            {
                Task task = tasks.Dequeue();
                // Queued tasks run through the static DoLoad path, so the Enable flag of the
                // loader that queued them is not consulted again.
                DoLoad(task.filename, task.name, task.callBack, task.userdata, task.loadABAsync, task.loadUnityObjAsync);
            }
        }
    }

    public static void ResizePool(int prefab, int obj)
    {
        Cache.Resize(obj);
    }

    /// <summary>
    /// Removal hook for the object cache. A live object with an AssetObject is released through
    /// AssetObject.Destroy, any other live object is destroyed directly, and an object that no
    /// longer exists only produces a warning.
    /// </summary>
    private static void RemoveObjectCallback(GameObject go)
    {
        if (GameUtil.IsGameObjectExists(go))
        {
            AssetObject ac = go.GetComponent<AssetObject>();
            if (ac != null)
            {
                ac.Destroy();
            }
            else
            {
                Object.Destroy(go);
            }
        }
        else if (go == null)
        {
            Debug.LogWarning("remove error: null");
        }
        else
        {
            Debug.LogWarning("remove error: " + go.name);
        }
        
    }

    public static void CleanCache()
	{
		Cache.Clear();
	}

    /// <summary>
    /// Static completion for bundle assets: clones the loaded asset, tags the clone with an
    /// AssetObject named after the asset and referencing the bundle in userdata's ABCallBackInfo,
    /// and passes it to the caller. On failure it reports through ShowError and calls back with
    /// null. userdata must be the ABCallBackInfo built in _LoadPrefab.
    /// </summary>
    private static void OnStaticAssetLoadDone(string name, UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        if (isLoadOK == true)
        {
            GameObject go = (GameObject)GameObject.Instantiate(o);
	
            AssetObject ac = go.AddComponent<AssetObject>();
            ac.name = name;
            ABCallBackInfo ab = userdata as ABCallBackInfo;
            ac.AddRef(ab.BundleName,ab.BundleVersion);

            if (ab.CallBack != null)
            {
                ab.CallBack(go, ab.UserData, true);
            }
        }
        if (isLoadOK == false)
        {
            if (ShowError != null)
            {
                ShowError("资源读取失败： " + name);
            }

            ABCallBackInfo ab = userdata as ABCallBackInfo;
            if (ab.CallBack != null)
            {
                ab.CallBack(null, ab.UserData, false);
            }
        }

        return;
    }
    /// <summary>
    /// Same as OnStaticAssetLoadDone but tied to this loader: a successful load that arrives while
    /// Enable is false is dropped, with no instance created and no callback, while a failed load is
    /// still reported.
    /// </summary>
    private void OnAssetLoadDone(string name, UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        if (isLoadOK == true && Enable == true)
        {
            GameObject go = (GameObject)GameObject.Instantiate(o);
            AssetObject ac = go.AddComponent<AssetObject>();
            ac.name = name;
            ABCallBackInfo ab = userdata as ABCallBackInfo;
            ac.AddRef(ab.BundleName, ab.BundleVersion);

            if (ab.CallBack != null)
            {
                ab.CallBack(go, ab.UserData, true);
            }
        }
        if (isLoadOK == false)
        {
            if (ShowError != null)
            {
                ShowError("资源读取失败： " + name);
            }

            ABCallBackInfo ab = userdata as ABCallBackInfo;
            if (ab.CallBack != null)
            {
                ab.CallBack(null, ab.UserData, false);
            }
        }

        return;
    }

    /// <summary>
    /// Counts a miss and fetches the bundle, then the named asset, finishing in
    /// OnStaticAssetLoadDone. If the bundle comes back null nothing further happens and callBack is
    /// not invoked.
    /// </summary>
    private static void _LoadPrefab(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
    {
        ++miss;
        XMUnityAssetBundleManager.GetInstance().GetAssetBundle(filename, (XMUnityAssetBundle mfab) =>
            {
                if (mfab != null)
                {
                    ABCallBackInfo cb = new ABCallBackInfo(callBack, userdata, filename, mfab.Version);

                    mfab.GetAsset(name, loadUnityObjAsync, OnStaticAssetLoadDone, cb);
                }
                return;
            }, loadABAsync);
    }

    /// <summary>
    /// Skips the object cache and always goes to the bundle. Enable is checked when called, when
    /// the bundle arrives and again in OnAssetLoadDone, so disabling the loader mid-load stops it
    /// at any of these points.
    /// </summary>
    public void LoadPrefab(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
    {       
        if (Enable == false)
        {
            return;
        }

        ++miss;
        XMUnityAssetBundleManager.GetInstance().GetAssetBundle(filename, (XMUnityAssetBundle mfab) =>
            {
                if (mfab != null && Enable == true)
                {
                    ABCallBackInfo cb = new ABCallBackInfo(callBack, userdata, filename, mfab.Version);

                    mfab.GetAsset(name, loadUnityObjAsync, OnAssetLoadDone, cb);
                }
                return;
            }, loadABAsync);
    }


    /// <summary>
    /// A disabled loader ignores the request without calling back.
    /// </summary>
    public void Load(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
	{
        if (Enable == false)
        {
            return;
        }

        if (this.IsQueued == true)
        {
            QueueLoad(filename, name, callBack, userdata, loadABAsync, loadUnityObjAsync);
        }
        else
        {
            DoLoad(filename, name, callBack, userdata, loadABAsync, loadUnityObjAsync);
        }

	}

    public static void QueueLoad(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
    {
        tasks.Enqueue(new Task(filename, name, callBack, userdata, loadABAsync, loadUnityObjAsync));
    }

    /// <summary>
    /// Counts every load for CachePrint's balance. On a cache hit the callback runs synchronously,
    /// before DoLoad returns; on a miss it runs later from the bundle path.
    /// </summary>
    public static void DoLoad(string filename, string name, LoadResCallBack callBack, object userdata = null, bool loadABAsync = true, bool loadUnityObjAsync = true)
    {
		loadCount ++;
        if (Cache.ContainsKey(name))
        {
            objecthit++;
            GameObject o = Cache.Get(name);

			// Notice!! You cannot use 'o.transform.localPosition = xxx;' directly here.
			// 'o.transform.parent = null;' means o's coordinate no longer depends on its former parent
			// but you are doing an extra calculation of parent-part. so uses reset all of these after 'RemoveFromParent'
			o.transform.parent = null;
			o.transform.position = Vector3.zero;
			o.transform.rotation = Quaternion.identity;
			o.transform.localScale = Vector3.one;
			o.SetActive(true);

            callBack(o, userdata, true);
        }
        else
        {
            _LoadPrefab(filename, name, callBack, userdata, loadABAsync, loadUnityObjAsync);
        }

    }

    /// <summary>
    /// Synchronous form of DoLoad's cache-hit path: gives back the reset, active object and true,
    /// or null and false, and does not add to loadCount.
    /// </summary>
    public static bool TryLoadFromCache(string filename, string name, out GameObject o)
    {
        if (Cache.ContainsKey(name))
        {
            objecthit++;
            Debug.Log("HitCache " + name);
            o = Cache.Get(name);

            o.transform.parent = null;
            o.transform.position = Vector3.zero;
            o.transform.rotation = Quaternion.identity;
            o.transform.localScale = Vector3.one;
            o.SetActive(true);

            return true;
        }
        else
        {
            o = null;
            return false;
        }
    }

    /// <summary>
    /// Returns an object to the cache under name. unloadCount goes up even when go is null, though
    /// only a non-null object is parked.
    /// </summary>
    public static void Unload(string name, GameObject go)
    {
        unloadCount++;
        if (go != null)
        {
            // Parenting under the inactive container keeps the object out of the scene until
            // DoLoad or TryLoadFromCache detaches it again.
            go.transform.parent = container.transform;
            go.transform.localPosition = Vector3.zero;
            go.SetActive(false);

            Cache.Add(name, go);
        }
    }

    /// <summary>
    /// Debug dump: logs every AssetObject under the container, inactive ones included, then the
    /// cache count against the container's child count and loadCount minus unloadCount; for
    /// example, 12 loads and 9 unloads print 3.
    /// </summary>
    public static void CachePrint()
    {
        Dictionary<string, int> keyDic = new Dictionary<string, int>(Cache.Print());    

        AssetObject[] all = container.GetComponentsInChildren<AssetObject>(true);
         
        for (int i = 0; i < all.Length; i++)
        {
            
            Debugger.Log("obj cache: " + all[i].name);
                
        }

        Debugger.Log("yyyyyyyyy cache count = " + Cache.CacheCount + '/' + container.transform.childCount
            + " load - unload:" + (loadCount - unloadCount));
    }



    private static GameObject mContainer;
    private static int loadCount = 0;
    private static int unloadCount = 0;

    /// <summary>
    /// Lazily creates the hidden parent for parked objects. It is recreated if the Unity object
    /// behind mContainer has been destroyed, because Unity's == treats a destroyed object as null.
    /// </summary>
    static GameObject container
    {
        get
        {
            if (mContainer == null)
            {
                mContainer = new GameObject();
                mContainer.name = "GameObjectCache";

				//mark it inactive to avoid DynamicObjects' losing 
				mContainer.SetActive(false);
            }
            return mContainer;
        }
    }

    /// <summary>
    /// Each rate is its counter over hit + objecthit + miss; 3 object hits and 1 miss give 0, 0.75
    /// and 0.25. With all counters at zero the float divisions give NaN.
    /// </summary>
    static public string getHitRate()
    {
        float total = hit + objecthit + miss;
        return "PrefabCache hit rate: " + hit / total + "\tGameObjectCache hit rate: " + objecthit / total + "\tmiss rate: " + miss /total;
    }

	/// <summary>
	/// A reference check plus Equals(null), which Unity overrides so that destroyed objects also
	/// count as missing.
	/// </summary>
	public static bool IsGameObjectExists(GameObject go)
	{
		bool isExistLocal = (go != null) && !go.Equals(null);
		return isExistLocal;
	}

    /// <summary>
    /// When addCache is true and the object has an AssetObject, resets every MaterialManager below
    /// it and hands the object to AssetObject.Unload; otherwise destroys it.
    /// </summary>
    public static void DestroyGameObject(GameObject obj, bool addCache)
    {
        if (obj != null)
        {
            // An object already parented under the container is parked in the cache, so it is left
            // alone rather than unloaded or destroyed a second time.
            if (obj.transform.parent == container.transform)
            {
                return;
            }
            obj.transform.parent = null;
            
            AssetObject ao = obj.GetComponent<AssetObject>();
            if (ao != null && addCache)
            {
                MaterialManager[] managers = obj.GetComponentsInChildren<MaterialManager>();
                foreach(var v in managers)
                {
                    v.ResetMatState();
                }
                ao.Unload();
            }
            else
            {
                GameObject.Destroy(obj);
            }
        }
    }
}
