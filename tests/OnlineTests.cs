/*
 * These tests drive the client end to end against the game server and step frames with
 * EngineLoop.Run: through the login scene into the game, into a scene's net battle and its HUD,
 * and through the waiting screen for pending requests. EnterAsAnn performs the sign-in steps in a
 * fixed order before the battle system is initialised from Lua. Both sign-in tests use the GameLua
 * chunk. Dispose clears the singletons, so no test sees another's client, server or data state.
 */
using System.Linq;
using Pomelo.DotNetClient;
using UnityEngine;
using Xunit;

public class OnlineTests : System.IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so every test starts
    /// from reset singletons.
    /// </summary>
    public void Dispose() => LoginTests.ResetSingletons();

    /// <summary>The game's Lua part: the battle hook makes the net battle client; once a role is in, its scene is entered.</summary>
    const string GameLua = @"
        GlobalHooks.DB.Find = function(t, k) if t == 'Tasks' then return { Name = 'Town', Prompt = 'See the chief' } end return {} end
        GlobalHooks.InitNetWork = function() XmdsNetManage.Instance.NetClient:CreateBattle() end
        DataMgr.Instance.FlagPushData:AttachLuaObserver(7, { Notify = function(flag) flagged = flag end })
        function Update()
            local id = DataMgr.Instance.UserData.SceneId
            if id > 0 and not entered then entered = true; GameSceneMgr.Instance:ChangeSceneById(id, 0, false) end
        end
