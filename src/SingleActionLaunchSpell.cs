/*
 * Drives one spell projectile owned by a SingleSpell from launch to removal. OnEnter loads the
 * spell template and sets start position, direction and sender. It also turns the template key
 * frames into a SingleKeyFrame for the SingleActionKeyFrame base. Each Execute moves the spell by
 * its motion type; reaching the target with HitOnExplosion set fires the explosion key frame and
 * ends the action. OnExit tells the world the spell was removed and disposes it.
 */
using System.Collections.Generic;
using CommonAI.Zone;

public class SingleActionLaunchSpell : SingleActionKeyFrame
{
    private SingleSpell mSpell;
    private SingleUnit mSender;

    private float mLaunchDirection;

    private float mSeekingCooldownTime = 0;

    public SingleActionLaunchSpell()
        : base()
    { }

    public override void OnEnter()
    {
        base.OnEnter();
        mSpell = this.mParams.Owner as SingleSpell;
        if (mSpell != null)
        {
            // LoadByTemplate fills Info and starts loading the model; an unknown template leaves
            // Info null and fails the action.
            mSpell.LoadByTemplate(this.mParams.GetIntParam("spellId"), null);
            if (mSpell.Info == null)
            {
                OnExit(false);
                return;
            }
            mLaunchDirection = this.mParams.GetFloatParam("direction");
            mSpell.X = this.mParams.GetFloatParam("startX");
            mSpell.Y = this.mParams.GetFloatParam("startY");
            mSender = this.mParams.GetObjectParam("sender") as SingleUnit;
            // All template key frames go into one ActionKeyFrame built with 0, and the total time
            // is the template's LifeTimeMS.
            base.mKeyInfo = new SingleKeyFrame();
            if (mSpell.Info.KeyFrames != null && mSpell.Info.KeyFrames.Count > 0)
            {
                SingleKeyFrame.ActionKeyFrame actionKey = new SingleKeyFrame.ActionKeyFrame(0);
                foreach (CommonAI.Zone.SpellTemplate.KeyFrame kf in mSpell.Info.KeyFrames)
                {
                    actionKey.AddKeyFrame(kf);
                }
                base.mKeyInfo.AddActionKeyFrame(actionKey);
            }
            base.mKeyInfo.mTotalMS = mSpell.Info.LifeTimeMS;
            // Converts milliseconds to seconds to match delta: 500 ms gives 0.5, so a Seeking
            // spell flies straight for five 0.1 s frames before its first target request.
            mSeekingCooldownTime = mSpell.Info.SeekingCooldownMS / 1000f;
        }
        else
        {
            OnExit(false);
        }
    }

    protected override void Execute(float delta)
    {
        base.Execute(delta);
        if (mSpell.IsLoadOk && State != RunState.Completed)
        {
            if (updateMotion(delta))
            {
                if (mSpell.Info.HitOnExplosion )
                {
                    OnKeyFrame(this.mSpell.Info.HitOnExplosionKeyFrame);
                    this.OnExit(true);
                }
            }
        }
    }

    protected override void OnKeyFrame(CommonAI.Zone.BaseKeyFrame keyFrame)
    {
        // Every key frame passed here comes from a SpellTemplate, either the template list or
        // HitOnExplosionKeyFrame. Its effect, attack and spell are each handled, in that order,
        // when set.
        CommonAI.Zone.SpellTemplate.KeyFrame akf = keyFrame as CommonAI.Zone.SpellTemplate.KeyFrame;
        if (akf.Effect != null)
        {
            OnEffect(akf.Effect);
        }
        if (akf.Attack != null)
        {
            OnAttack(akf.Attack);
        }
        if (akf.Spell != null)
        {
            OnLaunchSpells(akf.Spell);
        }
    }

    public override void OnExit(bool result)
    {
        base.OnExit(result);
        // Without a spell owner (the failure path of OnEnter) there is nothing to remove.
        if (this.mSpell == null)
            return;
        // The name matches SingleWorld.SPELL_REMOVED. The world is told before Dispose, because
        // Dispose clears the spell's world reference.
        this.mSpell.NotifyToWorld("Spell.Removed", null);
        this.mSpell.Dispose();
    }

