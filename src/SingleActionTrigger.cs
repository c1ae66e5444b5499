/// <summary>An action that waits, once entered, until Trigger is called, and then succeeds; a new loop waits again.</summary>
public class SingleActionTrigger : SingleAction
{
    private bool mTriggered;

    public override void OnEnter()
    {
        base.OnEnter();
        if (mTriggered)
            OnExit(true);
    }

    public override void OnLoopStart()
    {
        base.OnLoopStart();
        mTriggered = false;
    }

    public void Trigger()
    {
        mTriggered = true;
        if (State == RunState.Executing)
            OnExit(true);
    }
}
