using System.Collections.Generic;
using CommonAI.Zone;

/// <summary>
/// An action driven by key frames (the "keyFrame" parameter, e.g. SingleUnit.PlaySkill's): each
/// tick it pops the frames that are due and handles them, and it completes once its key frames'
/// total time has passed. Effects play on the owner, attacks and new spells go to the world's
/// script, and targets come back from it.
/// </summary>
public class SingleActionKeyFrame : SingleAction
{
    protected SingleKeyFrame mKeyInfo;
    protected List<SingleCell> mTargets = new List<SingleCell>();
    protected float mTargetX = float.NaN;
    protected float mTargetY = float.NaN;
    private float mPassMS;

    public override void OnEnter()
    {
        base.OnEnter();
        mPassMS = 0;
        mKeyInfo = mParams.GetObjectParam("keyFrame") as SingleKeyFrame;
    }

    protected override void Execute(float delta)
    {
        base.Execute(delta);
        if (mKeyInfo == null)
            return;
        List<BaseKeyFrame> frames = mKeyInfo.PopKeyFrames(delta);
        if (frames != null)
        {
            foreach (BaseKeyFrame frame in frames)
                OnKeyFrame(frame);
        }
        mPassMS += delta * 1000;
        if (State == RunState.Executing && mPassMS >= mKeyInfo.mTotalMS)
            OnExit(true);
    }

    protected virtual void OnKeyFrame(BaseKeyFrame keyFrame)
    {
        UnitActionData.KeyFrame akf = keyFrame as UnitActionData.KeyFrame;
        if (akf != null && akf.Attack != null)
            OnAttack(akf.Attack);
    }

    protected void OnEffect(LaunchEffect effect)
    {
        mParams.Owner.PlayEffect(new CleanLaunchEffect(effect));
    }

    protected void OnAttack(AttackProp attack)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("attack", new CleanAttackProp(attack));
        param.Add("targets", mTargets.ToArray());
        mParams.Owner.NotifyToWorld(SingleWorld.ATTACK_PROP, param);
    }

    protected void OnLaunchSpells(LaunchSpell spell)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("spell", new CleanLaunchSpell(spell));
        param.Add("startX", mParams.Owner.X);
        param.Add("startY", mParams.Owner.Y);
        param.Add("direction", mParams.Owner.Direction);
        mParams.Owner.NotifyToWorld(SingleWorld.CREATE_SPELL, param);
    }

    /// <summary>Asks the world's script for targets; it answers with cells, or with a point x, y.</summary>
    protected void RequestTarget(string name, Dictionary<string, object> param)
    {
        object[] ret = mParams.Owner.NotifyToWorld(name, param);
        if (ret == null)
            return;
        mTargets.Clear();
        foreach (object o in ret)
        {
            if (o is SingleCell)
                mTargets.Add((SingleCell)o);
        }
        if (ret.Length >= 2 && ret[0] is double && ret[1] is double)
        {
            mTargetX = (float)(double)ret[0];
            mTargetY = (float)(double)ret[1];
        }
    }

    public override void TryOnReciveMessage(string msg, SingleActionParams parms)
    {
        if (msg != SingleWorld.REQUEST_SKILL_TARGET && msg != SingleWorld.REQUEST_SPELL_TARGET)
            return;
        SingleCell target = parms.GetObjectParam("target") as SingleCell;
        if (target != null)
        {
            mTargets.Clear();
            mTargets.Add(target);
        }
        float x = parms.GetFloatParam("targetX"), y = parms.GetFloatParam("targetY");
        if (!float.IsNaN(x) && !float.IsNaN(y))
        {
            mTargetX = x;
            mTargetY = y;
        }
    }
}
