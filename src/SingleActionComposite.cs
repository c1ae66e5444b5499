/*
 * Runs a list of child actions as one action. OnEnter makes a first Execute pass right away. Each
 * pass starts any child not yet started, giving it the composite's owner and checking its
 * precondition, and updates the children that are executing. The composite finishes when a
 * sequence child fails or when every child has completed. Messages, Pause and Play reach only
 * executing children, while OnLoopStart and Dispose reach every child.
 */
using System.Collections.Generic;

/// <summary>
/// Plays child actions on its owner, one after another (Sequence) or all at once (Parallel).
/// A sequence stops at the first child that fails; it succeeds when every child succeeded.
/// Pause and Play reach only the children that are executing: the others have no owner yet.
/// </summary>
public class SingleActionComposite : SingleAction
{
    public enum OPType
    {
        Sequence,
        Parallel,
    }

    private List<SingleAction> mChildren = new List<SingleAction>();

    public SingleActionComposite(OPType op)
    {
        Op = op;
    }

    public OPType Op { get; private set; }

    public void AddChild(SingleAction child)
    {
        child.Parent = this;
        mChildren.Add(child);
    }

    public override void TryOnReciveMessage(string msg, SingleActionParams parms)
    {
        foreach (SingleAction child in mChildren)
        {
            if (child.State == RunState.Executing)
                child.TryOnReciveMessage(msg, parms);
        }
    }

    public override void OnLoopStart()
    {
        base.OnLoopStart();
        foreach (SingleAction child in mChildren)
            child.OnLoopStart();
    }

    public override void Pause()
    {
        base.Pause();
        foreach (SingleAction child in mChildren)
        {
            if (child.State == RunState.Executing)
                child.Pause();
        }
    }

    public override void Play()
    {
        base.Play();
        foreach (SingleAction child in mChildren)
        {
            if (child.State == RunState.Executing)
                child.Play();
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Execute(0);
    }

    protected override void Execute(float delta)
    {
        bool allDone = true;
        foreach (SingleAction child in mChildren)
        {
            if (child.State == RunState.None)
            {
                // The owner is copied when a child is first visited, so a late child in a sequence
                // gets the owner current at its start.
                child.Params.Owner = mParams.Owner;
                if (child.CheckPreCondition())
                    child.OnEnter();
                else
                    child.OnConditionFailed();
            }
            else if (child.State == RunState.Executing)
            {
                child.Update(delta);
            }
            // A child that completes in this same pass is checked at once. In a sequence, one
            // failure exits with false and later children never start.
            if (child.State == RunState.Completed && !child.Result && Op == OPType.Sequence)
            {
                OnExit(false);
                return;
            }
            if (child.State != RunState.Completed)
            {
                allDone = false;
                // In a sequence the loop stops at the first unfinished child. With A done, B
                // executing and C untouched, only B advances. In parallel mode every child is
                // visited on each pass.
                if (Op == OPType.Sequence)
                    break;
            }
        }
        if (allDone)
            OnExit(mChildren.TrueForAll(c => c.Result));
    }

    public override void Dispose()
    {
        foreach (SingleAction child in mChildren)
            child.Dispose();
        mChildren.Clear();
        base.Dispose();
    }
}
