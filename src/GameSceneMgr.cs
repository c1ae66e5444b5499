using UnityEngine;
using UnityEngine.UI;
using Pomelo.DotNetClient;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Owns what the battle scene holds besides the battle itself: the scene camera rig (BattleCamera
/// with its NPCCamera and fog), the UI camera and root, the server clock and the BattleRun. Entering
/// a scene (ChangeSceneById) starts a BattleRun for it, or reloads the running one. It also follows
/// the game connection for the Lua hooks.
/// </summary>
public class GameSceneMgr : MonoBehaviour, IXmdsNetObserver
{
    private static GameSceneMgr mInstance;

    /// <summary>Made on first use, on its own object that survives scene loads.</summary>
    public static GameSceneMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("GameSceneMgr");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<GameSceneMgr>();
            }
            return mInstance;
        }
    }

    public string SceneInstanceId { get; set; }
    public int SceneLineIndex { get; private set; }
    public ServerTime ServerTimeSync { get; private set; }
    public BattleCamera SceneCameraNode { get; private set; }
    public Camera SceneCamera { get; private set; }
    public Camera NGUICamera { get; private set; }
    public Camera UICamera { get; private set; }
    public BattleRun BattleRun { get; private set; }
    public GameObject UGUI { get; private set; }
    public FadeEffect FadeEffect { get; private set; }

    /// <summary>True until the first scene has finished loading.</summary>
    public bool IsFirstEnter { get; private set; }

    void Awake()
    {
        mInstance = this;
        IsFirstEnter = true;
        ServerTimeSync = new ServerTime();
        BuildCameras();
    }

    private void BuildCameras()
    {
        GameObject node = new GameObject("SceneCameraNode");
        node.transform.parent = transform;
        GameObject position = new GameObject("Position");
        position.transform.parent = node.transform;
        GameObject pitch = new GameObject("Pitch");
        pitch.transform.parent = position.transform;
        GameObject cam = new GameObject("SceneCamera");
        cam.tag = "MainCamera";
        cam.transform.parent = pitch.transform;
        SceneCamera = cam.AddComponent<Camera>();
        FadeEffect = cam.AddComponent<FadeEffect>();
        node.AddComponent<NPCCamera>();
        BattleCamera bc = node.AddComponent<BattleCamera>();
        bc.positionNode = position.transform;
        bc.pitchNode = pitch.transform;
        bc.btCamera = SceneCamera;
        bc.fog = cam.AddComponent<PostEffectsBase>();
        SceneCameraNode = bc;

        UGUI = GameObject.Find("/UGUI_ROOT");
        if (UGUI == null)
        {
            UGUI = new GameObject("UGUI_ROOT");
            UGUI.AddComponent<Canvas>();
            UGUI.AddComponent<GraphicRaycaster>();
        }
        GameObject ui = new GameObject("UICamera");
        ui.transform.parent = transform;
        UICamera = ui.AddComponent<Camera>();
        NGUICamera = UICamera;
        BuildBattleNumbers();
    }

    /// <summary>The damage number manager of the scene, one number prefab (a label fading out in a second) per kind.</summary>
    private void BuildBattleNumbers()
    {
        GameObject go = new GameObject("BattleNumbers");
        go.transform.SetParent(UGUI.transform, false);
        go.SetActive(false);
        BattleNumberManagerU numbers = go.AddComponent<BattleNumberManagerU>();
        foreach (System.Reflection.FieldInfo f in typeof(BattleNumberManagerU).GetFields())
        {
            if (f.FieldType == typeof(GameObject) && f.GetValue(numbers) == null)
            {
                GameObject prefab = new GameObject(f.Name);
                prefab.transform.SetParent(go.transform, false);
                prefab.SetActive(false);
                BattleNumber bn = prefab.AddComponent<BattleNumber>();
                bn.label = prefab.AddComponent<Text>();
                uTools.uTweenAlpha fade = prefab.AddComponent<uTools.uTweenAlpha>();
                fade.from = 1;
                fade.to = 0;
                bn.tweens = new uTools.uTweener[] { fade };
                f.SetValue(numbers, prefab);
            }
        }
        go.SetActive(true);
    }

    /// <summary>
    /// Enters scene sceneId: the player data keeps the scene and line, and the BattleRun (made on
    /// the first call) loads it. The running scene is only reloaded when force is set.
    /// </summary>
    public void ChangeSceneById(int sceneId, int lineIndex = 0, bool force = false)
    {
        SceneLineIndex = lineIndex;
        DataMgr.Instance.UserData.SceneId = sceneId;
        if (BattleRun == null)
        {
            GameObject go = new GameObject("BattleRun");
            go.transform.parent = transform;
            BattleRun run = go.AddComponent<BattleRun>();
            run.SceneID = sceneId;
            run.OnLoadingProcessChange += OnLoadingProcess;
            run.OnLoadingComplete += OnLoadingComplete;
            BattleRun = run;
            return;
        }
        if (!force && BattleRun.SceneID == sceneId && BattleRun.BattleClient != null)
        {
            return;
        }
        BattleRun.SceneID = sceneId;
        if (!mReloadPending)
        {
            mReloadPending = true;
            StartCoroutine(ReloadScene());
        }
    }

    private bool mReloadPending;

    /// <summary>
    /// The running battle goes on the next frame, as a scene load's does, never inside its own
    /// update (a portal asks for the change from there).
    /// </summary>
    private System.Collections.IEnumerator ReloadScene()
    {
        yield return null;
        mReloadPending = false;
        BattleRun.Clear(false);
        EnterLoadingScene(true);
        BattleRun.ReloadScene();
    }

    /// <summary>Goes through the named transport of the current scene to the scene it leads to.</summary>
    public void ChangeSceneByTransport(string transportName)
    {
        if (BattleRun == null || BattleRun.BattleClient == null)
        {
            return;
        }
        foreach (CommonAI.Zone.ZoneEditor.DecorationData d in BattleRun.BattleClient.GetZoneLayer().Data.Decorations)
        {
            if (d.Name != transportName)
            {
                continue;
            }
            foreach (CommonAI.Zone.ZoneEditor.DecorationAbilityData a in d.Abilities)
            {
                XmdsCommon.EditorData.XmdsSceneTransportAbilityData t = a as XmdsCommon.EditorData.XmdsSceneTransportAbilityData;
                if (t != null)
                {
                    ChangeSceneById(t.NextSceneID);
                    return;
                }
            }
        }
    }

    private void OnLoadingProcess(float process)
    {
        GameLoadScene ui = GameGlobal.Instance != null ? GameGlobal.Instance.LoadingUI : null;
        if (ui != null)
        {
            ui.Percent = process;
        }
    }

    private void OnLoadingComplete()
    {
        IsFirstEnter = false;
        EnterLoadingScene(false);
    }

    /// <summary>
    /// Once the BattleRun has made its client, the scene counts as set up and the client starts
    /// running (its zone then brings in the actor, whose load ends the loading).
    /// </summary>
    void Update()
    {
        if (BattleRun != null && !BattleRun.InitSceneOk && BattleRun.InitProcess >= BattleRun.InitBattleClient && BattleRun.BattleClient != null)
        {
            BattleRun.InitSceneOk = true;
        }
    }

    /// <summary>Shows or hides the loading screen of GameGlobal.</summary>
    public void EnterLoadingScene(bool show)
    {
        GameLoadScene ui = GameGlobal.Instance != null ? GameGlobal.Instance.LoadingUI : null;
        if (ui == null)
        {
            return;
        }
        if (show)
        {
            ui.transform.SetAsLastSibling();
            ui.Reset();
            ui.ShowBgProcess();
        }
        else
        {
            ui.Hide();
        }
    }

    /// <summary>Leaves the battle (the BattleRun and its client are removed) and loads the login scene.</summary>
    public void EnterLoginScene()
    {
        if (BattleRun != null)
        {
            BattleRun.Clear(true);
            Destroy(BattleRun.gameObject);
            BattleRun = null;
        }
        IsFirstEnter = true;
        HideScene(false);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
    }

    public void SetSceneCameraActive(bool active)
    {
        SceneCameraNode.gameObject.SetActive(active);
    }

    public void HideScene(bool hide)
    {
        SceneCamera.enabled = !hide;
    }

    public void HideNGUI(bool hide)
    {
        NGUICamera.enabled = !hide;
    }

    public void InitNetWork()
    {
        XmdsNetManage.Instance.InitNetWork();
        XmdsNetManage.Instance.AttachObserverGame(this);
        // The data stores listen to the game socket's pushes from here on.
        DataMgr.Instance.InitNetWork();
    }

    /// <summary>Leaves the battle and the connection; true goes back to login, anything else quits.</summary>
    public void ExitGame(object toLogin)
    {
        EnterLoginScene();
        XmdsNetManage.Instance.Disconnect();
        if (!(toLogin is bool) || !(bool)toLogin)
        {
            Application.Quit();
        }
    }

    public void OnNetStateChanged(XmdsNetManage.SocketType type, NetWorkState state)
    {
        if (type != XmdsNetManage.SocketType.GAME)
        {
            return;
        }
        if (state == NetWorkState.CONNECTED)
        {
            OnConnectSuccess();
        }
        else if (state == NetWorkState.DISCONNECTED || state == NetWorkState.CLOSED || state == NetWorkState.TIMEOUT)
        {
            OnDisConnect();
        }
    }

    public void OnConnectSuccess()
    {
        CallHook("GlobalHooks.OnConnectSuccess");
    }

    public void OnDisConnect()
    {
        CallHook("GlobalHooks.OnDisConnect");
    }

    private static void CallHook(string name)
    {
        if (LuaScriptMgr.Instance != null && LuaScriptMgr.Instance.IsFuncExists(name))
        {
            LuaScriptMgr.Instance.CallLuaFunction(name);
        }
    }
}
