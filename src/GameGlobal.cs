using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System;
using SDK;
using CommonLang.Log;
using UnityEngine.UI;
using Assets.Scripts.Setting;
using CommonUnity3D.XMUnity.DebugUtil;
using CommonUnity3D.XMUnity.LoadUtil;
using Debug = UnityEngine.Debug;

public class GameGlobal : XMMonoBehaviour
{
    private const float mMinWarnInterval = 2f;
    private const float mResetMemwarnDelta = 600f;
    private const float mUnloadMemInterval = 200f;
    public const int AssetCacheSize = 400;
    public const int BattleNumCacheSize = 100;
    static GameGlobal _mInstance;
    public static GameGlobal Instance
    {
        get { return _mInstance; }
    }

    FingerGesturesCtrl mFGCtrl;
    public FingerGesturesCtrl FGCtrl
    {
        get { return mFGCtrl; }
    }

    OverlayEffect mOverlayEffect;
    public OverlayEffect OverlayEffect
    {
        get { return mOverlayEffect; }
    }

    SDKCallBack mSdkCb;
    public SDKCallBack SDKCB
    {
        get { return mSdkCb; }
    }
    public GameLoadScene LoadingUI { get; set; }

    protected void Awake()
    {
        _mInstance = this;
        DontDestroyOnLoad(this);

        Debugger.IsDebugBuild = UnityEngine.Debug.isDebugBuild;
        LoggerFactory.SetFactory(new UnityLogFactory());

        mFGCtrl = gameObject.AddComponent<FingerGesturesCtrl>();

        GameObject oe = GameObject.Find("OverlayEffect");
        if (oe != null)
        {
            mOverlayEffect = oe.GetComponent<OverlayEffect>();
            DontDestroyOnLoad(oe);
        }

        //初始化SDK
        SDK.SDKWrapper.Instance.init();
        GameObject goSDKCallback = new GameObject("SDKCallBack");
        goSDKCallback.transform.parent = this.transform;
        mSdkCb = goSDKCallback.AddComponent<SDKCallBack>();

#if UNITY_ANDROID
            SDKWrapper.Instance.SessionOpen();
#endif
   }


    private float mPassWarningDelta = -1f;
    public void ResetMemoryWarning()
    {
        mMemoryWarningTimes = 0;
        mPassWarningDelta = -1f;
        BattleNumberManagerU.ObjectCache.Resize(BattleNumCacheSize);
        AssetBundleLoader.ResizePool(20, AssetCacheSize);
        Debug.Log("[ResetMemoryWarning]");
    }

    public void ClearCache()
    {
        BattleNumberManagerU.ClearCache();
        BubbleChatU.ClearCache();
        AssetBundleLoader.CleanCache();
        XmdsSoundManager.GetXmdsInstance().CleanResourceMap(true, true);
    }

    int mMemoryWarningTimes = 0;
    private void UnloadResource(string message)
    {
        if (GameSceneMgr.Instance.BattleRun.BattleClient != null && GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk())
        {
            Debug.Log("[CheckAndUnload]");
            XMUnityAssetBundleManager.GetInstance().UnloadUnusedAssets();
            if (mPassWarningDelta < 0f || mPassWarningDelta > mMinWarnInterval)
            {
                mMemoryWarningTimes++;
                if (mMemoryWarningTimes >= 2)
                {
                    ClearCache();
                    BattleNumberManagerU.ObjectCache.Resize(50);
                    AssetBundleLoader.ResizePool(20, BattleNumCacheSize);
                }
                if (mMemoryWarningTimes >= 4)
                {
                    mMemoryWarningTimes = 0;
                    CloseEffect();
                }
                MenuMgrU.Instance.ClearAllCacheUI(int.MaxValue);
                XmdsUISystem.Instance.Editor.ReleaseAllTexture();
                string funcName = "GlobalHooks.ClearCache";
                if (LuaScriptMgr.Instance.IsFuncExists(funcName))
                    LuaScriptMgr.Instance.CallLuaFunction(funcName);
                LuaScriptMgr.Instance.LuaGC();
                GC.Collect();

                mPassWarningDelta = 0F;
            }
           
        }
    }

