/*
 * Holds a data store's observers and fans each Notify out to them. C# observers are called first,
 * over a copy of the set so changes made during a call do not disturb the loop. Lua tables keyed
 * by int are called next. Attach and Detach call BeforeAttach or BeforeDetach before the set
 * changes; Clear drops both kinds without those calls.
 */
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// The observers of one data store: C# observers, detached after a Notify that returns true, and Lua
/// tables whose Notify function is called with (status, store).
/// </summary>
public class ObserverSet<T>
{
    private HashSet<IObserver<T>> mObservers = new HashSet<IObserver<T>>();
    private Dictionary<int, LuaTable> mLuaObservers = new Dictionary<int, LuaTable>();

    public void Attach(IObserver<T> ob, T subject)
    {
        ob.BeforeAttach(subject);
        mObservers.Add(ob);
    }

    public void Detach(IObserver<T> ob, T subject)
    {
        ob.BeforeDetach(subject);
        mObservers.Remove(ob);
    }

    public void DetachAll(T subject)
    {
        foreach (var ob in new List<IObserver<T>>(mObservers))
            ob.BeforeDetach(subject);
        Clear();
    }

    public void AttachLua(int key, LuaTable t)
    {
        // A second table under the same key replaces the first.
        mLuaObservers[key] = t;
    }

    public void DetachLua(int key)
    {
        mLuaObservers.Remove(key);
    }

    public void Clear()
    {
        mObservers.Clear();
        mLuaObservers.Clear();
    }

    public void Notify(long status, T subject)
    {
        List<IObserver<T>> done = new List<IObserver<T>>();
        foreach (var ob in new List<IObserver<T>>(mObservers))
        {
            // Returning true marks the observer done; it is detached after the loop through
            // Detach, so BeforeDetach still runs.
            if (ob.Notify(status, subject))
                done.Add(ob);
        }
        foreach (var ob in done)
            Detach(ob, subject);
        foreach (var t in new List<LuaTable>(mLuaObservers.Values))
        {
            LuaFunction func = t.RawGetFunc("Notify");
            // A table without a Notify function is skipped.
            if (func == null)
                continue;
            func.Call(status, subject);
            // The function reference is fetched and disposed on each notify.
            func.Dispose();
        }
    }
}
