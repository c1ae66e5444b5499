/*
 * Loads a battle scene in fixed steps, one step per InitBattle call, and reports progress as a
 * number from 0 to 100. Scene and unit templates come from the XmdsBattleSystem singleton. The map
 * bundle is then loaded through SceneLoader, whose callback instantiates the map and applies
 * lightmaps and navigation colliders. Static batching, fog, ambient light and the skybox are then
 * set from the map's own components, and a shadow bundle is requested last. The two asynchronous
 * loads rejoin through callbacks that overwrite the shared progress counter, which InitBattle
 * holds at MapEnd and ShadowEnd until they arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using Assets.Scripts;
using CommonUnity3D.XMUnity.LoadUtil;
using CommonUnity3D.XMUnity.DebugUtil;
using XmdsCommon.ZoneClient;
using XmdsCommon.Plugin;
using XmdsCommonServer.Plugin;
using XmdsBattleClient.Battle;
using CommonLang.Protocol;

using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using CommonAI.Zone.Helper;
using CommonAI.RTS.Manhattan;
using CommonAI.Zone;

public class BattleLoader
{
    // 加载进度
    private enum LoadProcess
    {
        /// <summary>
        /// Values are progress percentages. Only the named values trigger work in InitBattle, and
        /// every value between them is passed one call at a time, so the gaps set how many calls
        /// each stage takes.
        /// </summary>
        Start = 0,              // 开始加载

        TemplateStart = 5,      // 开始加载模板         5%

        /// <summary>
        /// From MapStart InitBattle counts up to MapEnd and stops there; LoadMapCB moves the
        /// counter to StaticObjStart once the map load answers.
        /// </summary>
        MapStart = 20,          // 开始加载场景地图     45%
        MapEnd = 69,            // 场景地图加载完成

        StaticObjStart = 70,    // 塌方/刷星           1%

        FogStart = 80,          // 开始加载迷雾         10%

        /// <summary>
        /// ShadowEnd stops the counter the same way until LoadShadowCB sets it to Complete.
        /// </summary>
        ShadowStart = 90,       // 开始加载shadow       9%
        ShadowEnd = 99,         // shadow加载完成

        Complete = 100,         // 加载完成
    }

    private int userId;
    private GameObject mMapObj;
    private GameObject mMapCamera;

    /// <summary>
    /// Shared progress counter: InitBattle advances it and the two load callbacks overwrite it.
    /// </summary>
    private int process = (int)LoadProcess.Start;

    /// <summary>
    /// Frame rate saved at the Start step and restored when loading completes.
    /// </summary>
    private int mCurFrameRate = 0;

    /// <summary>
    /// userId selects the unit template that LoadTemplate reads; BattleRun passes its
    /// ActorTemplateID here.
    /// </summary>
    public BattleLoader(int sceneId, int userId = 900)
    {
        this.SceneId = sceneId;
        this.userId = userId;
    }
    public SceneData mSceneData { get; private set; }
    public UnitInfo UnitInfoData { get; private set; }

    public List<string> resList { get; protected set; }//需要加载资源

    public int SceneId { get; set; }

    //加载完成
    public bool loadFinish { get; private set; }

    ~BattleLoader()
    {
    }

    /// <summary>
    /// Runs the step for the current counter value, then adds one and returns it. Trace: the call
    /// at 0 saves the frame rate, sets 120 and returns 1; calls at 1 to 4 only count; the call at 5
    /// loads templates; the call at 20 starts the map load; calls at 69 and 99 return without
    /// counting. Once a callback has set the counter to 100, the next call raises it to 101, clamps
    /// it to 100, restores the frame rate and sets loadFinish.
    /// </summary>
    public int InitBattle()
    {
        switch (process)
        {
            case (int)LoadProcess.Start:
                mCurFrameRate = Application.targetFrameRate;
                Application.targetFrameRate = 120;

                break;
            case (int)LoadProcess.TemplateStart:
                LoadTemplate();
                break;
            case (int)LoadProcess.MapStart:
                LoadMap();
                break;
            case (int)LoadProcess.StaticObjStart:
                InitStaticObj(mMapObj);
                break;
            case (int)LoadProcess.FogStart:
                InitFogSetting(mMapObj, true);
                break;

            case (int)LoadProcess.ShadowStart:
                LoadShadow(mMapObj);
                break;

            // Waiting points: returning before the increment keeps the counter here until a load
            // callback moves it on.
            case (int)LoadProcess.MapEnd:
            case (int)LoadProcess.ShadowEnd:

                return process;

            default:
                break;
        }
        process++;

        // Calls made after completion also land here; they repeat the clamp and the frame-rate
        // restore and leave loadFinish true.
        if (process >= (int)LoadProcess.Complete)
        {
            process = (int)LoadProcess.Complete;

            Application.targetFrameRate = mCurFrameRate;
            loadFinish = true;
        }

        return process;
    }

    /// <summary>
    /// 加载模板
    /// </summary>
    public virtual void LoadTemplate()
    {
        // Instance stays null until XmdsBattleSystem.InitInstance has run, so that call has to
        // come before this step.
        EditorTemplates template = XmdsBattleSystem.Instance.Templates;

        float time1 = Time.realtimeSinceStartup;

        //加载地图
        if (XmdsNetManage.Instance.IsNet)
        {
            // The third argument to LoadScene follows network mode: true when networked, false
            // offline.
            mSceneData = template.LoadScene(SceneId, false, true);
        }
        else {
            mSceneData = template.LoadScene(SceneId, false, false);
        }
        Debugger.Log("____________________LoadTemplate_____________________ " + (Time.realtimeSinceStartup - time1));

        //加载角色
        UnitInfoData = template.Templates.getUnit(userId);
    }

    /// <summary>
    /// Walks obj and all its descendants depth-first. It sets each layer, replaces any material
    /// shader named Mobile/Diffuse with the given shader, and gives each object with a MeshRenderer
    /// a BoxCollider if it has none. A null object ends that branch.
    /// </summary>
    private void SetMeshColliderRecursively(GameObject obj, int newLayer, Shader shader)
    {
        if (null == obj)
        {
            return;
        }

        obj.layer = newLayer;
        MeshRenderer mr = obj.GetComponent<MeshRenderer>();
        if (mr != null)
        {
            for (int i = 0; i < mr.materials.Length; i++)
            {
                if (mr.materials[i].shader.name == "Mobile/Diffuse")
                {
                    mr.materials[i].shader = shader;
                }
            }
            if (obj.GetComponent<BoxCollider>() == null)
            {
                obj.AddComponent<BoxCollider>();
            }
        }

        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }

            SetMeshColliderRecursively(child.gameObject, newLayer, shader);
        }
    }

    private void LoadMap()
    {
        // The loader object is not kept; the load reports back only through LoadMapCB.
        SceneLoader loader = new SceneLoader(mSceneData.FileName, LoadMapCB);

    }

    private void LoadMapCB(string name, UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        if (isLoadOK)
        {
            // On success the loaded prefab is instantiated at the origin as MapNode and kept in
            // mMapObj, which the static batching, fog, shadow and vfx steps read later.
            GameObject scene = (GameObject)GameObject.Instantiate(o);
            scene.name = "MapNode";
            scene.isStatic = true;
            scene.transform.position = Vector3.zero;
            mMapObj = scene;

            // Lightmaps and navigation both look up the scene's bundle by the same file name, so
            // they run after the instance exists and before unused assets are unloaded.
            LoadLightMap(scene, mSceneData.FileName);
            LoadNav(scene, mSceneData.FileName);

            UnitLoader.ClearCache();
            Resources.UnloadUnusedAssets();
        }
        else {
            Debugger.Log("load unit Error");
        }

        // Runs on success and on failure, releasing InitBattle from its wait at MapEnd; after a
        // failure mMapObj stays unset.
        process = (int)LoadProcess.StaticObjStart;
    }

    //导入资源
    private void LoadLightMap(GameObject scene, string filename)
    {
        // A LightmapManager on the map root applies its own lightmaps; only maps without one fall
        // back to reading textures from the bundle.
        LightmapManager lightmap = scene.GetComponent<LightmapManager>();
        if (lightmap)
        {
            lightmap.ApplyToScene();
        }
        else
        {
            LoadLightMapLegacy(scene, filename);
        }
    }

    private void LoadLightMapLegacy(GameObject scene, string filename)
    {
        // load lightmap data
        AssetBundle assetBundle = XMUnityAssetBundleManager.GetInstance().GetAssetBundle(filename); //assetbundle需要使用scenes/...assetbundles  
        if (assetBundle != null)
        {
            int index = 0;
            UnityEngine.Object lightmapObject;
            List<UnityEngine.Object> lightmapList = new List<UnityEngine.Object>();
            // Probes Lightmap-0_comp_light, Lightmap-1_comp_light and so on, stopping at the first
            // missing name: with assets 0, 1 and 3 present, only 0 and 1 are loaded.
            while (true)
            {
                string assetName = "Lightmap-" + index + "_comp_light";//导入资源名称
                lightmapObject = assetBundle.LoadAsset(assetName);
                if (lightmapObject != null)
                {
                    lightmapList.Add(lightmapObject);
                }
                else
                {
                    break;
                }
                index++;
            }
            if (lightmapList != null || lightmapList.Count > 0)
            {
                LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
                // Each slot gets its texture as lightmapFar; an entry that is not a Texture2D
                // leaves its slot null, so later entries keep their indices.
                LightmapData[] lmData = new LightmapData[lightmapList.Count];
                for (int i = 0; i < lightmapList.Count; i++)
                {
                    Texture2D tempObj = lightmapList[i] as Texture2D;
                    if (tempObj != null)
                    {
                        LightmapData data = new LightmapData();
                        data.lightmapFar = tempObj;
                        lmData[i] = data;
                    }
                }
                LightmapSettings.lightmaps = lmData;
            }
            else
            {
                Debugger.Log("load lightmap Error");
            }
        }
        // Whether or not the bundle was found, every LightmapParam in the map, inactive ones
        // included, copies its stored lightmap index and scale-offset onto the renderer on the
        // same object, linking renderers to the array slots set above.
        LightmapParam[] childs = scene.GetComponentsInChildren<LightmapParam>(true);
        for (int i = 0; i < childs.Length; i++)
        {
            Renderer re = childs[i].gameObject.GetComponent<Renderer>();
            re.lightmapIndex = childs[i].lightmapIndex;
            re.lightmapScaleOffset = childs[i].lightmapScaleOffset;
        }
    }

    private void LoadNav(GameObject root, string filename)
    {
        AssetBundle assetBundle = XMUnityAssetBundleManager.GetInstance().GetAssetBundle(filename); //assetbundle需要使用scenes/...assetbundles
        if (assetBundle != null)
        {
            // The nav asset is named after the bundle file: scenes/abc.assetbundles gives abc_nav.
            string shortname = Path.GetFileNameWithoutExtension(filename);
            string assetName = shortname + "_nav";
            UnityEngine.Object obj = assetBundle.LoadAsset(assetName);
            UnityEngine.Object[] os = assetBundle.LoadAllAssets();
            if (obj != null)
            {
                GameObject inst = (GameObject)GameObject.Instantiate(obj);
                // BattleManager raycasts with mask 8192, which has only bit 13 set, so its
                // downward height queries hit these colliders.
                inst.layer = 13;
                inst.transform.parent = root.transform;
                // 设置layer之后
                Transform ts = inst.GetComponentInChildren<Transform>();
                foreach (Transform tr in ts)
                {
                    MeshCollider collider = tr.gameObject.GetComponent<MeshCollider>();
                    if (collider == null)
                    {
                        collider = tr.gameObject.AddComponent<MeshCollider>();
                    }
                    collider.gameObject.layer = inst.layer;
                }
            }
        }
    }

    private void InitStaticObj(GameObject self)
    {
        // Static batching combines the map's static child, or the whole map when that child is
        // missing.
        Transform tran = self.transform.Find("static");
        if (tran == null)
        {
            tran = self.transform;
        }
        StaticBatchingUtility.Combine(tran.gameObject);
        // Shows or hides map effects according to the current quality setting; this needs mMapObj
        // to be set already.
        SetFxEnable(QualityManager.Instance.EnableFx);
    }

    private void InitFogSetting(GameObject self, bool ingame = true)
    {
        // Only the FogSetting on the map root is read. GlobalFog turns on the scene camera's fog
        // component and turns RenderSettings fog off; any other type does the reverse, so one fog
        // path is active at a time. With ingame false the camera is left alone.
        FogSetting fogSetting = self.GetComponent<FogSetting>();
        if (fogSetting && fogSetting.fog)
        {
            if (ingame)
            {
                if (fogSetting.fogType == FogSetting.fogTypeEnum.GlobalFog)
                {
                    GameSceneMgr.Instance.SceneCameraNode.fog.enabled = true;
                }
                else
                {
                    GameSceneMgr.Instance.SceneCameraNode.fog.enabled = false;
                }
            }
            RenderSettings.fog = fogSetting.fogType == FogSetting.fogTypeEnum.GlobalFog ? false : true;
            // Trilight takes the sky, equator and ground colours; any other mode is forced to Flat
            // with the single ambient colour.
            if (fogSetting.ambientMode == AmbientMode.Trilight)
            {
                RenderSettings.ambientMode = fogSetting.ambientMode;
                RenderSettings.ambientSkyColor = fogSetting.ambientLight;
                RenderSettings.ambientEquatorColor = fogSetting.ambientEquatorLight;
                RenderSettings.ambientGroundColor = fogSetting.ambientGroundLight;
            }
            else
            {
                RenderSettings.ambientMode = AmbientMode.Flat;
                RenderSettings.ambientLight = fogSetting.ambientLight;
            }
            RenderSettings.ambientIntensity = fogSetting.ambientIntensity;
            RenderSettings.fogMode = fogSetting.fogMode;
            RenderSettings.fogColor = fogSetting.fogColor;

            // Linear fog uses start and end distances; the other fog modes use density.
            if (RenderSettings.fogMode == FogMode.Linear)
            {
                RenderSettings.fogStartDistance = fogSetting.lineStart;
                RenderSettings.fogEndDistance = fogSetting.lineEnd;
            }
            else
            {
                RenderSettings.fogDensity = fogSetting.fogDensity;
            }
        }
        else
        {
            // With no FogSetting, or with fog switched off in it, both fog paths are turned off.
            if (ingame)
            {
                GameSceneMgr.Instance.SceneCameraNode.fog.enabled = false;
            }
            RenderSettings.fog = false;
        }
        // 天空盒设置
        if (fogSetting != null && fogSetting.skyBox != null)
        {
            // A new Skybox is added on each run; Destroy removes every Skybox on the camera.
            Skybox sb = GameSceneMgr.Instance.SceneCamera.gameObject.AddComponent<Skybox>();
            sb.material = fogSetting.skyBox;
        }

    }

    private void LoadShadow(GameObject self)
    {
        // The asset name passed is the file name without its extension, shadows.
        string fullname = "/res/effect/shadows.assetbundles";
        XMUnityAssetBundleManager.GetInstance().LoadAsset(fullname, Path.GetFileNameWithoutExtension(fullname),
                        false, false, LoadShadowCB);
    }

    private void LoadShadowCB(string name, UnityEngine.Object o, object userdata, bool isLoadOK)
    {
        if (isLoadOK)
        {
        }
        else
        {
            Debugger.Log("load Shadow Error");
        }
        // Success and failure both end loading: setting Complete releases InitBattle from its wait
        // at ShadowEnd, and a failure is only logged.
        process = (int)LoadProcess.Complete;
    }

    public void SetFxEnable(bool b)
    {
        // Toggles the map's dynamic/vfx child; it reads mMapObj, so it works only after the map
        // has loaded.
        Transform trans = mMapObj.transform.Find("dynamic/vfx");
        if (trans != null)
        {
            trans.gameObject.SetActive(b);
        }
    }

    public void Destroy()
    {
        // step1: destory render setting
        Skybox[] skyboxs = GameSceneMgr.Instance.SceneCamera.GetComponents<Skybox>();
        foreach (Skybox sb in skyboxs)
        {
            GameObject.Destroy(sb);
        }
        // step2: destory map
        if (mMapObj != null)
        {
            GameObject.Destroy(mMapObj);
        }
        if (mMapCamera != null)
        {
            GameObject.Destroy(mMapCamera);
        }
    }



}