    float mPassDeltaMem = 0;
    private void CheckMemory(float delta)
    {
        if(mPassWarningDelta >= 0f)
        {
            mPassWarningDelta += delta;
            if(mPassWarningDelta > mResetMemwarnDelta)
            {
                ResetMemoryWarning();
            }
        }
        mPassDeltaMem += delta;
        if (mPassDeltaMem > mUnloadMemInterval && SystemInfo.systemMemorySize < 1500
            && XMUnityAssetBundleManager.GetInstance() != null)
        {
            Debug.Log("[CheckAndUnload] Interval");
            mPassDeltaMem = 0f;
            XMUnityAssetBundleManager.GetInstance().UnloadUnusedAssets();
        }
    }

    void Update()
    {
        float deltaTime = UnityEngine.Time.deltaTime;
        XmdsNetManage.Instance.Update(deltaTime);

        DataMgr.Instance.Update(deltaTime);

        GameAlertManager.Instance.Update(deltaTime);

        XmdsSoundManager.Update();

        LuaXmdsNetClient.Update();
        GetMouseIdleTime();
        CheckMemory(deltaTime);
    }

    public int getStaticIdleTime;
    public float idleTime;
    private void GetMouseIdleTime()
    {
        if (getStaticIdleTime == 0)
		{
            return;
		}
        idleTime += Time.deltaTime;
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            idleTime = 0;
        }
        if ((int)idleTime > getStaticIdleTime)
        {
            idleTime = 0;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            EventManager.Fire("Event.Menu.SendIdleTime",dic);//发包请求是否设置自动技能
        }
    }

    private void CloseEffect()
    {
        string message = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "setup");
        GameAlertManager.Instance.ShowNotify(message);
        GameSetting.SetValue("gs_title_others", 0);
        GameSetting.SetValue("gs_title_self", 0);

        GameSetting.SetValue("gs_maps", 0);
        GameSetting.SetValue("gs_light", 0);
        GameSetting.SetValue("gs_Particle", 0);
        GameSetting.SetValue("gs_effect", 0);
        GameSetting.SetValue("gs_quality", 0);
        GameSetting.SetValue("gs_fx", 0);
        GameSetting.SetValue("gs_skill_fx", 0);
        GameSetting.SetValue("gs_role_num", 0);
        GameSetting.SetValue("gs_blood", 0);

        DataMgr.Instance.UserData.ShowUnitNum = 0;

        BattleInfoBarManager.HideMyTitle(true);
        BattleInfoBarManager.HideAllTitleButMy(true);
        BattleInfoBarManager.ChangeShowHpCtrl(false);
        QualityManager.Instance.EnableFx = false;
        QualityManager.Instance.EnableSkillFx = false;
    }

    void OnDestroy()
    {
        XmdsNetManage.Instance.Disconnect();
        if (_mInstance == this)
            _mInstance = null;
    }

    public int InitCompment(bool isLocal, int process)
    {
        if (mInitFinish == true)
        {
            return BattleNumCacheSize;
        }

        IsLocal = isLocal;

        sw = Stopwatch.StartNew();

        if (process == 0)
        {
            GameDebug.UseDebug = true;
            InitSoundCompment();
            sw.Stop();
            Debug.Log("[InitSoundCompment]" + (float)sw.ElapsedMilliseconds / 1000);
            sw.Reset();
        }

        if (process == 11)
        {
            sw.Start();
            InitFPSCompment();
            sw.Stop();
            Debug.Log("[InitFPSCompment]" + (float)sw.ElapsedMilliseconds / 1000);
            sw.Reset();

        }

        if (process == 21)
        {
            sw.Start();
            if (ProjectSetting.useMpq)
            {
                InitMPQCompment();
            }
            else
            {
                MPQCallBack(null);
            }
            sw.Stop();
            Debug.Log("[InitMPQCompment]" + (float)sw.ElapsedMilliseconds / 1000);
            sw.Reset();
        }

        if (process == 61)
        {
            sw.Start();
            InitLua();
            sw.Stop();
            Debug.Log("[InitLua]" + (float)sw.ElapsedMilliseconds / 1000);
            sw.Reset();
        }

        
        process++;

        if (process == 100)
        {
            mInitFinish = true;
        }

        return process;
    }

    public void InitPlatformMgr() {
        gameObject.AddComponent<PlatformMgr>();
    }

    public void InitDebugCompment()
	{
        if (GameDebug.UseDebug == false || this.gameObject.GetComponent<XMUnityDebug>() != null)
			return;
		
        this.gameObject.AddComponent<XMUnityDebug>();
	}

    private void InitSoundCompment()
    {
        gameObject.AddComponent<SoundUtility>();
    }

    private void InitFPSCompment()
    {
        gameObject.AddComponent<FPSMono>();
    }

    private void InitXMUICompment()
    {
        Camera cam = CreateXMUICamera();
        XMUISystem mUISystem = cam.gameObject.AddComponent<XMUISystem>(); 
        mUISystem.InitDriver();
    }

    private void InitMPQCompment()
    {
        Zeus.Update.Util.InitLoclMPQFileSystem(MPQCallBack);
    }

    void InitConfigCompment() 
	{
		var mConfig = ConfigMgr.Instance;
    }


    void InitPomeloClient()
	{
	}

    private void InitXMUnityLoadCompment()
    {
        if (ProjectSetting.useMpq)
        {
            XMUnityAssetBundleLoader.SetLoadType(XMUnityAssetBundleLoader.XMUnityLoadType.EFromMPQ);
            XMUnityABLoadAdapter.SetLoadRootPath("/StreamingAssets/PC");
        }
        else
        {
            XMUnityAssetBundleLoader.SetLoadType(XMUnityAssetBundleLoader.XMUnityLoadType.EFromAssetsLoad);
            XMUnityABLoadAdapter.SetLoadRootPath("file://" + ProjectSetting.GetGameEditorResPath());
            AssetBundleLoader.ShowError = GameUtil.ShowAlertDialog;
        }
        gameObject.AddComponent<XMUnityAssetBundleManager>();
        AssetObject.removeDelegate = AssetBundleLoader.Unload;
    }

    private void MPQCallBack(string arg)
    {
        ProjectSetting.Init();
        gameObject.AddComponent<QualityManager>();
        InitXMUnityLoadCompment();
        InitXMUICompment();
        InitConfigCompment();
    }

    public void InitBattleSystem(bool IsAsyn)
    {
        if (IsAsyn)
        {
             Thread initBattleThread = new Thread(delegate()
             {
                 if (!IsBattleSystemLoadOK)
                 {
                     try
                     {
                         XmdsBattleSystem.InitInstance(IsLocal);
                         XmdsNetManage.Instance.NetClient.InitCodec();
                     }
                     catch (Exception e)
                     {
                         Debugger.LogException(e);
                     }
                     finally
                     {
                         IsBattleSystemLoadOK = true;
                     }
                 }
             });
             initBattleThread.Start();
        }
        else
        {
            XmdsBattleSystem.InitInstance(IsLocal);
            IsBattleSystemLoadOK = true;
        }
    }

    private void InitShaders()
    {
    }

    public static string GetPlatformForAssetBundles()
    {
        var target = Application.platform;
        switch (target)
        {
            case RuntimePlatform.Android:
                return "android";
            case RuntimePlatform.IPhonePlayer:
                return "ios";
            case RuntimePlatform.WebGLPlayer:
                return "webgl";
            case RuntimePlatform.WindowsPlayer:
                return "standalonewindows";
            case RuntimePlatform.OSXWebPlayer:
            case RuntimePlatform.WindowsWebPlayer:
                return "standalonewindows";
            case RuntimePlatform.WindowsEditor:
                return "standalonewindows";
            case RuntimePlatform.OSXPlayer:
                return "osx";
            default:
                return null;
        }
    }

    Camera CreateXMUICamera()
    {
        Camera cam = this.gameObject.AddComponent<Camera>();
        cam.depth = 2;
        cam.clearFlags = CameraClearFlags.Depth;
        cam.orthographic = true;
        cam.useOcclusionCulling = true;
        cam.cullingMask = 0;
        return cam;
    }

    Client Lua;
    public void InitLua()
    {
        Lua = gameObject.AddComponent<Client>();
    }

    public bool IsBattleSystemLoadOK = false;

    #region Field

    private bool mInitFinish = false;

    private bool IsLocal = false;

    Stopwatch sw;
    #endregion

    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            XmdsSoundManager manager = XmdsSoundManager.TryGetXmdsInstance();
            if (manager != null)
            {
                manager.PlayCurrentBGM();
            }
        }
    }

    public static void OnlyForGenerateCode()
    {
        GameObject obj = new GameObject();
        obj.AddComponent<Animator>();
    }

    public static IEnumerator WaitForSeconds(float time, System.Action callback)
    {
        yield return new WaitForSeconds(time);
        if(callback != null)
            callback();
    }

    private void PlaySound(string s)
    {
        CommonUnity3D.XMUnity.SoundUtilU.XMUnitySound mgr = XmdsSoundManager.GetXmdsInstance();
        mgr.PlaySound(s, false, false);
    }
}
