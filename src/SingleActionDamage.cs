
/// <summary>
/// Plays a hurt reaction on the owner. It reads a CleanAttackProp from the "attack" parameter and
/// fails at once if there is none. Otherwise it plays FHURT once, plus the attack's effect when it
/// has one, and completes within OnEnter.
/// </summary>
public class SingleActionDamage : SingleAction
{
    private CleanAttackProp mAttack;
    public SingleActionDamage()
        : base()
    {
    }
    public override void OnEnter()
    {
        base.OnEnter();
        mAttack = this.mParams.GetObjectParam("attack") as CleanAttackProp;
        if (mAttack == null)
        {            
            OnExit(false);            
        }
        else
        {
            this.mParams.Owner.ChangeAnimation(AnimationAction.Action.FHURT, false);
            if (this.mAttack.Effect != null)
            {
                this.mParams.Owner.PlayEffect(this.mAttack.Effect);
            }
            OnExit(true);
        }
    }
}
