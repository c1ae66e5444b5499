/*
 * Runs the login front end. Once the login scene animation finishes, it shows the account login
 * menu and builds a server list from the login reply. It then asks to enter the chosen server,
 * moves the camera to role creation or role selection, and finally binds the chosen player and
 * loads the BattleRun scene. Account name, sign and timestamp are stored in DataMgr account data
 * at login and read back for every entry request, so InitServerList must run before OnEnterServer
 * can send anything. The static QuickLogin reuses the stored server and player id to re-enter with
 * no menus.
 */
using UnityEngine;
using System.Collections;
using pomelo.connector;
using System.Collections.Generic;
using pomelo.player;
using UnityEngine.SceneManagement;
using pomelo.gate;
using Pomelo.DotNetClient;
using XmdsBattleClient.Client;

public class LoginController : MonoBehaviour, IXmdsNetObserver
{
    /// <summary>
    /// Created in Start and used for every camera switch between the title and role views.
    /// </summary>
    private LoginAnimeScene mLoginAnimeScene = null;

    private ServerList mServerList = null;
    private EnterGameMenu mEnterGame;
    /// <summary>
    /// The callback gets the bind reply on success and null when entry fails or the player is put
    /// in a queue.
    /// </summary>
    public delegate void QuickLoginEvent(BindPlayerResponse msg);

    private float mRefreshSrvListTimer = 0f;

    //游戏启动初始化
    public void Start()
    {
        GameSceneMgr.Instance.InitNetWork();
        XmdsNetManage.Instance.AttachObserverGate(this);

        mLoginAnimeScene = gameObject.AddComponent<LoginAnimeScene>();
        // The enter-game menu is built only after the scene animation is ready, so mEnterGame
        // exists before InitServerList or OnBackToPreMenu touch it.
        mLoginAnimeScene.InitFinish = delegate ()
        {
            mEnterGame = EnterGameMenu.Create(null);
            mEnterGame.OpenServerList = OnOpenServerList;
            mEnterGame.EnterGame = OnEnterServer;
            MenuMgrU.Instance.AddMenu(mEnterGame);

            OnGameStart();
        };

        XmdsSoundManager.GetXmdsInstance().PlayBGM("/res/sound/dynamic/bgm/music_login.assetbundles");
        MenuMgrU.Instance.HideMenu(false);
    }

    public void Update()
    {
    }

    private void OnGameStart()
    {
        LoginOfficial loginMenu = LoginOfficial.Create();
        loginMenu.LoginSuccess = OnLoginSuccess;
        MenuMgrU.Instance.AddMenu(loginMenu, 1);
    }

    private void OnLoginSuccess(LoginMessage msg)
    {
        // Status "208" opens the activation menu first, and the server list is built only after
        // activation succeeds; every other status goes straight to the server list.
        if (msg.Status.Equals("208"))
        {
            string activationCode = msg.activationCode;
            ActivationMenu activationMenu = ActivationMenu.Create(msg.Username, activationCode);
            activationMenu.ActivationSuccess = delegate ()
            {
                InitServerList(msg);
            };
            MenuMgrU.Instance.AddMenu(activationMenu, 1);
        }
        else
        {
            InitServerList(msg);
        }
    }

    private void InitServerList(LoginMessage msg)
    {
        // These three values are the credentials that OnEnterServer and QuickLogin send with each
        // entry request.
        DataMgr.Instance.AccountData.Account = msg.Username;
        DataMgr.Instance.AccountData.Sign = msg.Sign;
        DataMgr.Instance.AccountData.TimeStamp = msg.TimeStamp;

        mServerList = new ServerList(msg.Srvlist, msg.RecomSrv, msg.Rolebasic);

        // If there is a last-login server or at least one recommended server, the enter-game menu
        // shows it as the default choice; otherwise the full server picker opens at once.
        if (mServerList.GetLastLoginServer() != null || mServerList.GetRecomServerByIndex(0) != null)
        {
            mEnterGame.SetServerList(mServerList);
        }
        else
        {
            OnOpenServerList();
        }
    }

    private void OnOpenServerList()
    {
        ServerListMenu serverList = ServerListMenu.Create(mServerList);
        serverList.EnterServer = OnEnterServer;
        MenuMgrU.Instance.AddMenu(serverList, 1);
    }

    private void OnEnterServer(ServerInfo server)
    {
        // An empty account means no login has completed yet, so the login menu opens again instead
        // of sending a request.
        if (string.IsNullOrEmpty(DataMgr.Instance.AccountData.Account))
        {
            OnGameStart();
            return;
        }

        if (server.ServerState == ServerStateCode.SERVER_STATE_MAINTAIN)
        {
            GameAlertManager.Instance.ShowFloatingTips(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "serverMaintain"));
            return;
        }

