
/// <summary>
/// Plays one named animation on the owner and completes when it stops. OnEnter reads the name and
/// optional loop flag, switches to always-animate culling and starts the clip. Execute exits once
/// IsPlaying turns false, and OnExit restores renderer-based culling. Pause and Play forward to the
/// animation action.
/// </summary>
public class SingleActionAnimation : SingleAction
{
    private string mAniName;
    public SingleActionAnimation()
        : base()
    {
    }

    public override void OnEnter()
    {
        base.OnEnter();
        mAniName = this.mParams.GetStringParam("name");
        if (string.IsNullOrEmpty(mAniName))
        {
            OnExit(false);
        }
        else
        {
            bool loop = false;
            this.mParams.TryGetBoolParam("loop", out loop);
            mParams.Owner.Unit.RUnit.AnimationAction.ChangeAlwaysAnimateCullingType();
            bool ret = this.mParams.Owner.ChangeAnimation(mAniName, loop);
            // A looping clip never stops playing, so with no TotalSec limit it would never finish;
            // instead it exits at once with the play result.
            if (loop && float.IsNaN(TotalSec))
            {
                OnExit(ret);
            }
        }
    }
    public override void Pause()
    {
        base.Pause();
        mParams.Owner.Unit.RUnit.AnimationAction.Pause();
    }
    public override void Play()
    {        
        base.Play();
        mParams.Owner.Unit.RUnit.AnimationAction.CancelPause();
    }
    public override void OnExit(bool result)
    {
        mParams.Owner.Unit.RUnit.AnimationAction.ChangeBasedOnRenderersCullingType();
        base.OnExit(result);
    }

    protected override void Execute(float delta)
    {
        base.Execute(delta);
        if (!mParams.Owner.IsPlaying(mAniName))
        {            
            OnExit(true);
        }
    }
}
