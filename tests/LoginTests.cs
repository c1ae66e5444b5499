using System.IO;
using System.Linq;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using Pomelo.DotNetClient;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LoginTests : System.IDisposable
{
    public void Dispose() => ResetSingletons();

    /// <summary>
    /// Other tests find no net client, menus or player data left by these. The world goes first, so that what its
    /// objects do as they are destroyed makes no menu root under its UI.
    /// </summary>
    public static void ResetSingletons()
    {
        EngineLoop.Reset();
        BattleClientBase.GetAllUnits().Clear(); // the units and damage numbers of a battle an earlier test left running
        BattleNumberManagerU.ClearCache();
        Boot.ForgetInstances(typeof(MenuMgrU), typeof(GameAlertManager), typeof(DataMgr), typeof(XmdsNetManage), typeof(HudManagerU));
    }

    public const string Hooks = @"GlobalHooks = { DB = { GetGlobalConfig = function(k) return 0 end, GetFullTable = function() return {} end, Find = function() return {} end }, Init = function() end, InitNetWork = function() end }
";

    /// <summary>Fresh singletons and the sample server; boots with an entry that opens the login scene, then the chunk.</summary>
    public static Client OpenLoginScene(string chunk)
    {
        ResetSingletons();
        GameServer.DataFile = Path.Combine(Boot.Root, "GameEditors", "Server", "server.json");
        return Boot.RunLua(Hooks + "GameSceneMgr.Instance:EnterLoginScene()\n" + chunk, 3);
    }

    public static void Click(DisplayNode node) =>
        node.UnityObject.GetComponent<DisplayNodeBinding>().OnPointerClick(new PointerEventData(null));

    public static void Click(string name) => Click(MenuMgrU.Instance.GetTopMenu().GetComponent(name));

    /// <summary>
    /// Presses a button whose answer comes from a sign-in page over HTTP: frames run, a few ms apart,
    /// until the answer has changed the sign, the notices or the top menu.
    /// </summary>
    public static void ClickAwaitingPage(string name)
    {
        System.Func<object> state = () => (DataMgr.Instance.AccountData.Sign, Notices().Length, MenuMgrU.Instance.GetTopMenu());
        object before = state();
        Click(name);
        for (int i = 0; i < 2000 && Equals(before, state()); i++)
        {
            System.Threading.Thread.Sleep(5);
            EngineLoop.Run(1);
        }
        Assert.NotEqual(before, state());
    }

    public static void Type(string name, string text) => ((HZTextInput)MenuMgrU.Instance.GetTopMenu().GetComponent(name)).Input.Text = text;

    public static DisplayNode AlertLayer => XmdsUISystem.Instance.GetUIAlertLayer();

    public static string[] Notices() => AlertLayer.AllChildren.OfType<HZRichTextPan>().Where(p => p.Visible)
        .Select(p => p.RichTextLayer.ToPlainText()).ToArray();

    /// <summary>Signs alice in and enters server 1 through the menus; the role list is then on top.</summary>
    public static void EnterServer()
    {
        Type("ti_account", "alice");
        ClickAwaitingPage("btn_login");
        Click("btn_entergame");
        EngineLoop.Run(6);
    }

    [Fact]
    public void PlayerSignsInListsDeletesCreatesAndEntersTheGame()
    {
        Client c = OpenLoginScene("");
        Assert.IsType<LoginOfficial>(MenuMgrU.Instance.GetTopMenu());
        Click("btn_login");
        EngineLoop.Run(2);
        Assert.Equal(new[] { "Enter an account name" }, Notices());
        Assert.IsType<LoginOfficial>(MenuMgrU.Instance.GetTopMenu());

        EnterServer();
        Assert.Equal("Server 1", ((HZLabel)MenuMgrU.Instance.FindMenuByXml("xml/login/login_entergame.gui.xml").GetComponent("lb_servername")).Text);
        SelectRoleMenu select = Assert.IsType<SelectRoleMenu>(MenuMgrU.Instance.GetTopMenu());
        Assert.Equal(new[] { "Ann", "Bea" }, new[] { "btn_role1", "btn_role2" }.Select(n => ((HZTextButton)select.GetComponent(n)).Text));

        Click("btn_role2");
        Click("btn_delete");
        Type("ti_name", "DELETE");
        Click("bt_yes");
        AlertDialogUIBase confirm = AlertLayer.AllChildren.OfType<AlertDialogUIBase>().Single();
        Click(confirm.mRoot.FindChildByEditName("btn_ok", true));
        EngineLoop.Run(2);
        Assert.Equal(new[] { "Ann" }, select.Players.Select(p => p.name));

        Click("btn_create");
        CreateRoleMenu create = Assert.IsType<CreateRoleMenu>(MenuMgrU.Instance.GetTopMenu());
        Click("btn_create");
        EngineLoop.Run(12);
        Assert.Contains("Enter a role name", Notices());
        Type("ti_name", " Cid ");
        Click("btn_pro2");
        Click("btn_create");
        EngineLoop.Run(6);
        Assert.Null(DataMgr.Instance.AccountData.CurPlayerId); // waits for the battle system

        c.LuaMgr.DoString("GameGlobal.Instance:InitBattleSystem(false)");
        EngineLoop.Run(8);
        var roles = GameServer.Instance.Data.accounts["alice"].roles;
        Assert.Equal(new[] { "Ann", "Cid" }, roles.Select(r => r.name));
        Assert.Equal(roles[1].id, DataMgr.Instance.AccountData.CurPlayerId);
        Assert.Equal("Cid", DataMgr.Instance.UserData.Name);
        Assert.Equal(2, DataMgr.Instance.UserData.Pro);
        Assert.Equal("BattleRun", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Empty(Object.FindObjectsOfType<LoginController>()); // the login scene went with its load
        Assert.Equal("alice", PlayerPrefs.GetString("lastLoginAccount"));

        // A reconnect enters the last server again and binds the same player.
        pomelo.connector.BindPlayerResponse again = null;
        LoginController.QuickLogin(msg => again = msg);
        EngineLoop.Run(6);
        Assert.Equal("Cid", again.s2c_player.name);
        Assert.True(XmdsNetManage.Instance.IsGameSocketConected());
    }

    [Fact]
    public void AccountNeedingActivationStaysAtActivationWhichTheServerRefuses()
    {
        OpenLoginScene("");
        Type("ti_account", "bob");
        Type("ti_password", "bad");
        ClickAwaitingPage("btn_login");
        Type("ti_password", "pw");
        ClickAwaitingPage("btn_login");
        Assert.IsType<ActivationMenu>(MenuMgrU.Instance.GetTopMenu());
        Type("ti_write", "ANY-CODE");
        ClickAwaitingPage("btn_yes");
        Assert.Equal(new[] { "unknown account or wrong password", "activation refused" }, Notices());
        Assert.IsType<ActivationMenu>(MenuMgrU.Instance.GetTopMenu());
    }

    [Fact]
    public void EntryIsRefusedQueuedHeldOrCancelledByItsRules()
    {
        OpenLoginScene("");
        Type("ti_account", "alice");
        ClickAwaitingPage("btn_login");
        string sign = DataMgr.Instance.AccountData.Sign;
        Click("btn_server");
        Click("btn_server2"); // state 0: under maintenance
        DataMgr.Instance.AccountData.Sign = "forged";
        Click("btn_entergame");
        EngineLoop.Run(24);
        Assert.Equal(new[] { "The server is under maintenance", "sign rejected" }, Notices());
        Assert.IsType<EnterGameMenu>(MenuMgrU.Instance.GetTopMenu());
        Assert.Null(DataMgr.Instance.AccountData.CurSrvInfo);

        // A queue: the notice shows the place and minutes, and entering closes it.
        DataMgr.Instance.AccountData.Sign = sign;
        ServerRecord srv = GameServer.Instance.Data.servers[0];
        srv.queue = 3;
        srv.averageTime = 150;
        Click("btn_entergame");
        EngineLoop.Run(2);
        AlertDialogUIBase queue = AlertLayer.AllChildren.OfType<AlertDialogUIBase>().Single();
        Assert.Equal("Players ahead of you: 3, about 2 min", ((HZTextBox)queue.mRoot.FindChildByEditName("tb_content", true)).Text);
        EngineLoop.Run(1);
        Assert.False(GameAlertManager.Instance.AlertDialog.IsDialogExist(queue.Key));
        Assert.IsType<SelectRoleMenu>(MenuMgrU.Instance.GetTopMenu());
        Click("btn_back");
        Assert.IsType<EnterGameMenu>(MenuMgrU.Instance.GetTopMenu());

        // Paused, nothing is delivered; a cancelled entry drops what arrives later.
        srv.queue = 0;
        XmdsNetManage.Instance.NetPause = true;
        Click("btn_entergame");
        EngineLoop.Run(6);
        Assert.IsType<EnterGameMenu>(MenuMgrU.Instance.GetTopMenu());
        XmdsNetManage.Instance.NetPause = false;
        DataMgr.Instance.LoginData.CancelEntryServer();
        EngineLoop.Run(6);
        Assert.IsType<EnterGameMenu>(MenuMgrU.Instance.GetTopMenu());
        Assert.False(XmdsNetManage.Instance.IsGameSocketConected());
    }
}
