/*
 * Checks that HUD panels follow server pushes and battle events after a town boot. Each test
 * enters the town through BattleTests.EnterTown and binds the data stores to the game socket with
 * InitNetWork. Tests then feed pushes through the socket or PushPlayer, advance frames, and read
 * widgets found by their edit names. One test replays keyboard input from a file, frame by frame,
 * instead of calling the battle client.
 */
using System.Collections.Generic;
using System.Linq;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Replaces DB.Find so that row 7301 of Tasks exists, with a name, a prompt whose %s takes
    /// Quantity, and Quantity 2; every other lookup answers an empty table.
    /// </summary>
    const string QuestRows = @"
        GlobalHooks.DB.Find = function(t, k) if t == 'Tasks' and k == 7301 then return { Kind = 0, Name = 'Wolves at the gate', Prompt = 'Kill %s wolves', Quantity = 2 } end return {} end
    ";

    /// <summary>
    /// Looks a widget up by its edit name under root, cast to T.
    /// </summary>
    static T UI<T>(UIComponent root, string name) where T : UIComponent => root.FindChildByEditName<T>(name, true);

    /// <summary>
    /// Position plus half the size gives the icon's centre, so offsets between icons don't depend
    /// on icon size.
    /// </summary>
    static Vector2 Centre(HZImageBox icon) => icon.Position2D + new Vector2(icon.Bounds2D.width, icon.Bounds2D.height) / 2;

    [Fact]
    public void BattleHudFollowsTheDataPushesAndTheBattle()
    {
        BattleTests.EnterTown(QuestRows);
        HudManagerU hud = HudManagerU.Instance;
        GameSceneMgr.Instance.InitNetWork(); // the data stores hear the game socket from here on, as after login
        var socket = XmdsNetManage.Instance.NetClient.GameSocket;
        // HP 250 of 1000 and MP 50 of 200 both come out as 25.00%.
        PushPlayer(("level", "13"), ("MaxHP", "1000"), ("hp", "250"), ("MaxMP", "200"), ("mp", "50"));
        socket.Push(pomelo.area.TeamUpdatePush.ROUTE, new pomelo.area.TeamUpdatePush { s2c_teamId = "team_ann", s2c_members = new List<pomelo.area.TeamMember> {
            new() { id = "ann", name = "Ann", pro = 1, level = 12, isLeader = 1, status = 1 },
            new() { id = "bob", name = "Bob", pro = 2, level = 9, status = 3 } } });
        socket.Push(pomelo.task.TaskUpdatePush.ROUTE, new pomelo.task.TaskUpdatePush { s2c_tasks = new List<pomelo.task.Task> { new() { templateId = 7301, state = 0 } } });
        EngineLoop.Run(2);

        var hero = hud.HeroInfo.Root;
        Assert.Equal("13", UI<HZLabel>(hero, "lb_CLv").Text);
        Assert.Equal("25.00%", UI<HZGauge>(hero, "gg_herohp").Text);
        // The gauge's Value holds the raw HP, 250, while Text shows the percentage.
        Assert.Equal(250f, UI<HZGauge>(hero, "gg_herohp").Value);
        Assert.Equal("25.00%", UI<HZGauge>(hero, "gg_heromp").Text);
        PushPlayer(("mapId", "10002"));
        Assert.Equal(10002, DataMgr.Instance.UserData.MapID);

        var team = hud.TeamQuest.Root;
        // Rows follow the members' order, each name shown on its blood gauge: row 0 Ann, row 1
        // Bob; row 2 has no member and is hidden, and Bob's row, with status 3, shows the offline
        // icon.
        Assert.Equal(new[] { "Ann", "Bob" }, new[] { 0, 1 }.Select(i => UI<HZGauge>(UI<HZCanvas>(team, "cvs_hero" + i), "gg_blood").Text));
        Assert.False(UI<HZCanvas>(team, "cvs_hero2").Visible);
        Assert.True(UI<HZImageBox>(UI<HZCanvas>(team, "cvs_hero1"), "ib_offline").Visible);
        // A push listing Ann alone hides Bob's row: rows with no member in the latest list go
        // invisible.
        socket.Push(pomelo.area.TeamUpdatePush.ROUTE, new pomelo.area.TeamUpdatePush { s2c_teamId = "team_ann", s2c_members = new List<pomelo.area.TeamMember> {
            new() { id = "ann", name = "Ann", pro = 1, level = 12, isLeader = 1, status = 1 } } });
        EngineLoop.Run(1);
        Assert.False(UI<HZCanvas>(team, "cvs_hero1").Visible);

        Assert.True(hud.U25.URoot.Visible);
        Assert.Equal("Wolves at the gate", UI<HZLabel>(hud.U25.URoot, "lb_name").Text);
        Assert.StartsWith("Kill 2 wolves", UI<HZTextBox>(hud.U25.URoot, "tb_words").XmlText);
        var effect = UI<HZImageBox>(hud.U25.URoot, "ib_effect");
        foreach (var (state, progress) in new[] { (0, 1), (1, 2) })   // on its way: no highlight; done: it plays
            socket.Push(pomelo.task.TaskUpdatePush.ROUTE, new pomelo.task.TaskUpdatePush { s2c_tasks = new List<pomelo.task.Task> { new() { templateId = 7301, state = state, progress = progress } } });
        EngineLoop.Run(2);
        Assert.True(effect.Visible && effect.Layout.SpriteController.IsPlaying);

        // The icon map is private, keyed by object id, so it is read by reflection.
        var icons = (Dictionary<uint, HZImageBox>)typeof(UGUI_SmallMapHud).GetField("mUnitPointList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(hud.SmallMap);
        ComAIActor actor = BattleClientBase.GetActor();
        var wolves = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().ToList();
        Vector2 me = Centre(icons[actor.ZUnit.ObjectID]);
        Vector2 w1 = Centre(icons[wolves[0].ZUnit.ObjectID]) - me, w2 = Centre(icons[wolves[1].ZUnit.ObjectID]) - me;
        // k is the map's scale per zone unit, taken from the first wolf's x offset of 20; both
        // wolves' icon offsets must be k times their zone offsets from the actor.
        float k = w1.x / 20f;
        Assert.True(k > 0);
        Assert.Equal(new Vector2(20, 20) * k, w1);
        Assert.Equal(new Vector2(24, 18) * k, w2);
        GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(20, 10, 0, null);
        EngineLoop.Run(60);
        // After the seek to (20,10) the actor's icon has moved (10,0)·k from where it started.
        Assert.Equal(new Vector2(10, 0) * k, Centre(icons[actor.ZUnit.ObjectID]) - me);

        var client = GameSceneMgr.Instance.BattleRun.BattleClient;
        client.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(actor.ZUnit.ObjectID, 100, false, wolves[0].ZUnit.ObjectID, null));
        EngineLoop.Run(3);
        // The first hit shows one number, hidden again 40 frames later.
        BattleNumber first = Object.FindObjectsOfType<BattleNumber>().Single();
        EngineLoop.Run(40);
        Assert.False(first.gameObject.activeSelf);
        client.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(actor.ZUnit.ObjectID, 100, false, wolves[1].ZUnit.ObjectID, null));
        EngineLoop.Run(3);
        // A hit on the other wolf reuses that hidden number object rather than making a new one.
        Assert.Same(first, Object.FindObjectsOfType<BattleNumber>().Single());
        Assert.True(first.gameObject.activeSelf);
        // This hit comes while the reused number still shows, so a second one is made.
        client.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(actor.ZUnit.ObjectID, 100, false, wolves[0].ZUnit.ObjectID, null));
        EngineLoop.Run(3);
        Assert.Equal(2, Object.FindObjectsOfType<BattleNumber>().Count(n => n.gameObject.activeSelf));   // the shown one is not taken again

        // RemoveUnit drops the unit's icon from the map's dictionary.
        hud.SmallMap.RemoveUnit(actor.ZUnit.ObjectID);
        Assert.False(icons.ContainsKey(actor.ZUnit.ObjectID));
    }

    [Fact]
    public void TargetAndHeroPanelsFollowTheBattleAndClampPushedValues()
    {
        BattleTests.EnterTown();
        GameSceneMgr.Instance.InitNetWork();
        // Full HP of 1000 gives the damage below a clean percentage.
        PushPlayer(("MaxHP", "1000"), ("hp", "1000"));
        HudManagerU hud = HudManagerU.Instance;
        BattleClientBase client = GameSceneMgr.Instance.BattleRun.BattleClient;
        ComAIActor actor = BattleClientBase.GetActor();
        ComAIMonster wolf = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().First();
        client.StartSeek(26, 36, 0, null); // the wolf then stands ahead on the right, out of the rocker's half
        EngineLoop.Run(200);
        // Clicking the wolf's screen point selects it as the actor's target; press and release are
        // one frame apart.
        Input.mousePosition = Camera.main.WorldToScreenPoint(wolf.GameObject.transform.position);
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(2);
        Assert.Equal(wolf.ZUnit.ObjectID, actor.Target.TargetId);
        HZCanvas target = UI<HZCanvas>(hud.HeroInfo.Root, "cvs_target");
        Assert.True(target.Visible);
        // The target frame shows the wolf's name, level and full HP.
        Assert.Equal(("wolf1", "3", "100.00%"), (UI<HZLabel>(target, "lb_targetname").Text, UI<HZLabel>(target, "lb_targetCLv").Text, UI<HZGauge>(target, "gg_targethp").Text));

        // Both cast at each other in the same frames: the wolf drops to 250 of 300, 83.33%, and
        // the actor to 950 of 1000.
        client.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(actor.ZUnit.ObjectID, 100, false, wolf.ZUnit.ObjectID, null));
        client.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(wolf.ZUnit.ObjectID, 100, false, actor.ZUnit.ObjectID, null));
        EngineLoop.Run(2);
        HZGauge heroHp = UI<HZGauge>(hud.HeroInfo.Root, "gg_herohp");
        Assert.Equal("83.33%", UI<HZGauge>(target, "gg_targethp").Text);
        Assert.Equal("95.00%", heroHp.Text);
        // The battle's HP also reaches the player data as the HP attribute.
        Assert.Equal(950, DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.HP));

        // Pushed HP above MaxHP is clamped to 1000 and below zero to 0, in both the text and the
        // gauge value.
        PushPlayer(("hp", "1500"));
        Assert.Equal(("100.00%", 1000f), (heroHp.Text, heroHp.Value));
        PushPlayer(("hp", "-20"));
        Assert.Equal(("0.00%", 0f), (heroHp.Text, heroHp.Value));
    }

    [Fact]
    public void ADeadTargetLeavesTheTargetFrameAndHitBuffsShowInTheirRowsUntilTheyEnd()
    {
        const int s = Boot.BootFrames + 200; // the first frame after entering the town
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "input-" + System.Guid.NewGuid().ToString("N") + ".txt");
        // Each line is a frame number, key, down or up, and a key name: S and D held from s, D
        // released at s+85 and S at s+110, Tab tapped at s+112, and J tapped for one frame at each
        // listed offset.
        System.IO.File.WriteAllLines(file, new[] { $"{s} key down S", $"{s} key down D", $"{s + 85} key up D", $"{s + 110} key up S", $"{s + 112} key down Tab", $"{s + 113} key up Tab" }
            .Concat(new[] { 120, 220, 240, 260, 280, 300, 330 }.SelectMany(f => new[] { $"{s + f} key down J", $"{s + f + 1} key up J" })));
        Boot.ForgetInstances(typeof(MenuMgrU)); // no menu left open by an earlier run: keys reach the battle
        BattleTests.EnterTown();
        var input = new InputFile(file);
        // Feeds each frame's lines before ticking, so each press lands on its listed frame.
        void Run(int frames) { for (int i = 0; i < frames; i++) { input.Feed(); EngineLoop.Tick(); } }
        HudManagerU hud = HudManagerU.Instance;
        HZCanvas target = UI<HZCanvas>(hud.HeroInfo.Root, "cvs_target");
        ComAIActor actor = BattleClientBase.GetActor();
        var wolves = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().ToList();
        string[] Icons(HZCanvas row) => row.AllChildren.Select(c => c.Name).ToArray();

        Run(124); // Tab takes wolf1, J hits it with the skill's buff
        Assert.Equal((wolves[0].ZUnit.ObjectID, 250, true), (actor.Target.TargetId, wolves[0].ZUnit.HP, target.Visible));
        Assert.Equal(new[] { "ib_buff300" }, Icons(hud.BuffUIMgr.TargetRow));
        Run(90); // the buff's 3 s are over
        Assert.Empty(Icons(hud.BuffUIMgr.TargetRow));
        Run(100); // five more hits: wolf1 dies
        // The J taps at s+220 to s+300, 50 each, take wolf1 from 250 to 0.
        Assert.True(wolves[0].IsDead);
        // A dead target clears to id 0 and its frame hides.
        Assert.Equal((0u, false), (actor.Target.TargetId, target.Visible));
        Run(20); // J goes to the nearest enemy in range, now the target
        Assert.Equal((wolves[1].ZUnit.ObjectID, 250), (actor.Target.TargetId, wolves[1].ZUnit.HP));

        // The wolf casts the same skill at the actor, and its buff shows in the actor's own row.
        GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(wolves[1].ZUnit.ObjectID, 100, false, actor.ZUnit.ObjectID, null));
        Run(2);
        Assert.Equal(new[] { "ib_buff300" }, Icons(hud.BuffUIMgr.SelfRow));
    }

    /// <summary>
    /// Sends every pair as a long-typed property in one PlayerDynamicPush on the game socket, then
    /// runs one frame so the HUD has taken it before the caller asserts.
    /// </summary>
    static void PushPlayer(params (string key, string value)[] values)
    {
        var push = new pomelo.player.PlayerDynamicPush();
        foreach (var (key, value) in values)
            push.s2c_data.Add(new pomelo.PropertyStruct { key = key, type = (int)pomelo.PropertyStruct.PropType.LongType, value = value });
        XmdsNetManage.Instance.NetClient.GameSocket.Push(pomelo.player.PlayerDynamicPush.ROUTE, push);
        EngineLoop.Run(1);
    }
}