        //login to the server
        string account = DataMgr.Instance.AccountData.Account;
        string sign = DataMgr.Instance.AccountData.Sign;
        ulong timestamp = DataMgr.Instance.AccountData.TimeStamp;
        string serverIp = server.ServerIp;
        int serverPort = server.ServerPort;
        int LogicId = server.LogicId;
        string uuid = PlatformMgr.PluginGetUUID();
        int os = PublicConst.OSType;
        string region = PublicConst.ClientRegion;
        string channel = SDK.SDKWrapper.Instance.Channel.ToString();
        string logicVersion = PublicConst.LogicVersion.ToString();
        // Captured by both callbacks: the queue callback stores the key of its dialog, and a later
        // success closes that dialog.
        string alertKey = null;
        DataMgr.Instance.LoginData.GetEntryServerData(account, sign, timestamp, LogicId, serverIp, serverPort, uuid, os, region,
        channel,
        logicVersion,
        (EntryResponse msg) =>
        {
            if (msg != null)
            {
                if (!string.IsNullOrEmpty(alertKey))
                {
                    GameAlertManager.Instance.AlertDialog.CloseDialog(alertKey);
                }
                // The last account, zone and server are saved in PlayerPrefs, and the server is
                // kept in CurSrvInfo, which QuickLogin later reads.
                PlayerPrefs.SetString("lastLoginAccount", DataMgr.Instance.AccountData.Account);
                PlayerPrefs.SetInt("lastLoginZoneId", server.ZoneId);
                PlayerPrefs.SetInt("lastLoginServerId", server.ServerId);

                DataMgr.Instance.AccountData.CurSrvInfo = server;

                OnEnterServerCB(msg);
            }
        },
        (QueryEntryResponse response) =>
        {
            if (!string.IsNullOrEmpty(alertKey))
            {
                GameAlertManager.Instance.AlertDialog.CloseDialog(alertKey);
            }
            // Integer division turns seconds into whole minutes. For example, 150 seconds gives 2,
            // so "lineUpTime1" is shown with the position and 2; 45 seconds gives 0, so
            // "lineUpTime2" is shown with the position only.
            int LineUpTime = response.s2c_averageTime / 60;
            string content = null;
            if (LineUpTime == 0)
            {
                content = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "lineUpTime2");
                content = string.Format(content, response.s2c_pos);
            }
            else
            {
                content = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "lineUpTime1");
                content = string.Format(content, response.s2c_pos, LineUpTime);
            }
            
