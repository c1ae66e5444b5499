/// <summary>An action that waits, once entered, until Trigger is called, and then succeeds.</summary>
public class SingleActionTrigger : SingleAction
{
    private bool mTriggered;

    public override void OnEnter()
    {
        base.OnEnter();
        if (mTriggered)
            OnExit(true);
    }

    public void Trigger()
    {
        mTriggered = true;
        if (State == RunState.Executing)
            OnExit(true);
    }
}
