/*
 * Unity component that drives a battle scene from loading to running. Start reads command-line
 * settings when they apply, then Init shows the loading scene, connects Lua networking, prepares a
 * BattleLoader through ReloadScene and caches UI. Update then moves through three states. It first
 * calls InitBattle each frame and reports progress until the loader finishes. It then builds a
 * networked or local battle client and waits for LoadOk, firing the scene events and
 * OnLoadingComplete. Once InitSceneOk is set, the client is ticked every frame.
 */
using System;
using UnityEngine;
using CommonAI.Zone.ZoneEditor;

public class BattleRun : MonoBehaviour, CommonUnity3D.XMUnity.DebugUtil.XMUnityDebug.IDebugCameraInterface
{
    // load 
    public const int InitBattleResource = 0;
    /// <summary>
    /// Values of mInitProcess, which Update only moves forward; ReloadScene sets it back to
    /// InitBattleResource.
    /// </summary>
    public const int InitBattleClient = 1;

    // finish
    public const int InitFinish = 2;

    public int SceneID;
    public int ActorTemplateID;

    public string DATAFOLDER;
    public string RESFOLDER;
    public string COMMONRESFOLDER;

    /// <summary>
    /// Kept across reloads of the same scene; destroyed and replaced when SceneID changes.
    /// </summary>
    private BattleLoader battleLoader;              // Unity3d 资源加载，压缩文件读取。

    private BattleClientBase mClient;
    public BattleClientBase BattleClient
    {
        get { return mClient; }
    }

    //场景是否初始化全部完毕
    public bool InitSceneOk { get; set; }

    /// <summary>
    /// True only for the first load after Init; decides whether Event.Scene.FirstInitFinish fires.
    /// </summary>
    private bool mFirstInit;                            // 首次游戏加载，XMUnity SDK与服务器连接成功回调。

    private int mInitProcess;
    public int InitProcess
    {
        get { return mInitProcess; }
    }

    /// <summary>
    /// Receives InitBattle's counter divided by 100, so a value from 0 to 1.
    /// </summary>
    public delegate void OnLoadingProcessChangeEvent(float process);
    public event OnLoadingProcessChangeEvent OnLoadingProcessChange;

    public delegate void OnLoadingCompleteEvent();
    public event OnLoadingCompleteEvent OnLoadingComplete;

    ~BattleRun()
    {
    }

    private void Init()
    {        


        GameSceneMgr.Instance.EnterLoadingScene(true);

        // Lua 热更新功能模块
        InitLua();

        ReloadScene();

        InitUI();

        // ReloadScene clears mFirstInit, so setting it after ReloadScene is what marks this load
        // as the first.
        mFirstInit = true;
    }



    private void InitLua()
    {
        if (XmdsNetManage.Instance.IsNet)
        {
            LuaXmdsNetClient.initXmdsNetClient(XmdsNetManage.Instance.NetClient);
        }

    }



    public bool ReloadScene()
    {
        // Returns true when a new BattleLoader was created. Outside command mode, the profession
        // and scene id from user data override the inspector values, but only when they are set
        // (not None, above 0).
        mFirstInit = false;
        InitSceneOk = false;
        mInitProcess = InitBattleResource;  // loading場景前，State设置为InitBattleResource

        if (!Assets.Scripts.Setting.ProjectSetting.CommandMode)
        {
            if (DataMgr.Instance.UserData.Pro != (int)RoleType.None)
            {
                ActorTemplateID = DataMgr.Instance.UserData.Pro;
            }

            if (DataMgr.Instance.UserData.SceneId > 0)
            {
                SceneID = DataMgr.Instance.UserData.SceneId;
            }
        }

        bool reloadFlag = false;
        // A loader for the same scene is kept; it has already finished, so the next Update reports
        // completion again at once.
        if (battleLoader == null || battleLoader.SceneId != SceneID)
        {
            reloadFlag = true;

            if (battleLoader != null)
            {
                battleLoader.Destroy();
            }

            battleLoader = new BattleLoader(SceneID, ActorTemplateID);

        }


        //清理提示
        HudManagerU.Instance.HideAllHud(false);
        // 初始化一些Hook
        LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.Init");
        LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.InitNetWork");

        return reloadFlag;
    }