			string title = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "lineUpTitle");
            string btnTitle = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "lineUpBtn");
            // The dialog's button cancels the pending entry request.
            alertKey = GameAlertManager.Instance.ShowAlertDialog(0, content, btnTitle, null, delegate(object param)
            {
                DataMgr.Instance.LoginData.CancelEntryServer();
            });
        });
    }

    private void OnEnterServerCB(EntryResponse msg)
    {
        // Menus stay hidden while the camera moves to the role view and come back in the
        // animation's completion callback.
        MenuMgrU.Instance.HideMenu(true);
        mLoginAnimeScene.SwitchSceneAnime(LoginAnimeScene.CameraAnimeTag.Role, delegate
        {
            MenuMgrU.Instance.HideMenu(false);
            // A null or empty player list leads to role creation; otherwise the existing roles are
            // offered for selection.
            if (msg.s2c_players == null || msg.s2c_players.Count == 0)
            {
                CreateRoleMenu selectRole = CreateRoleMenu.Create(mLoginAnimeScene);
                selectRole.EnterScene = OnEnterScene;
                selectRole.OnGoBack = OnBackToPreMenu;
                MenuMgrU.Instance.AddMenu(selectRole, 1);
            }
            else
            {
                SelectRoleMenu selectRole = SelectRoleMenu.Create(mLoginAnimeScene, msg.s2c_players);
                selectRole.EnterScene = OnEnterScene;
                selectRole.OnGoBack = OnBackToPreMenu;
                MenuMgrU.Instance.AddMenu(selectRole, 1);
            }
        }, null);
    }

    private void OnBackToPreMenu(List<pomelo.player.PlayerBasic> playerList)
    {
        // The enter-game menu disappears at once, and it fades back in over half a second after
        // the camera returns to the title view.
        mEnterGame.FadeOut(0);
        mLoginAnimeScene.SwitchSceneAnime(LoginAnimeScene.CameraAnimeTag.Title, null, delegate
        {
            mEnterGame.FadeIn(0.5f);
        });
    }

    IEnumerator LoadLevel()
    {
        // Menus are cleared only after the new scene has finished loading.
        AsyncOperation mAsync = SceneManager.LoadSceneAsync("BattleRun");
        yield return mAsync;
        MenuMgrU.Instance.Clear(true);
    }

    private void OnEnterScene(string playerId)
    {
        DataMgr.Instance.LoginData.GetBindPlayerData(playerId, delegate (pomelo.connector.BindPlayerResponse msg)
        {     
            //Enter the game world
            GameGlobal.Instance.StartCoroutine(EnterScene2(playerId, msg));
        });
    }

    //serverinit后加载资源
    IEnumerator EnterScene2(string playerId, BindPlayerResponse msg)
    {
        GameAlertManager.Instance.ShowLoading(true, true, 10f, null);
        // Polls every 0.1 seconds, showing a loading indicator, until the battle system reports it
        // is loaded; player data is read only after that.
        while (!GameGlobal.Instance.IsBattleSystemLoadOK)
        {
            yield return new WaitForSeconds(0.1f);
        }
        GameAlertManager.Instance.ShowLoading(false, false, 10f, null);

        // The player id is stored so QuickLogin can bind the same player again later.
        DataMgr.Instance.AccountData.CurPlayerId = playerId;
        DataMgr.Instance.UserData.ReadPlayerInfo(msg.s2c_player, msg.s2c_sceneType, msg.s2c_sceneUseAgent, msg.s2c_rideMount, msg.s2c_changePkType);
        if (msg.s2c_player.tasks != null)
        {
            DataMgr.Instance.QuestManager.ReadTasks(msg.s2c_player.tasks.taskList, false);
        }

        // Scene loading starts, and the shared loading UI is moved to the top of its siblings and
        // reset to show progress.
        GameGlobal.Instance.StartCoroutine(LoadLevel());
        GameLoadScene loadingCom = GameGlobal.Instance.LoadingUI;
        loadingCom.transform.SetAsLastSibling();
        loadingCom.Reset();
        loadingCom.ShowBgProcess();
    }

    /// <summary>
    /// 快速登录游戏(登录到上一次登录成功的服)
    /// </summary>
    /// <param name="cb"></param>
    public static void QuickLogin(QuickLoginEvent cb)
    {
        // Depends on an earlier full login: CurSrvInfo is set on a successful entry and
        // CurPlayerId in EnterScene2.
        AccountData ad = DataMgr.Instance.AccountData;
        ServerInfo serverInfo = ad.CurSrvInfo;
        string uuid = PlatformMgr.PluginGetUUID();
        int os = PublicConst.OSType;
        string region = PublicConst.ClientRegion;
        string channel = SDK.SDKWrapper.Instance.Channel.ToString();
        string logicVersion = PublicConst.LogicVersion.ToString();

        DataMgr.Instance.LoginData.GetEntryServerData(ad.Account, ad.Sign, ad.TimeStamp, serverInfo.LogicId, serverInfo.ServerIp, serverInfo.ServerPort, uuid, os, region,
               channel ,
               logicVersion ,
        (EntryResponse esMsg) =>
        {
            if (esMsg != null)
            {
                DataMgr.Instance.LoginData.GetBindPlayerData(ad.CurPlayerId, delegate (BindPlayerResponse bpMsg)
                {
                    if(cb != null)
                    {
                        // The callback runs before the tasks are read into the quest manager.
                        cb(bpMsg);
                    }
                    if (bpMsg.s2c_player.tasks != null)
                    {
                        DataMgr.Instance.QuestManager.ReadTasks(bpMsg.s2c_player.tasks.taskList, false);
                    }
                });
            }
            else
            {
                if(cb != null)
                {
                    cb(null);
                }
            }
        },
        (QueryEntryResponse response) =>
        {
            // Being placed in a queue counts as failure here: the caller gets null and the entry
            // request is cancelled.
            if(cb !=null)
            {
                cb(null);
            }
            DataMgr.Instance.LoginData.CancelEntryServer();
        });
    }

    public void OnNetStateChanged(XmdsNetManage.SocketType type, NetWorkState state)
    {
        if (type == XmdsNetManage.SocketType.GATE)
        {
            switch (state)
            {
                case NetWorkState.DISCONNECTED:
                case NetWorkState.RESUME:
                    // When the gate connection drops or resumes, all open alert dialogs are
                    // cleared, including any queue dialog.
                    GameAlertManager.Instance.AlertDialog.Clear();

                    break;
                case NetWorkState.TIMEOUT:
                case NetWorkState.FAILED:
                    break;
            }
        }
    }

    void OnDestroy()
    {
        if (mServerList != null)
        {
            mServerList.Destroy();
        }
        // Removes the observer registered in Start and clears all menus.
        XmdsNetManage.Instance.DetachObserverGate(this);
        MenuMgrU.Instance.Clear(true);
    }
}
