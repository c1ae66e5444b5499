/*
 * Drives the town scene as a local battle, from a fresh boot per test, and checks what the battle,
 * camera and HUD do. EnterTown clears the static state an earlier test leaves behind, then boots
 * through Boot.RunLua with stub GlobalHooks plus optional Lua that runs before the battle system
 * starts. Each test acts through the battle client, fired events, Lua or simulated mouse input. It
 * then advances a counted number of frames with EngineLoop.Run and asserts on positions, units and
 * HUD state. Tests that subscribe to events or set the static hide type undo that in finally
 * blocks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Stub hooks: auto makes a table whose missing keys become cached functions returning an empty
    /// table, so any hook the game calls but this chunk doesn't define yields {} instead of
    /// failing. GetGlobalConfig answers 30 for every key, and Init and InitNetWork do nothing.
    /// </summary>
    const string Hooks = @"
        local function auto(t) return setmetatable(t, { __index = function(tt, k) local f = function() return {} end; rawset(tt, k, f); return f end }) end
        GlobalHooks = auto({ Init = function() end, InitNetWork = function() end,
          DB = auto({ GetGlobalConfig = function(k) return 30 end, GetFullTable = function() return {} end, Find = function() return {} end }),
          Drama = auto({ Start = function() end }) })
    ";

    /// <summary>
    /// Boots and enters the town as a local battle. The net manager, HUD, player data and the battle's
    /// units are static: they start afresh as after a re-login.
    /// </summary>
    public static Client EnterTown(string lua = "", int frames = 200)
    {
        // With mInstance cleared, the next access builds a new net manager and HUD instead of
        // reusing ones bound to objects of the previous boot.
        Boot.ForgetInstances(typeof(XmdsNetManage), typeof(HudManagerU));
        // Empties the player data so values pushed by an earlier test are not seen here.
        DataMgr.Instance.Clear(true);
        BattleNumberManagerU.ClearCache();
        // The caller's Lua is placed after the hooks and before InitBattleSystem, so state it sets
        // is in place as the town's units enter; the 200 default frames give the scene time to
        // load.
        AssetBundleLoader.CleanCache();
        BattleClientBase.GetAllUnits().Clear(); // the units of a battle an earlier test left running
        return Boot.RunLua(Hooks + lua + @"
            GameGlobal.Instance:InitBattleSystem(false)
            GameSceneMgr.Instance:ChangeSceneById(10001, 0, false)
        ", frames);
    }

    [Fact]
    public void EnteringTheTownRunsALocalBattleWithMovesSpellsPicksAndTouches()
    {
        EnterTown();
        BattleRun run = GameSceneMgr.Instance.BattleRun;
        BattleCamera cam = GameSceneMgr.Instance.SceneCameraNode;
        // The town load must have finished within EnterTown's frames, and the battle runs
        // in-process on BattleClientLocal.
        Assert.Equal(BattleRun.InitFinish, run.InitProcess);
        Assert.IsType<BattleClientLocal>(run.BattleClient);
        var units = BattleClientBase.GetAllUnits().Values.ToList();
        // Sorting the type names keeps the check independent of the unit dictionary's order: two
        // monsters and one NPC, plus the one item checked below.
        Assert.Equal(new[] { "ComAIMonster", "ComAIMonster", "ComAINPC" }, units.OfType<ComAIUnit>().Select(u => u.GetType().Name).OrderBy(n => n));
        Assert.All(units.OfType<ComAIUnit>(), u => Assert.True(u.GameObject.activeInHierarchy));
        Assert.Equal("Herb", units.OfType<ComAIItem>().Single().ZItem.Info.Name);
        // Spawn points that later steps move relative to: the first wolf at (30,0,70), the actor
        // at (10,0,90).
        Assert.Equal(new Vector3(30, 0, 70), units.OfType<ComAIMonster>().First().GameObject.transform.position);
        ComAIActor actor = BattleClientBase.GetActor();
        Assert.Equal(new Vector3(10, 0, 90), actor.GameObject.transform.position);

        // StartSeek takes zone coordinates: (20,10) moves the actor 10 along x and leaves it at z
        // 90, as the end position shows.
        run.BattleClient.StartSeek(20, 10, 0, null);
        EngineLoop.Run(5);
        // Sampled after 5 frames; an x strictly between start and goal shows the move is gradual
        // rather than a jump.
        float midway = actor.GameObject.transform.position.x;
        EngineLoop.Run(55);
        Assert.InRange(midway, 10.5f, 19.5f);
        Assert.Equal(new Vector3(20, 0, 90), actor.GameObject.transform.position);
        Assert.InRange(cam.transform.position.x, 19.5f, 20.5f);

        uint wolf = units.OfType<ComAIMonster>().First().ZUnit.ObjectID;
        // The actor casts skill 100 at the first wolf; within 3 frames there must be a spell unit,
        // a hit effect and exactly one damage number reading -50.
        run.BattleClient.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(actor.ZUnit.ObjectID, 100, false, wolf, null));
        EngineLoop.Run(3);
        Assert.Contains(BattleClientBase.GetAllUnits().Values, u => u is ComAISpell);
        Assert.Contains(Object.FindObjectsOfType<UnitEffectMono>(), e => e.name.Contains("hit"));
        BattleNumber number = Object.FindObjectsOfType<BattleNumber>().Single();
        Assert.Equal("-50", number.label.text);

        // (15,15) brings the actor near the herb; the pick button shows, and clicking it removes
        // the item unit.
        run.BattleClient.StartSeek(15, 15, 0, null);
        EngineLoop.Run(40);
        Assert.True(HudManagerU.Instance.Interactive.PickButton.Visible); // the HUD's pick button shows near the herb
        LoginTests.Click(HudManagerU.Instance.Interactive.PickButton);
        EngineLoop.Run(5);
        Assert.DoesNotContain(BattleClientBase.GetAllUnits().Values, u => u is ComAIItem);

        // A screen click: the mouse sits over cell (17,10)'s world point, is held for one frame
        // and released, and within 40 frames the actor stands there in zone coordinates, to within
        // 0.1.
        Input.mousePosition = Camera.main.WorldToScreenPoint(ComAICell.GetU3DPosByUnitCell(17, 10));
        Input.SetMouseButton(0, true);
        EngineLoop.Run(1);
        Input.SetMouseButton(0, false);
        EngineLoop.Run(40);
        Assert.Equal(17f, actor.ZUnit.X, 0.1f);
        Assert.Equal(10f, actor.ZUnit.Y, 0.1f);
    }

    [Fact]
    public void ActorReportsAnEmptyPotionBagEveryTwoSecondsWhileBelowTheSettingAndAllowed()
    {
        EnterTown();
        int empty = 0;
        // The handler is kept in a local so the same delegate can be unsubscribed in finally;
        // otherwise it would go on counting in later tests.
        EventManager.EventHandler onEmpty = _ => empty++;
        EventManager.Subscribe("Event.EatEmptyHp", onEmpty);
        try
        {
            AutoSettingData setting = DataMgr.Instance.AutoSettingData;
            // A threshold of 96 percent, a potion code and SceneUseAgent 1 make the actor eligible
            // to report.
            setting.hpPercent = 96;
            setting.hpItemCode = "hp_potion";
            DataMgr.Instance.UserData.SceneUseAgent = 1;
            // 70 frames at full HP, longer than one report period, with no report.
            EngineLoop.Run(70);
            Assert.Equal(0, empty); // full HP
            ComAIActor actor = BattleClientBase.GetActor();
            uint wolf = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().First().ZUnit.ObjectID;
            // The wolf casts skill 100 at the actor, taking HP from 1000 to 950, under the 96
            // setting.
            GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(new CommonAI.Zone.UnitLaunchSkillAction(wolf, 100, false, actor.ZUnit.ObjectID, null));
            EngineLoop.Run(2);
            Assert.Equal(950, actor.ZUnit.HP); // 95 %
            for (int i = 0; i < 62 && empty == 0; i++) EngineLoop.Run(1); // the next check, at most 2 s on
            // The loop above stops on the frame of the first report, so the spacing below is
            // measured from it.
            Assert.Equal(1, empty);
            // No second report 59 frames after the first, then one within 3 more frames: the
            // period falls in that window.
            EngineLoop.Run(59);
            Assert.Equal(1, empty);
            EngineLoop.Run(3);
            Assert.Equal(2, empty);
            // With SceneUseAgent at 0 the reports stop, though HP stays at 950.
            DataMgr.Instance.UserData.SceneUseAgent = 0;
            EngineLoop.Run(130);
            Assert.Equal(2, empty);
        }
        finally { EventManager.Unsubscribe("Event.EatEmptyHp", onEmpty); }
    }

    [Fact]
    public void NextTargetCyclesThroughTheEnemiesInAttackRangeOnly()
    {
        EnterTown();
        ComAIActor actor = BattleClientBase.GetActor();
        // The wolves come in the unit dictionary's order; the picks below expect wolves[0] to be
        // the nearer one after the move.
        uint[] wolves = BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().Select(w => w.ZUnit.ObjectID).ToArray();
        actor.ChangeTarget(0, true);
        Assert.Equal(0u, actor.Target.TargetId); // the wolves stand 28 away, beyond the 12 of attack range
        // (26,36) brings both wolves within attack range.
        GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(26, 36, 0, null);
        EngineLoop.Run(200);
        var picked = new System.Collections.Generic.List<uint>();
        // Each call with 0 and true steps to the next enemy in range and wraps after the last.
        for (int i = 0; i < 3; i++)
        {
            actor.ChangeTarget(0, true);
            picked.Add(actor.Target.TargetId);
        }
        Assert.Equal(new[] { wolves[0], wolves[1], wolves[0] }, picked); // nearest first, then the other
        // Naming the actor's own id leaves the current target in place.
        actor.ChangeTarget(actor.ZUnit.ObjectID, false);
        Assert.Equal(wolves[0], actor.Target.TargetId);
    }

    [Fact]
    public void CameraPinchZoomsWithinItsRangeAndTheNpcShotStopsFollowing()
    {
        Client c = EnterTown();
        BattleCamera cam = GameSceneMgr.Instance.SceneCameraNode;
        var progress = new System.Collections.Generic.List<float>();
        // Records the third argument of each zoom callback, read here as zoom progress.
        cam.AddZoomEventListener((s, e, z) => progress.Add(z));
        // zooms is a Lua global read back at the end; adding then removing the listener at once
        // means it counts only the call made on adding.
        c.LuaMgr.DoString(@"zooms = 0
            local function count() zooms = zooms + 1 end
            local cam = GameSceneMgr.Instance.SceneCameraNode
            cam:AddZoomEventListener(count)     -- a new listener hears the zoom at once
            cam:RemoveZoomEventListener(count)");
        // A positive pinch delta raises ZoomAmount frame by frame: 2 after two frames with
        // progress 0.5, then held at 4.
        cam.OnPinchMove(Vector2.zero, Vector2.one, 1);
        EngineLoop.Run(2);
        Assert.Equal(2f, cam.ZoomAmount);
        Assert.Equal(0.5f, progress.Last());
        EngineLoop.Run(5);
        Assert.Equal(4f, cam.ZoomAmount); // clamped at the far end, zooming stops
        // One frame of the opposite delta, then the pinch's end, settles the zoom at 3 within 3
        // frames.
        cam.OnPinchMove(Vector2.zero, Vector2.one, -1);
        EngineLoop.Run(1);
        cam.OnPinchEnd(Vector2.zero, Vector2.one);
        EngineLoop.Run(3);
        Assert.Equal(3f, cam.ZoomAmount);

        // The NPC shot holds the camera on the NPC: no follow, no zoom; recovering gives back the last battle shot.
        Vector3 before = cam.transform.position;
        // The shot holds the camera at world (12,0,86); the pinch and the seek that follow must
        // change neither zoom nor position.
        cam.SwitchToNPCShot(new Vector3(12, 0, 86), false);
        cam.OnPinchMove(Vector2.zero, Vector2.one, 1);
        GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(20, 10, 0, null);
        EngineLoop.Run(60);
        Assert.Equal(3f, cam.ZoomAmount);
        Assert.Equal(new Vector3(12, 0, 86), cam.transform.position);
        // Recovering restores the position saved before the NPC shot within one frame, and
        // following resumes, as the seek to x 25 shows.
        cam.RecoverLastShot(false);
        EngineLoop.Run(1);
        Assert.Equal(before, cam.transform.position);
        GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(25, 10, 0, null);
        EngineLoop.Run(40);
        Assert.InRange(cam.transform.position.x, 24.5f, 25.5f);
        // Lua numbers come back as double, hence 1.0.
        Assert.Equal(1.0, c.Global("zooms"));
    }

    [Fact]
    public void SeekingAPointToFightThereStartsAutoFightWithoutAMonsterList()
    {
        EnterTown();
        // The seek event carries string pairs, a named point and a type; with these the actor ends
        // at the well's position and AutoFight is on, though no monster list was given.
        EventManager.Fire("Event.SeekPoint", new System.Collections.Generic.Dictionary<string, string> { { "point", "well" }, { "type", "3" } });
        EngineLoop.Run(120);
        Assert.InRange(Vector3.Distance(new Vector3(20, 0, 80), BattleClientBase.GetActor().GameObject.transform.position), 0, 0.5f);   // at the well
        Assert.True(DataMgr.Instance.UserData.AutoFight);
    }

    [Fact]
    public void ABossDamageRankCarriesEachPlayersGuildNameBesideItsId()
    {
        EnterTown();
        BossDamageInfoInMonster rank = null;
        // The handler takes the rank from the event's second data item, a dictionary keyed
        // RankList.
        EventManager.EventHandler onRank = res => rank = (BossDamageInfoInMonster)((System.Collections.Generic.Dictionary<string, object>)res.data[1])["RankList"];
        EventManager.Subscribe("Event.BossInfo.RankList", onRank);
        try
        {
            // The message names the actor's ObjectID and one damage entry whose player info
            // carries the guild id and name to be copied.
            var msg = new XmdsCommon.Message.MonsterSufferDamageInfoB2C { ObjectID = BattleClientBase.GetActor().ZUnit.ObjectID, PlayerDamage = 120, PlayerRank = 1 };
            msg.InfoList.Add(new XmdsCommon.Message.MonsterSufferDamageInfoB2C.PlayerDamageInfo { Damage = 120, PlayerUUID = "r1" });
            msg.InfoList[0].PlayerInfo.GuildID = "g7";
            msg.InfoList[0].PlayerInfo.GuildName = "Wolfbane";
            // The message goes straight to the zone layer and no frame is run, so the rank event
            // must fire during ProcessEvent.
            GameSceneMgr.Instance.BattleRun.BattleClient.GetZoneLayer().ProcessEvent(msg);
            Assert.Equal(("g7", "Wolfbane", 120), (rank.InfoList[0].GuildID, rank.InfoList[0].GuildName, rank.InfoList[0].Damage));
        }
        finally { EventManager.Unsubscribe("Event.BossInfo.RankList", onRank); }
    }

    [Fact]
    public void UnitsHiddenAsTheyEnterShowWhenTheirHideTypeIsCutAndOnlyItIs()
    {
        // Hide types are bit flags combined with |.
        int monster = (int)BattleClientBase.UnitHideType.Monster, npc = (int)BattleClientBase.UnitHideType.Npc;
        try
        {
            // The Lua runs before the battle starts, so the wolves are hidden as they enter and
            // are absent from the unit list.
            EnterTown($"BattleClientBase.SetUnitHideType({monster})");
            Assert.Empty(BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>());
            // Cutting both bits clears the monster bit, which was the only one set, so HideType
            // drops to 0 and both monsters appear within 5 frames.
            BattleClientBase.CutUnitHideType(monster | npc);
            EngineLoop.Run(5);
            Assert.Equal(0, BattleClientBase.HideType);
            Assert.Equal(2, BattleClientBase.GetAllUnits().Values.OfType<ComAIMonster>().Count());
        }
        finally
        {
            // The hide type is static; resetting it keeps later tests' units visible.
            BattleClientBase.SetUnitHideType(0);
        }
    }

    [Fact]
    public void WalkingOntoThePortalEntersTheSceneItsDataNames()
    {
        Client client = EnterTown();
        // The seek goes through Lua with two extra arguments; 320 frames cover the walk to (50,50)
        // and the load of the next scene.
        client.LuaMgr.DoString("GameSceneMgr.Instance.BattleRun.BattleClient:StartSeek(50, 50, 0, nil, false, true)");
        EngineLoop.Run(320);
        Assert.Equal(10002, GameSceneMgr.Instance.BattleRun.SceneID);
        // In the new scene 10002 the actor stands at zone (20,20).
        Assert.Equal(new Vector2(20, 20), new Vector2(BattleClientBase.GetActor().ZUnit.X, BattleClientBase.GetActor().ZUnit.Y));
    }
}
