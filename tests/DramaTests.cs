/*
 * Exercises drama steps that run on units and spells, alone or inside sequence and parallel
 * composites, each reporting its outcome through a Lua callback or its Result. Scripts build the
 * units, steps and world in Lua, often from the GlobalHooks.Drama.Start hook plus an Update that
 * advances them each frame. The C# side reads Lua globals back through G or adds steps it builds
 * with Act. The tests cover the order in which steps end, world messages for attacks and spell
 * removal, pause timing, triggers, skill key frames and captions.
 */
using System.Linq;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using Xunit;

public class DramaTests
{
    // The world's script: it records each message.
    const string World = @"
        msgs = {}
        world = SingleWorld.New(function(name, cell, parms) msgs[#msgs + 1] = name end)
    ";

    /// <summary>
    /// A precondition that never passes, so a step given it fails its check instead of running.
    /// </summary>
    class Refuse : IPreConditon
    {
        public bool Check(SingleAction action) => false;
    }

    /// <summary>
    /// Fills a new step's Params from alternating name and value arguments, so
    /// Act&lt;SingleActionJump&gt;("speed", 5f) sets speed to 5. A name that is not a string
    /// throws, and so does an odd count that leaves a name without a value.
    /// </summary>
    static T Act<T>(params object[] kv) where T : SingleAction, new()
    {
        T a = new T();
        for (int i = 0; i < kv.Length; i += 2)
            a.Params.SetParam((string)kv[i], kv[i + 1]);
        return a;
    }

    /// <summary>
    /// Casts a Lua global as it comes back; Lua numbers arrive as double, so numeric globals are
    /// read as double.
    /// </summary>
    static T G<T>(Client c, string name) => (T)c.Global(name);

    // Entering the town, the scene's drama hook builds a drama of its own; each step's callback logs its name ('!' when it fails).
    const string Drama = @"
        order, maxHeight, alphas = {}, 0, {}
        local function log(name) return function(act, ok) order[#order + 1] = name .. (ok and '' or '!') end end
        local function step(a, name, params)
            for k, v in pairs(params) do a.Params:SetParam(k, v) end
            a.LuaCallBack = log(name)
            return a
        end
        local function Play()
            local jump = step(SingleActionJump.New(), 'jump', { speed = 5 })
            jump.LuaCallBack = function(act, ok)
                log('jump')(act, ok)
                spell:AddAction(step(SingleActionLaunchSpell.New(), 'launch', { spellId = 200, startX = hero.X, startY = hero.Y, direction = 0, sender = hero }))
                local target = SingleActionParams.New()
                target:SetParam('target', wolf)
                spell:SendMessageToAction(SingleWorld.REQUEST_SPELL_TARGET, target)
            end
            local all = step(SingleActionComposite.New(1), 'all', {})
            all:AddChild(step(SingleActionAnimation.New(), 'anim', { name = 'f_skill01', totalSec = 0.2 }))
            all:AddChild(step(SingleActionBubbleMessage.New(), 'bubble', { message = 'Take this!' }))
            all:AddChild(step(SingleActionInfoBar.New(), 'bar', { force = 2 }))
            all:AddChild(step(SingleActionChangeName.New(), 'name', { name = 'Chief' }))
            gate = step(SingleActionTrigger.New(), 'gate', {})
            local seq = SingleActionComposite.New(0)
            seq:AddChild(jump); seq:AddChild(all); seq:AddChild(gate)
            seq.LuaCallBack = function(act, ok) log('seq')(act, ok); DramaUIManage.Instance:FadeOutBackImg(0.5) end
            hero:AddAction(seq)
        end
        function GlobalHooks.Drama.Start()
            world = SingleWorld.New(function(msg, cell, parms)
                order[#order + 1] = msg
                if msg == SingleWorld.ATTACK_PROP then
                    wolf:AddAction(step(SingleActionDamage.New(), 'hurt', { attack = SingleActionParams.New(parms):GetObjectParam('attack') }))
                elseif msg == SingleWorld.SPELL_REMOVED then
                    spell, spellX = nil, cell.X
                    gate:Trigger()
                end
            end)
            hero = SingleUnit.New(); hero:LoadByTemplate(1, nil)
            wolf = SingleUnit.New(); wolf:LoadByTemplate(2001, nil)
            spell = SingleSpell.New()
            for _, c in ipairs({ hero, wolf, spell }) do c:SetWorld(world) end
            hero.Pos = { x = 10, y = 14 }
            wolf.Pos = { x = 18, y = 14 }
            wolf:AddAction(step(SingleActionJump.New(), 'nojump', {}))
            DramaUIManage.Instance:FadeInBackImg(0.5)
            talk = DramaUIManage.Instance:AddDramaUI('xml/drama/drama_talk.gui.xml')
        end
        function Update(dt)
            if not hero then return end
            if not arrived then
                arrived = hero:MoveTo(12, 14, 6, dt)
                if arrived then Play() end
            end
            hero:Update(dt); wolf:Update(dt)
            if spell then spell:Update(dt) end
            maxHeight = math.max(maxHeight, hero.Height)
            alphas[#alphas + 1] = DramaUIManage.Instance.TweenAlpha.alpha
        end
    ";

    [Fact]
    public void SceneHookPlaysADramaBuiltInLua()
    {
        Client c = BattleTests.EnterTown(Drama, 120);
        // The wolf's jump, given no params, fails at once. The 0.2 s animation ends after the
        // other parallel children. The attack and the wolf's hurt come before the launch ends, and
        // the gate, opened by the removal, ends just before the sequence.
        Assert.Equal("nojump!,jump,bubble,bar,name,anim,all,AttckProp,hurt,launch,Spell.Removed,gate,seq", c.Global("table.concat(order, ',')"));
        SingleUnit hero = G<SingleUnit>(c, "hero"), wolf = G<SingleUnit>(c, "wolf");
        Assert.Equal(new Vector2(12, 14), hero.Pos);
        // A peak above 1 shows the jump left the ground, and a height of 0 shows it landed.
        Assert.True((double)c.Global("maxHeight") > 1 && hero.Height == 0);
        Assert.Equal("f_skill01", hero.Unit.RUnit.AnimationAction.CurrentName);
        // The wolf's last animation comes from the damage step the world gave it.
        Assert.Equal("f_hurt", wolf.Unit.RUnit.AnimationAction.CurrentName);
        Assert.Contains(Object.FindObjectsOfType<BubbleChatU>(), b => b.Label.text == "Take this!");
        Assert.Equal("Chief", hero.Unit.RUnit.RootObject.name);
        Assert.Contains(Object.FindObjectsOfType<BattleInfoBarU>(), b => b.name == "Chief" && b.gameObject.activeSelf);
        HZRoot talk = G<HZRoot>(c, "talk");
        Assert.Equal("DramaUILayer", talk.Parent.Name);
        Assert.Equal("Wolves at the gate!", talk.FindChildByEditName<UELabel>("lb_talk").Text);
        // The spell flew to the wolf.
        Assert.Equal(18.0, c.Global("spellX"));
        // The back image faded in over frames, stayed, and faded out again.
        double[] alphas = ((LuaInterface.LuaTable)c.Global("alphas")).ToArray().Cast<double>().ToArray();
        Assert.True(alphas.Count(a => a > 0 && a < 1) >= 20);
        Assert.Equal(1.0, alphas.Max());
        Assert.Equal(0.0, alphas[^1]);
    }

    [Fact]
    public void AKeyFrameStepGivenASkillsFramesSendsItsAttackToTheWorld()
    {
        // PlaySkill returns the skill's key frames, and the KeyFrame step walks them against the
        // Update clock t. attackAt and doneAt therefore record when the attack fired and when the
        // step ended.
        Client c = BattleTests.EnterTown(@"
            t = 0
            function GlobalHooks.Drama.Start()
                world = SingleWorld.New(function(msg, cell, parms)
                    if msg == SingleWorld.ATTACK_PROP then attack, attackAt = SingleActionParams.New(parms):GetObjectParam('attack'), t end
                end)
                hero = SingleUnit.New(); hero:LoadByTemplate(1, nil); hero:SetWorld(world)
                local step = SingleActionKeyFrame.New()
                step.Params:SetParam('keyFrame', hero:PlaySkill(100, -1))
                step.LuaCallBack = function(act, ok) done, doneAt = ok, t end
                hero:AddAction(step)
            end
            function Update(dt) if hero then t = t + dt; hero:Update(dt) end end", 60);
        // The skill's frame at 300 ms attacks; the step ends after the skill's 500 ms.
        Assert.Equal(50, G<CleanAttackProp>(c, "attack").Attack);
        Assert.InRange((double)c.Global("attackAt"), 0.3, 0.4);
        Assert.Equal(true, c.Global("done"));
        Assert.InRange((double)c.Global("doneAt"), 0.5, 0.6);
    }

    [Fact]
    public void FailedStepsTakeTheirOwnPath()
    {
        // Update runs the unit inside pcall and keeps the first error in err, so a throwing step
        // leaves a value for the last assert instead of breaking the frame loop.
        Client c = Boot.RunLua(World + @"
            unit = SingleUnit.New()
            seq = SingleActionComposite.New(0)
            seq.LuaCallBack = function(act, ok) seqOk = ok end
            par = SingleActionComposite.New(1)
            par.LuaCallBack = function(act, ok) parOk = ok end
            function Update(dt) local ok, e = pcall(unit.Update, unit, dt); err = err or e end
        ");
        SingleUnit unit = G<SingleUnit>(c, "unit");
        // The world is attached from C#, so any message a step sends would land in msgs, which
        // must stay empty.
        unit.SetWorld(G<SingleWorld>(c, "world"));
        var seq = G<SingleActionComposite>(c, "seq");
        var refused = Act<SingleActionBubbleMessage>("message", "never");
        refused.AddPreCondition(new Refuse());
        var after = Act<SingleActionJump>("speed", 5f);
        // The sequence runs the name change, then stops at the refused bubble and reports false,
        // so the jump after it is never entered.
        seq.AddChild(Act<SingleActionChangeName>("name", "Chief"));
        seq.AddChild(refused);
        seq.AddChild(after);
        unit.AddAction(seq);
        // A spell launched by a unit fails: only a spell can carry it.
        var par = G<SingleActionComposite>(c, "par");
        var lonely = Act<SingleActionLaunchSpell>("spellId", 200);
        var jump = Act<SingleActionJump>("speed", 3f);
        // The parallel group keeps its jump running after the launch fails, and it calls back only
        // when the last child ends.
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
        // After three frames the jump is still running, so the parallel callback has not fired.
        Assert.Null(c.Global("parOk"));
        EngineLoop.Run(30);
        // One failed child makes the whole group fail, even though the jump succeeded.
        Assert.Equal(false, c.Global("parOk"));
        Assert.True(jump.Result);
        Assert.Equal(0.0, c.Global("#msgs"));
        Assert.Null(c.Global("err"));
    }

    [Fact]
    public void TimeTriggerAndLoopRules()
    {
        // A trigger fired before entry completes at once on OnEnter. OnLoopStart clears that, so
        // the next entry waits in Executing for a new Trigger.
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
        // With totalSec 0.5, the 0.3 s before the pause counts and the 0.3 s during it does not,
        // or 0.6 would already have ended the step. The 0.2 s after Play brings the sum to exactly
        // 0.5, which completes the step with ok true.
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
        // The battle system is set up before PlaySkill, which returns nil for a skill id it cannot
        // find.
        Client c = Boot.RunLua(@"
            GameGlobal.Instance:InitBattleSystem(false)
            hero = SingleUnit.New()
            frames = hero:PlaySkill(100, -1)
            unknown = hero:PlaySkill(9999, -1)
        ");
        Assert.Null(c.Global("unknown"));
        SingleKeyFrame frames = G<SingleKeyFrame>(c, "frames");
        Assert.Equal(500, frames.mTotalMS);
        // A second action with a key frame at 0 ms is queued behind the skill's.
        var second = new SingleKeyFrame.ActionKeyFrame(100);
        second.AddKeyFrame(new CommonAI.Zone.UnitActionData.KeyFrame { FrameMS = 0 });
        frames.AddActionKeyFrame(second);
        // 0.2999 s counts as 299 ms: the frame at 300 ms is not due yet.
        Assert.Empty(frames.PopKeyFrames(0.2999f));
        // Another 2 ms brings the count to 301, so the 300 ms frame pops.
        var due = frames.PopKeyFrames(0.002f);
        Assert.Equal(300, Assert.Single(due).FrameMS);
        // No frame is due, and the list comes back empty rather than null while the action is
        // still held.
        Assert.Empty(frames.PopKeyFrames(0.2f));
        // The finished action is dropped on one tick; the next one starts on the following tick.
        Assert.Null(frames.PopKeyFrames(0.1f));
        // The queued action's 0 ms frame pops on the tick it starts.
        Assert.Single(frames.PopKeyFrames(0.001f));
    }

    [Fact]
    public void CaptionsShowLetterByLetterOneAfterAnother()
    {
        // RunLua runs 0 frames here, so the letter-by-letter display is counted from the first
        // EngineLoop.Run below.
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
        // The second text is shown on its own line after the first.
        Assert.Equal("Hi\nYo", caption.ContentText.text);
        Assert.False(first.IsCompleted);
        // The first caption stays incomplete once its text is out and ends within these 15 frames.
        // The second caption replaces it one frame later.
        EngineLoop.Run(15);
        Assert.Equal(true, c.Global("ended"));
        EngineLoop.Run(1);
        Assert.Equal("Hero", caption.NameText.text);
        Assert.Equal("Ok", caption.ContentText.text);
        c.LuaMgr.DoString("DramaUIManage.Instance:CloseCaption()");
        Assert.False(DramaUIManage.Instance.Caption.activeSelf);
    }
}
