/*
 * Loads a unit's asset bundle after its dependencies. The constructor starts the chain at once,
 * and each dependency loads in list order, one after another. Only then does the main bundle load,
 * and its GameObject is renamed and handed to the caller's callback.
 */
using System;
using System.Collections.Generic;
using CommonUnity3D.XMUnity.LoadUtil;
using UnityEngine;

public class UnitLoader
{
    private string FileName;

    private string AssetName;

    private AssetBundleLoader.LoadResCallBack Callback;

    private object Params;

    private List<string> Deps;

    private bool isQueued;

    private bool isLoadABASync;

    private bool isLoadAssetASync;

    private int DepIndex;

    public UnitLoader(string filename, string name, AssetBundleLoader.LoadResCallBack callBack, object param = null, bool isQueued = true, bool loadABASync = true, bool loadAssetASync = true)
	{
		// The file name is lowercased before dependencies are looked up and loaded.
		FileName = filename.ToLower();
		AssetName = name;
		Callback = callBack;
		Params = param;
		this.isQueued = isQueued;
		isLoadABASync = loadABASync;
		isLoadAssetASync = loadAssetASync;
		ResolveDeps();
	}

    private static string PATH_PREFIX = "/res/unit/";

    public static void ClearCache()
    {
    }

    /// <summary>
    /// Casts to GameObject, so an asset of another type reaches the caller as null.
    /// </summary>
    private void LoadCallBack(UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        Callback((o as GameObject), userdata, isLoadOK);
    }

    private void UnloadDeps()
	{
	}

    /// <summary>
    /// Moves on to the next dependency whether or not this one loaded, then re-enters LoadDeps.
    /// </summary>
    private void DepsCallback(string name, UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        if (Deps != null && Deps.Count != 0)
        {
            DepIndex++;
        }
        LoadDeps(FileName, AssetName, LoadCallBack, Params, Deps);
    }

    private void LoadDeps(string filename, string asset, AssetBundleLoader.LoadResCallBack callBack, object param, List<string> deps)
    {
        // With deps [a, b], DepIndex 0 loads a and 1 loads b. At 2 the index is past the end, so
        // the main bundle loads.
        if (deps == null || deps.Count == 0 || DepIndex > deps.Count - 1)
        {
            AssetBundleLoader assetBundleLoader = new AssetBundleLoader(isQueued);
            string asset_name = GameUtil.ConvertAssetName(filename, false);
            assetBundleLoader.Load(filename, asset_name, delegate (GameObject o, object userdata, bool isLoadOK)
            {
                if (isLoadOK)
                {
                    // The loaded object takes the converted asset name.
                    o.name = asset_name;
                }
                callBack.Invoke(o, userdata, isLoadOK);
            }, param, isLoadABASync, isLoadAssetASync);
        }
        else
        {
            XMUnityAssetBundleManager.GetInstance().LoadDep(deps[DepIndex], isLoadABASync, isLoadAssetASync, DepsCallback, null, filename);
        }
    }

    private void ResolveDeps()
	{
		DepIndex = 0;
		Deps = XMUnityAssetBundleManager.GetInstance().GetDepList(FileName);
		LoadDeps(FileName, AssetName, LoadCallBack, Params, Deps);
	}
}
