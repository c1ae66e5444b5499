/*
 * Drives the battle through timed input files and Lua calls, then checks what the game did. Run
 * and ClickAt read an InputFile and call Feed before each EngineLoop.Tick, so each frame sees the
 * events stamped with its frame number. The keyboard test walks, targets with Tab, attacks with J
 * and pinches with two touches. The script test seeks and presses the skill bar's attack button.
 * The mouse test goes through the login menus and picks a herb, and PointerInputTests resets the
 * shared singletons after each test through Dispose.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceInputTests
{
    /// <summary>Runs frames as the start does with an input file: its events go to Input before each frame.</summary>
    internal static void Run(InputFile input, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            input.Feed();
            EngineLoop.Tick();
        }
    }

    [Fact]
    public void AnInputFileWalksTargetsAndAttacksUntilTheWolfDiesAndLeaves()
    {
        const int s = Boot.BootFrames + 200; // the first frame after entering the town
        // A fresh name per run keeps repeated or parallel runs from reading each other's events.
        string file = Path.Combine(Path.GetTempPath(), "input-" + Guid.NewGuid().ToString("N") + ".txt");
        // The schedule holds S from s to s+110 and D to s+60, and taps Tab at s+112. It taps J six
        // times 20 frames apart from s+120, the last down at s+220 and up at s+221. Then two
        // touches go down at x 700 and 900, and the second moves to 1000, widening their gap from
        // 200 to 300 px.
        File.WriteAllLines(file, new[] { $"{s} key down S", $"{s} key down D", $"{s + 60} key up D", $"{s + 110} key up S", $"{s + 112} key down Tab", $"{s + 113} key up Tab" }
            .Concat(Enumerable.Range(0, 6).SelectMany(i => new[] { $"{s + 120 + 20 * i} key down J", $"{s + 121 + 20 * i} key up J" }))
            .Concat(new[] { $"{s + 250} touch down 0 700 300", $"{s + 250} touch down 1 900 300", $"{s + 252} touch move 1 1000 300", $"{s + 254} touch up 0 700 300", $"{s + 254} touch up 1 1000 300" }));
        Boot.ForgetInstances(typeof(MenuMgrU)); // no menu left open by an earlier run: keys reach the battle
        // The chunk registers a pinch handler that stores each delta in the Lua global UIPinch,
        // which the last assert reads back.
        Client client = BattleTests.EnterTown("XmdsUISystem.Instance:AddUIPinchHandler(1, function(p1, p2, delta) UIPinch = delta end)");
        var input = new InputFile(file);
        ComAIActor actor = BattleClientBase.GetActor();
        ComAIMonster wolf = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().First();

        // 114 frames cover s through s+113, which ends just after the Tab release and before the
        // first J.
        Run(input, 114);
        Assert.True(actor.ZUnit.X > 20 && actor.ZUnit.Y > 20, actor.ZUnit.X + "," + actor.ZUnit.Y);
        Assert.Equal(wolf.ZUnit.ObjectID, actor.Target.TargetId);
        // Ten more frames take in the first J at s+120; the wolf's 250 after a -50 hit implies it
        // started at 300.
        Run(input, 10);
        Assert.Equal(250, wolf.ZUnit.HP);
        Assert.Equal("-50", UnityEngine.Object.FindObjectsOfType<BattleNumber>().Single().label.text);
        Run(input, 110);
        Assert.True(wolf.IsDead);
        Assert.NotNull(wolf.GameObject); // the body stays for the unit's dead time
        // These frames also play the touches from s+250 to s+254, which the zoom and pinch checks
        // read.
        Run(input, 60);
        Assert.True(wolf.GameObject == null);
        Assert.True(GameSceneMgr.Instance.SceneCameraNode.ZoomAmount > 0);
        // 100 is the 300 - 200 px growth of the gap between the two touches.
        Assert.Equal(100.0, client.Global("UIPinch"));
    }

    [Fact]
    public void ScriptsReachTheBattleClientAndPressTheSkillBarsAttackButton()
    {
        Client client = BattleTests.EnterTown(@"
            function Press(name)
              local btn = HudManagerU.Instance:GetHudUI('SkillBarHud'):FindChildByEditName(name, true)
              btn.event_PointerDown(btn, nil)
              btn.event_PointerUp(btn, nil)
            end");
        client.LuaMgr.DoString("GameSceneMgr.Instance.BattleRun.BattleClient:StartSeek(24, 26, 0, nil, false, true)");
        EngineLoop.Run(120);
        Assert.InRange(Vector2.Distance(new Vector2(24, 26), new Vector2(BattleClientBase.GetActor().ZUnit.X, BattleClientBase.GetActor().ZUnit.Y)), 0, 0.5f);
        client.LuaMgr.DoString("Press('btn_skill0')");
        EngineLoop.Run(3);
        Assert.Contains(BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>(), w => w.ZUnit.HP == 250);
    }
}

public class PointerInputTests : System.IDisposable
{
    public void Dispose() => LoginTests.ResetSingletons();

    /// <summary>
    /// Clicks the mouse at a screen point through an input file, as the start feeds it, then runs frames a few ms
    /// apart (sign-in pages answer over HTTP) until done holds.
    /// </summary>
    internal static void ClickAt(float x, float y, Func<bool> done)
    {
        string file = Path.Combine(Boot.Persistent, "click.txt");
        File.WriteAllLines(file, new[] { $"{Time.frameCount} mouse down {x} {y}", $"{Time.frameCount + 1} mouse up {x} {y}" });
        var input = new InputFile(file);
        // At least two frames always run, so both the down and the up are fed before done is
        // asked. 2000 frames cap the wait.
        for (int i = 0; i < 2000 && (i < 2 || !done()); i++)
        {
            input.Feed();
            EngineLoop.Tick();
            System.Threading.Thread.Sleep(i < 2 ? 0 : 2);
        }
        Assert.True(done(), $"the click at {x} {y} did nothing");
    }

    [Fact]
    public void MouseClicksFromTheInputFileSignInAndPickTheHerbWithoutWalkingTheActor()
    {
        LoginTests.OpenLoginScene("");
        LoginTests.Type("ti_account", "alice");
        ClickAt(640, 276, () => MenuMgrU.Instance.GetTopMenu() is EnterGameMenu); // btn_login
        ClickAt(640, 110, () => MenuMgrU.Instance.GetTopMenu() is SelectRoleMenu); // btn_entergame
        ClickAt(190, 550, () => ((SelectRoleMenu)MenuMgrU.Instance.GetTopMenu()).Players.Count > 0); // btn_role1
        ClickAt(1140, 70, () => XmdsNetManage.Instance.IsGameSocketConected()); // btn_entergame: the role is bound

        BattleTests.EnterTown();
        GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(15, 15, 0, null);
        EngineLoop.Run(40);
        // The pick button hides once the herb is taken. The later checks show that the click on
        // the HUD did not move the actor from its seek target.
        ClickAt(1060, 390, () => !HudManagerU.Instance.Interactive.PickButton.Visible); // btn_pick
        EngineLoop.Run(30);
        Assert.DoesNotContain(BattleClientBase.GetAllUnits().Values, u => u is ComAIItem);
        ComAIActor actor = BattleClientBase.GetActor();
        Assert.Equal(new Vector2(15, 15), new Vector2(actor.ZUnit.X, actor.ZUnit.Y));
    }
}
