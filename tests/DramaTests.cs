using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using Xunit;

public class DramaTests
{
    // The world's script: it records each message and forgets a spell once it is removed.
    const string World = @"
        msgs = {}
        world = SingleWorld.New(function(name, cell, parms)
            msgs[#msgs + 1] = name
            if name == SingleWorld.SPELL_REMOVED then spell = nil end
        end)
    ";

    const string Scene = @"
        local function auto(t) return setmetatable(t, { __index = function(tt, k) local f = function() return {} end; rawset(tt, k, f); return f end }) end
        GlobalHooks = auto({ Init = function() end, InitNetWork = function() end,
          DB = auto({ GetGlobalConfig = function(k) return 30 end, GetFullTable = function() return {} end, Find = function() return {} end }),
          Drama = auto({ Start = function() end }) })
        GameGlobal.Instance:InitBattleSystem(false)
        GameSceneMgr.Instance:ChangeSceneById(10001, 0, false)
    " + World;

    class Refuse : IPreConditon
    {
        public bool Check(SingleAction action) => false;
    }

    static T Act<T>(params object[] kv) where T : SingleAction, new()
    {
        T a = new T();
        for (int i = 0; i < kv.Length; i += 2)
            a.Params.SetParam((string)kv[i], kv[i + 1]);
        return a;
    }

    static T G<T>(Client c, string name) => (T)c.Global(name);

    [Fact]
    public void ScriptPlaysADramaOnTwoUnitsWithCaptionAndTalk()
    {
        // A drama plays in a local scene: forget the network a login test of this process made.
        Boot.ForgetInstances(typeof(XmdsNetManage));
        Client c = Boot.RunLua(Scene + @"
            hero = SingleUnit.New(); heroFile = hero:LoadByTemplate(1, nil)
            wolf = SingleUnit.New(); wolf:LoadByTemplate(2001, nil)
            spell = SingleSpell.New()
            play = SingleActionComposite.New(0)
            gate = SingleActionTrigger.New()
            play:AddChild(gate)
            play.LuaCallBack = function(act, ok) done = ok end
            cap = DramaCaptionU.CaptionInfo.New()
            cap.Name = 'Village Chief'
            cap:AddText('Go!', 0.05, false, 0)
            cap.EndCB = function() gate:Trigger() end
            DramaUIManage.Instance:AddCaption(cap)
            talk = DramaUIManage.Instance:AddDramaUI('xml/drama/drama_talk.gui.xml')
            function Update(dt) hero:Update(dt); wolf:Update(dt); if spell then spell:Update(dt) end end
        ", 200);
        SingleUnit hero = G<SingleUnit>(c, "hero"), wolf = G<SingleUnit>(c, "wolf");
        SingleSpell spell = G<SingleSpell>(c, "spell");
        Assert.Equal("/res/unit/10000_avatar/warrior.assetbundles", c.Global("heroFile"));
        Assert.True(hero.IsLoadOk && wolf.IsLoadOk);
        DramaCaptionU caption = DramaUIManage.Instance.Caption.GetComponent<DramaCaptionU>();
        Assert.Equal("Village Chief", caption.NameText.text);
        Assert.Equal("Go!", caption.ContentText.text);
        HZRoot talk = G<HZRoot>(c, "talk");
        Assert.Equal("DramaUILayer", talk.Parent.Name);
        Assert.Equal("Wolves at the gate!", talk.FindChildByEditName<UELabel>("lb_talk").Text);

        // The game's code moves the hero, then builds the steps with their params.
        foreach (SingleCell cell in new SingleCell[] { hero, wolf, spell })
            cell.SetWorld(G<SingleWorld>(c, "world"));
        wolf.Pos = new Vector2(20, 14);
        hero.Pos = new Vector2(10, 14);
        while (!hero.MoveTo(12, 14, 6, Time.deltaTime))
            EngineLoop.Run(1);
        EngineLoop.Run(1);
        Assert.Equal(new Vector3(12, 0, 86), hero.Unit.Vehicle.RootObject.transform.position);
        var play = G<SingleActionComposite>(c, "play");
        var jump = Act<SingleActionJump>("speed", 5f);
        var anim = Act<SingleActionAnimation>("name", "f_skill01", "totalSec", 0.2f);
        var bubble = Act<SingleActionBubbleMessage>("message", "Take this!");
        play.AddChild(jump);
        play.AddChild(anim);
        play.AddChild(bubble);
        hero.AddAction(play);
        var launch = Act<SingleActionLaunchSpell>("spellId", 200, "startX", 12f, "startY", 14f, "direction", 0f, "sender", hero);
        spell.AddAction(launch);
        var attack = XmdsBattleClient.Battle.XmdsBattleManager.Templates.getSkill(100).ActionQueue[0].KeyFrames[0].Attack;
        var damage = Act<SingleActionDamage>("attack", new CleanAttackProp(attack));
        wolf.AddAction(damage);

        EngineLoop.Run(6);
        Assert.Equal(SingleAction.RunState.Executing, jump.State);
        float height = hero.Height;
        Assert.True(height > 0);
        c.LuaMgr.DoString("play:Pause()");
        EngineLoop.Run(10);
        Assert.True(jump.IsPause);
        Assert.Equal(height, hero.Height);
        c.LuaMgr.DoString("play:Play()");
        EngineLoop.Run(60);

        Assert.Equal(true, c.Global("done"));
        Assert.All(new SingleAction[] { jump, anim, bubble, launch, damage }, a => Assert.True(a.Result));
        Assert.Equal(0, hero.Height);
        Assert.Equal("f_skill01", hero.Unit.RUnit.AnimationAction.CurrentName);
        Assert.Contains(Object.FindObjectsOfType<BubbleChatU>(), b => b.Label.text == "Take this!");
        Assert.Equal("Spell.Removed", c.Global("table.concat(msgs, ',')"));
        Assert.Null(c.Global("spell"));
        Assert.Equal(12f, spell.X);
    }

    [Fact]
    public void FailedStepsTakeTheirOwnPath()
    {
        Client c = Boot.RunLua(World + @"
            unit = SingleUnit.New()
            seq = SingleActionComposite.New(0)
            seq.LuaCallBack = function(act, ok) seqOk = ok end
            par = SingleActionComposite.New(1)
            par.LuaCallBack = function(act, ok) parOk = ok end
            function Update(dt) local ok, e = pcall(unit.Update, unit, dt); err = err or e end
        ");
        SingleUnit unit = G<SingleUnit>(c, "unit");
        unit.SetWorld(G<SingleWorld>(c, "world"));
        var seq = G<SingleActionComposite>(c, "seq");
        var refused = Act<SingleActionBubbleMessage>("message", "never");
        refused.AddPreCondition(new Refuse());
        var after = Act<SingleActionJump>("speed", 5f);
        seq.AddChild(Act<SingleActionChangeName>("name", "Chief"));
        seq.AddChild(refused);
        seq.AddChild(after);
        unit.AddAction(seq);
        // A spell launched by a unit fails: only a spell can carry it.
        var par = G<SingleActionComposite>(c, "par");
        var lonely = Act<SingleActionLaunchSpell>("spellId", 200);
        var jump = Act<SingleActionJump>("speed", 3f);
        par.AddChild(lonely);
        par.AddChild(jump);
        unit.AddAction(par);
        EngineLoop.Run(3);

        Assert.Equal(false, c.Global("seqOk"));
        Assert.False(refused.Result);
        Assert.Equal(SingleAction.RunState.None, after.State);
        Assert.Equal("Chief", unit.Unit.RUnit.RootObject.name);
        Assert.Equal(SingleAction.RunState.Completed, lonely.State);
        Assert.Equal(SingleAction.RunState.Executing, jump.State);
        Assert.Null(c.Global("parOk"));
        EngineLoop.Run(30);
        Assert.Equal(false, c.Global("parOk"));
        Assert.True(jump.Result);
        Assert.Equal(0.0, c.Global("#msgs"));
        Assert.Null(c.Global("err"));
    }

    [Fact]
    public void TimeTriggerAndLoopRules()
    {
        Client c = Boot.RunLua(@"
            gate = SingleActionTrigger.New()
            gate:Trigger()
            gate:OnEnter()
            early = gate.State
            gate:OnLoopStart()
            gate:OnEnter()
            waits = gate.State
            timed = SingleAction.New()
            timed.LuaCallBack = function(act, ok) timedOk = ok end
        ");
        Assert.Equal(SingleAction.RunState.Completed, c.Global("early"));
        Assert.Equal(SingleAction.RunState.Executing, c.Global("waits"));
        var timed = G<SingleAction>(c, "timed");
        timed.Params.SetParam("totalSec", 0.5f);
        timed.OnEnter();
        timed.Update(0.3f);
        timed.Pause();
        timed.Update(0.3f);
        timed.Play();
        Assert.Equal(SingleAction.RunState.Executing, timed.State);
        timed.Update(0.2f);
        Assert.Equal(true, c.Global("timedOk"));
        timed.Stop();
        Assert.True(timed.Result);
    }

    [Fact]
    public void SkillKeyFramesPopWhenDueAndActionsFollowInTurn()
    {
        Client c = Boot.RunLua(@"
            GameGlobal.Instance:InitBattleSystem(false)
            hero = SingleUnit.New()
            frames = hero:PlaySkill(100, -1)
            unknown = hero:PlaySkill(9999, -1)
        ");
        Assert.Null(c.Global("unknown"));
        SingleKeyFrame frames = G<SingleKeyFrame>(c, "frames");
        Assert.Equal(500, frames.mTotalMS);
        var second = new SingleKeyFrame.ActionKeyFrame(100);
        second.AddKeyFrame(new CommonAI.Zone.UnitActionData.KeyFrame { FrameMS = 0 });
        frames.AddActionKeyFrame(second);
        // 0.2999 s counts as 299 ms: the frame at 300 ms is not due yet.
        Assert.Empty(frames.PopKeyFrames(0.2999f));
        var due = frames.PopKeyFrames(0.002f);
        Assert.Equal(300, Assert.Single(due).FrameMS);
        Assert.Empty(frames.PopKeyFrames(0.2f));
        // The finished action is dropped on one tick; the next one starts on the following tick.
        Assert.Null(frames.PopKeyFrames(0.1f));
        Assert.Single(frames.PopKeyFrames(0.001f));
    }

    [Fact]
    public void CaptionsShowLetterByLetterOneAfterAnother()
    {
        Client c = Boot.RunLua(@"
            first = DramaCaptionU.CaptionInfo.New()
            first.Name = 'Chief'
            first.WaitSec = 0.5
            first:AddText('Hi', 0.1, false, 0.2)
            first:AddText('Yo', 0, true, 0)
            first.EndCB = function() ended = true end
            second = DramaCaptionU.CaptionInfo.New()
            second.Name = 'Hero'
            second:AddText('Ok', 0, false, 0)
            DramaUIManage.Instance:AddCaption(first)
            DramaUIManage.Instance:AddCaption(second)
        ", 0);
        DramaCaptionU caption = DramaUIManage.Instance.Caption.GetComponent<DramaCaptionU>();
        var first = G<DramaCaptionU.CaptionInfo>(c, "first");
        EngineLoop.Run(3);
        Assert.Equal("H", caption.ContentText.text);
        EngineLoop.Run(3);
        Assert.Equal("Hi", caption.ContentText.text);
        EngineLoop.Run(6);
        Assert.Equal("Hi\nYo", caption.ContentText.text);
        Assert.False(first.IsCompleted);
        EngineLoop.Run(15);
        Assert.Equal(true, c.Global("ended"));
        EngineLoop.Run(1);
        Assert.Equal("Hero", caption.NameText.text);
        Assert.Equal("Ok", caption.ContentText.text);
        c.LuaMgr.DoString("DramaUIManage.Instance:CloseCaption()");
        Assert.False(DramaUIManage.Instance.Caption.activeSelf);
    }
}