";

    /// <summary>Signs alice in over HTTP through the login scene and enters the game with Ann.</summary>
    static Client EnterAsAnn(string chunk)
    {
        // The steps must run in this order: open the login scene, pick a server, press enter game,
        // then initialise the battle system from Lua.
        Client c = LoginTests.OpenLoginScene(chunk);
        LoginTests.EnterServer();
        LoginTests.Click("btn_entergame");
        c.LuaMgr.DoString("GameGlobal.Instance:InitBattleSystem(false)");
        return c;
    }

    [Fact]
    public void EnteringARoleRunsTheNetBattleOfItsSceneOnTheServer()
    {
        Client c = EnterAsAnn(GameLua);
        // Sixty frames give time for the bind pushes to arrive and for the Lua Update to enter the
        // role's scene.
        EngineLoop.Run(60);
        Assert.Equal(1, DataMgr.Instance.MessageData.GetMailMesCount()); // the role's messages and flags, pushed at bind
        // Lua numbers come back as doubles, so the pushed flag 3 reads as 3.0.
        Assert.Equal(3.0, c.Global("flagged"));
        BattleRun run = GameSceneMgr.Instance.BattleRun;
        Assert.IsType<BattleClientNet>(run.BattleClient);
        Assert.Equal(BattleRun.InitFinish, run.InitProcess);
        ComAIActor actor = BattleClientBase.GetActor();
        Assert.Equal((20f, 12f), (actor.ZUnit.X, actor.ZUnit.Y));
        // The actor itself is left out, so only the scene's other units are counted: two monsters
        // and one NPC, sorted by type name.
        Assert.Equal(new[] { "ComAIMonster", "ComAIMonster", "ComAINPC" }, BattleClientBase.GetAllUnits().Values.OfType<ComAIUnit>().Where(u => u != actor).Select(u => u.GetType().Name).OrderBy(n => n));

        // The walk goes from (20, 12) to (26, 12), and sixty frames later the server's role record
        // holds the same position.
        run.BattleClient.StartSeek(26, 12, 0, null);
        EngineLoop.Run(60);
        RoleRecord ann = XmdsNetManage.Instance.NetClient.GameSocket.Session.Role;
        Assert.Equal((26f, 12f), (ann.x.Value, ann.y.Value));
        Assert.Equal(new Vector3(26, 0, 88), actor.GameObject.transform.position);

        run.BattleClient.StartSeek(50, 50, 0, null); // the town's portal
        // The walk to (50, 50) and the scene change need many more frames. Afterwards the client's
        // scene and the server's areaId both read 10002, and the new BattleRun again uses the net
        // client.
        EngineLoop.Run(320);
        Assert.Equal((10002, 10002), (GameSceneMgr.Instance.BattleRun.SceneID, ann.areaId));
        Assert.IsType<BattleClientNet>(GameSceneMgr.Instance.BattleRun.BattleClient);
    }

    [Fact]
    public void TheNetBattlesSkillBarHoldsTheRolesKeysAndItsTeamPanelTheMembers()
    {
        EnterAsAnn(GameLua);
        // The member is added to the server's account data before any input is played, so the team
        // reaches the client and fills the first team slot, cvs_hero0.
        GameServer.Instance.Data.accounts["alice"].roles[0].team.Add(new pomelo.area.TeamMember { id = "bob_1", name = "Bob", pro = 2, level = 9, status = 1 });
        int s = Time.frameCount + 60; // the actor is in by then; walk towards the wolves, then J
        string file = System.IO.Path.GetTempFileName();
        // Each line reads "frame key down|up key". S is held from s to s+80 and D from s to s+40,
        // then J is tapped for one frame at s+90.
        System.IO.File.WriteAllLines(file, new[] { $"{s} key down S", $"{s} key down D", $"{s + 40} key up D", $"{s + 80} key up S", $"{s + 90} key down J", $"{s + 91} key up J" });
        // 60 + 110 frames reach past the last event, which falls 60 + 91 frames from now.
        DeviceInputTests.Run(new InputFile(file), 60 + 110);

        Assert.Equal(100, HudManagerU.Instance.SkillBar.GetSkillID(0)); // Ann's key from the server
        Assert.Contains(BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>(), w => w.ZUnit.HP == 250);
        // The J press hit a monster: one monster is at 250 HP, and a -50 damage label was spawned.
        Assert.Contains(Object.FindObjectsOfType<BattleNumber>(), n => n.label.text == "-50");
        var team = HudManagerU.Instance.TeamQuest.Root;
        var bob = team.FindChildByEditName<CommonUnity3D.UGUIEditor.UI.HZCanvas>("cvs_hero0", true);
        Assert.True(bob.Visible);
        Assert.Equal("Bob", bob.FindChildByEditName<CommonUnity3D.UGUIEditor.UI.HZGauge>("gg_blood", true).Text);
    }

    [Fact]
    public void AWaitingRequestShowsTheWaitingScreenUntilItsAnswerAndTimesOutAfterWaitTime()
    {
        LoginTests.ResetSingletons();
        Boot.RunLua(LoginTests.Hooks);
        XmdsNetManage.Instance.InitNetWork();
        pomelo.request.PlayerHandler player = XmdsNetManage.Instance.NetClient.GameSocket.playerHandler;
        int timeouts = 0;
        // While NetPause is set, neither request is answered, so both stay pending with the
        // waiting screen up.
        XmdsNetManage.Instance.NetPause = true;
        player.handleMessageRequest("m1", 1, 1, null, new XmdsNetManage.PackExtData(true, false, () => timeouts++));
        player.handleMessageRequest("m2", 1, 1, null, new XmdsNetManage.PackExtData(true, false, () => timeouts += 10));
        // After WAIT_TIME - 1 steps the screen is still up; two more steps pass WAIT_TIME, and
        // each request's own timeout callback fires once, giving 1 + 10 = 11.
        EngineLoop.Run(XmdsNetManage.WAIT_TIME - 1, 1f);
        Assert.True(GameAlertManager.Instance.IsWaiting);
        EngineLoop.Run(2, 1f);
        Assert.False(GameAlertManager.Instance.IsWaiting);
        Assert.Equal(11, timeouts);

        XmdsNetManage.Instance.NetPause = false;
        // Once unpaused, the answer arrives within one frame, so the screen drops and the later
        // timeout never fires; the count stays at 11.
        player.handleMessageRequest("m1", 1, 1, null, new XmdsNetManage.PackExtData(true, false, () => timeouts++));
        Assert.True(GameAlertManager.Instance.IsWaiting);
        EngineLoop.Run(1);
        Assert.False(GameAlertManager.Instance.IsWaiting);
        EngineLoop.Run(XmdsNetManage.WAIT_TIME + 1, 1f);
        Assert.Equal(11, timeouts);
    }
}
