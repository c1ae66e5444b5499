/*
 * Moves through None, Executing and Completed: OnEnter starts a run and reads its length, Update
 * counts time only while executing and not paused, and OnExit completes it once. OnLoopStart sends
 * it back to None so the same action can run again. Preconditions are checked only when a caller
 * asks CheckPreCondition.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// One step of a drama played on a single cell: it is entered once its preconditions hold, runs
/// each tick until it exits (by itself, by Stop, or when TotalSec has passed), and then tells its
/// C# and Lua callbacks the result.
/// </summary>
public class SingleAction
{
    public enum RunState
    {
        None,
        Executing,
        Completed,
    }

    protected SingleActionParams mParams;
    private List<IPreConditon> mPreConditions = new List<IPreConditon>();
    private float mPassSec;

    public SingleAction()
    {
        mParams = new SingleActionParams();
        TotalSec = float.NaN;
    }

    public bool Result { get; set; }
    public SingleActionParams Params { get { return mParams; } }
    public SingleAction Parent { get; set; }
    public string Name { get; set; }
    public RunState State { get; private set; }
    public Action<bool> CSharpCB { get; set; }
    public LuaFunction LuaCallBack { get; set; }
    /// <summary>The action's length in seconds ("totalSec"); NaN lets it run until it exits.</summary>
    public float TotalSec { get; protected set; }
    public bool IsPause { get; private set; }

    public virtual void Dispose()
    {
        CSharpCB = null;
        if (LuaCallBack != null)
        {
            LuaCallBack.Dispose();
            LuaCallBack = null;
        }
        mPreConditions.Clear();
    }

    public void AddPreCondition(IPreConditon condition)
    {
        mPreConditions.Add(condition);
    }

    public bool CheckPreCondition()
    {
        foreach (IPreConditon condition in mPreConditions)
        {
            // The first failing condition ends the check; with no conditions at all it passes.
            if (!condition.Check(this))
                return false;
        }
        return true;
    }

    public void Update(float delta)
    {
        if (State != RunState.Executing || IsPause)
            return;
        // With TotalSec 2 and ticks of 0.5, the fourth tick brings mPassSec to 2 and exits with
        // true; pausing freezes this count.
        mPassSec += delta;
        Execute(delta);
        // The State check skips the timeout when Execute has already ended the action itself.
        if (State == RunState.Executing && !float.IsNaN(TotalSec) && mPassSec >= TotalSec)
            OnExit(true);
    }

    protected virtual void Execute(float delta)
    {
    }

    public virtual void TryOnReciveMessage(string msg, SingleActionParams parms)
    {
    }

    public virtual void OnExit(bool result)
    {
        // Later exits, such as Stop after a timeout, are ignored, so each run reports its result
        // once.
        if (State == RunState.Completed)
            return;
        State = RunState.Completed;
        Result = result;
        if (CSharpCB != null)
            CSharpCB(result);
        if (LuaCallBack != null)
            LuaCallBack.Call(this, result);
    }

    public virtual void OnLoopStart()
    {
        // Back in None, OnExit is no longer blocked, so the next run can report its own result.
        State = RunState.None;
        mPassSec = 0;
        IsPause = false;
    }

    public virtual void OnInit()
    {
    }

    public void Stop()
    {
        OnExit(false);
    }

    public virtual void Pause()
    {
        IsPause = true;
    }

    public virtual void Play()
    {
        IsPause = false;
    }

    public virtual void OnEnter()
    {
        State = RunState.Executing;
        mPassSec = 0;
        // A NaN here keeps the TotalSec already set, so entering never clears an earlier length.
        float total = mParams.GetFloatParam("totalSec");
        if (!float.IsNaN(total))
            TotalSec = total;
    }

    public virtual void OnConditionFailed()
    {
        OnExit(false);
    }
}