    /// <summary>
    /// Returns true only when BIRTH_TARGET, TARGET_XY or Seeking toward a target reaches its point
    /// this frame; every other case returns false.
    /// </summary>
    private bool updateMotion(float delta)
    {
        bool moveTooTarget = false;
        switch (this.mSpell.Info.MType)
        {
            case SpellTemplate.MotionType.AIM_TARGET:
                break;

            case SpellTemplate.MotionType.AIM_TARGET_TARGET:
                break;
            case SpellTemplate.MotionType.BIRTH_TARGET:
                moveTooTarget = this.mSpell.MoveTo(mTargetX, mTargetY, mSpell.Info.MSpeedSEC, delta);
                break;
            case SpellTemplate.MotionType.STRETCH:
                break;
            case SpellTemplate.MotionType.LAUNCHER:
                break;
            case SpellTemplate.MotionType.SENDER_XY:
                if (mSender != null)
                {
                    mSpell.X = mSender.X;
                    mSpell.Y = mSender.Y;
                }
                break;
            case SpellTemplate.MotionType.SENDER_XYANGLE:
                break;
            case SpellTemplate.MotionType.TARGET_XY:
                if (mTargets.Count > 0)
                {
                    moveTooTarget = mSpell.MoveTo(mTargets[0].X, mTargets[0].Y, mSpell.Info.MSpeedSEC, delta);
                }
                break;
            // Steering needs both a target and an elapsed cooldown. A target that exists while the
            // cooldown still runs is ignored until the cooldown reaches 0.
            case SpellTemplate.MotionType.Seeking:
                if (mTargets.Count > 0 && mSeekingCooldownTime <= 0)
                {
                    // A zero turning rate makes the spell snap to face the target and fly straight
                    // at it.
                    if (mSpell.Info.SeekingTurningAngleSEC != 0)  
                    {
                        float maxTurningAngle = mSpell.Info.SeekingTurningAngleSEC/1000f;
                        moveTooTarget = mSpell.MoveToTunning(mTargets[0].X, mTargets[0].Y, mSpell.Info.MSpeedSEC, maxTurningAngle, delta);
                    }
                    else
                    {
                        mSpell.FaceTo(mTargets[0].X, mTargets[0].Y);
                        moveTooTarget = mSpell.MoveTo(mTargets[0].X, mTargets[0].Y, mSpell.Info.MSpeedSEC, delta);
                    }
                }
                else
                {
                    // With no usable target the spell keeps flying along the launch direction.
                    // When the cooldown has run out with no targets, it restarts the cooldown and
                    // requests a target at the spell's current position.
                    mSpell.MoveTo(mLaunchDirection, mSpell.Info.MSpeedSEC, delta);
                    if (mSeekingCooldownTime <= 0 && mTargets.Count == 0)
                    {
                        mSeekingCooldownTime = mSpell.Info.SeekingCooldownMS/1000f;
                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("targetX", this.mSpell.X);
                        param.Add("targetY", this.mSpell.Y);
                        this.RequestTarget("Spell.Request.Target", param);
                    }
                    else
                    {
                        mSeekingCooldownTime = mSeekingCooldownTime - delta;
                    }
                }
                break;
        }
        // A TARGET_LINE body faces the target point once one is set (NaN means unset). Other
        // spells spin by delta times RotateSpeedSEC times 1000 per frame, except Seeking ones.
        if (this.mSpell.Info.BodyShape == CommonAI.Zone.SpellTemplate.Shape.TARGET_LINE)
        {
            if (!float.IsNaN(mTargetX) && !float.IsNaN(mTargetY))
            {
                this.mSpell.FaceTo(mTargetX, mTargetY);
            }
        }
        else if(this.mSpell.Info.RotateSpeedSEC != 0 && this.mSpell.Info.MType != SpellTemplate.MotionType.Seeking)
        {
            this.mSpell.Direction = this.mSpell.Direction + (delta * (mSpell.Info.RotateSpeedSEC * 1000));
        }
        return moveTooTarget;
    }
}