    private void InitUI()
    {
        // 加载提示
        HudManagerU.Instance.InitHud();

        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUIRoleAvatarEquip"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUIRoleBagItem"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUINPCTalk"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUIMount"));

        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUIActivityMain"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUIWings"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUISkillMain"));
        MenuMgrU.Instance.CreateCacheUI(UITAG.Key2Tag("GameUISceneMapU"));
    }

    private void Start()
    {
        //命令模式使用
        // 命令模式，由命令gen场景文件。
        if (Application.platform == RuntimePlatform.WindowsPlayer && !XmdsNetManage.Instance.IsNet)
        {
            Command();
        }

        Init();
    }

    private void Update()
    {
        if (mInitProcess == InitBattleResource)   //加载场景中
        {
            if (battleLoader != null)                        // 当场景全部数据加载完毕，会触发场景初始化。
            {
                // Takes one loader step per frame, so loading spans at least one frame per counter
                // value.
                int process = battleLoader.InitBattle();

                if (OnLoadingProcessChange != null)
                {
                    OnLoadingProcessChange((float)process / 100f);
                }

                if (battleLoader.loadFinish)                    // battleloader load场景数据完毕。
                {
                    mInitProcess = InitBattleClient;
                }
            }
        }
        else if (mInitProcess == InitBattleClient)    // 场景初始化阶段
        {
            // A client is built only while mClient is null; Clear is what drops it, so a reload
            // keeps the previous client unless Clear ran first.
            if (mClient == null)                        // 区分网络模式和单机模式
            {
                if (XmdsNetManage.Instance.IsNet)       // 网络模式：
                {
                    mClient = new BattleClientNet(battleLoader, XmdsNetManage.Instance.NetClient); // BattleClientNet 由BattleRun构建
                }
                else                                    // 单机离线模式：
                {
                    //加载模板 
                    CommonAI.Zone.TemplateManager.IsEditor = true;
                    // TemplateManager.IsEditor is set before the local client is built.
                    mClient = new BattleClientLocal(battleLoader);
                }
                if (mClient != null && GameGlobal.Instance.GetComponent<CommonUnity3D.XMUnity.DebugUtil.XMUnityDebug>() != null)
                {
                    GameGlobal.Instance.GetComponent<CommonUnity3D.XMUnity.DebugUtil.XMUnityDebug>().SetInterface(this);
                }

            }

            if (mClient.LoadOk()) // 等待场景数据上传完毕的协议包，BattleClientNet执行完initClientPlayer、initUnitFormation，确认场景数据上传完毕
            {
                // 第一次加载
                if (mFirstInit)
                {
                    // Both events fire once per load, since the state leaves InitBattleClient
                    // right afterwards.
                    EventManager.Fire("Event.Scene.FirstInitFinish", EventManager.defaultParam);
                }

                EventManager.Fire("Event.Scene.ChangeFinish", EventManager.defaultParam);  //场景切换

                if (OnLoadingComplete != null)
                {
                    OnLoadingComplete();
                }

                mInitProcess = InitFinish;
            }
        }

        // Runs in every state. This class only ever clears InitSceneOk, so the tick starts once
        // other code sets it. A deltaTime of 0.0167 s is passed as 16 ms, truncated.
        if (InitSceneOk && mClient != null)
        {
            mClient.Update((int)(Time.deltaTime * 1000f));    // 逻辑循环：循环执行process，BattleClientNet连接Zone Server后的具体操作执行逻辑封装于此，如：AI、战斗逻辑执行。
        }
    }

    public void Clear(bool reLogin)
    {
        // Destroys and drops the client so the next InitBattleClient stage builds a new one;
        // reLogin also removes every subscriber of both loading events.
        if (mClient != null)
        {
            mClient.Destroy();
            mClient = null;
        }


        // 退出系统
        if (reLogin)
        {
            OnLoadingProcessChange = null;
            OnLoadingComplete = null;
        }
    }

    private void Command()
    {
        // Reads FolderPath, ResPath and MapID from the command line, turning backslashes into
        // forward slashes; int.Parse throws if MapID is not a whole number. Command mode makes
        // ReloadScene keep these values instead of user data.
        Debugger.Log("-------------------- CommandLine --------------------");
        Debugger.Log(CmdEditor.CommandLineReader.GetCommandLine());

        Assets.Scripts.Setting.ProjectSetting.CommandMode = true;

        CommonAI.Zone.TemplateManager.IsEditor = true;

        DATAFOLDER = CmdEditor.CommandLineReader.GetCustomArgument("FolderPath");
        if (DATAFOLDER != null)
            DATAFOLDER = DATAFOLDER.Replace("\\", "/");
        Debugger.Log(" DataPath: " + BundlePath.PathXML);

        RESFOLDER = CmdEditor.CommandLineReader.GetCustomArgument("ResPath");
        if (RESFOLDER != null)
            RESFOLDER = RESFOLDER.Replace("\\", "/");
        Debugger.Log(" ResPath: " + BundlePath.PathURL);

        string mapId = CmdEditor.CommandLineReader.GetCustomArgument("MapID");  //地图ID
        if (mapId != null)
            SceneID = int.Parse(mapId);
        Debugger.Log("MapID: " + SceneID);


        // This -1 reaches BattleLoader as its userId.
        ActorTemplateID = -1;
        Debugger.Log("UserID: " + ActorTemplateID);

    }

    #region IDebugCameraInterface

    public void DoNear()
    {
        // Camera debug hooks for XMUnityDebug, attached in Update once a client exists; the height
        // and visibility hooks read mClient, which must be set.
        GameSceneMgr.Instance.SceneCameraNode.SwitchZoom(false);
    }

    public void DoFar()
    {
        GameSceneMgr.Instance.SceneCameraNode.SwitchZoom(true);
    }

    public void DoSub_H()
    {
        mClient.CameraHeight = mClient.CameraHeight - 1;
    }

    public void DoAdd_H()
    {
        mClient.CameraHeight = mClient.CameraHeight + 1;
    }

    public void DoSub_RX()
    {
        // Shifts the raw quaternion's x component by 0.1 without renormalising; the other rotation
        // hooks do the same on x or y.
        Camera.main.transform.rotation = new Quaternion(
            Camera.main.transform.rotation.x - 0.1f,
            Camera.main.transform.rotation.y,
            Camera.main.transform.rotation.z,
            Camera.main.transform.rotation.w);
    }

    public void DoAdd_RX()
    {

        Camera.main.transform.rotation = new Quaternion(
                    Camera.main.transform.rotation.x + 0.1f,
                    Camera.main.transform.rotation.y,
                    Camera.main.transform.rotation.z,
                    Camera.main.transform.rotation.w);

    }

    public void DoSub_RY()
    {
        Camera.main.transform.rotation = new Quaternion(
                    Camera.main.transform.rotation.x,
                    Camera.main.transform.rotation.y - 0.1f,
                    Camera.main.transform.rotation.z,
                    Camera.main.transform.rotation.w);
    }

    public void DoAdd_RY()
    {
        Camera.main.transform.rotation = new Quaternion(
                    Camera.main.transform.rotation.x,
                    Camera.main.transform.rotation.y + 0.1f,
                    Camera.main.transform.rotation.z,
                    Camera.main.transform.rotation.w);
    }

    public void ShowBodySize(bool flag)
    {
        mClient.ShowBodySize = flag;
    }

    public void ShowGuard(bool flag)
    {
        mClient.ShowGuard = flag;
    }

    public void ShowAttack(bool flag)
    {
        mClient.ShowAttack = flag;
    }

    #endregion
}
