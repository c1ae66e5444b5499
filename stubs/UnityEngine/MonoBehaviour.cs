// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): MonoBehaviour, its life cycle, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs behaviour life-cycle messages, coroutines and delayed Invoke calls in plain managed
    /// code, with no native engine behind them. LifeCycle finds message methods by reflection and
    /// caches them per type, and its Refresh and Destroying methods turn object state changes into
    /// Awake, OnEnable, OnDisable and OnDestroy calls. Coroutines steps each routine until it
    /// yields and keeps it in one shared list, which Run resumes by wait kind. Invokes queues timed
    /// calls, and its Run fires each one once its time has passed.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_running, m_started, m_destroyCalled;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_destroyed || m_gameObject == null || !m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine, null);
        }

        public void Invoke(string methodName, float time) => Invokes.Add(this, methodName, time, -1);
    }

    /// Life-cycle messages found by reflection (any access, not virtual), cached per type.
    static class LifeCycle
    {
        internal sealed class Methods
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit;
        }
        static readonly Dictionary<Type, Methods> s_cache = new Dictionary<Type, Methods>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_byName = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static Methods For(Type t)
        {
            if (!s_cache.TryGetValue(t, out var m))
            {
                m = new Methods
                {
                    Awake = FindByName(t, "Awake", false), OnEnable = FindByName(t, "OnEnable", false), Start = FindByName(t, "Start", false),
                    Update = FindByName(t, "Update", false), LateUpdate = FindByName(t, "LateUpdate", false), FixedUpdate = FindByName(t, "FixedUpdate", false),
                    OnDisable = FindByName(t, "OnDisable", false), OnDestroy = FindByName(t, "OnDestroy", false), OnApplicationQuit = FindByName(t, "OnApplicationQuit", false),
                };
                s_cache[t] = m;
            }
            return m;
        }

        internal static MethodInfo FindByName(Type type, string name, bool oneArg)
        {
            var key = (type, name, oneArg);
            if (s_byName.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (oneArg && n == 1)) { if (found == null || (oneArg && n == 1)) found = m; }
                }
                if (found != null) break;
            }
            s_byName[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour mb, MethodInfo m, object arg = null)
        {
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }

        internal static bool CallByName(MonoBehaviour mb, string name, object arg)
        {
            var m = FindByName(mb.GetType(), name, true);
            if (m == null) return false;
            Call(mb, m, arg);
            return true;
        }

        /// Brings a behaviour to the state its object asks for: Awake once the object is active, then OnEnable / OnDisable.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.m_destroyed || mb.m_gameObject == null) return;
            bool active = mb.m_gameObject.activeInHierarchy;
            if (active && !mb.m_awoken)
            {
                mb.m_awoken = true;
                Call(mb, For(mb.GetType()).Awake);
                if (mb.m_destroyed) return;
                active = mb.m_gameObject.activeInHierarchy;
            }
            bool want = active && mb.m_enabled;
            if (want != mb.m_running)
            {
                mb.m_running = want;
                Call(mb, want ? For(mb.GetType()).OnEnable : For(mb.GetType()).OnDisable);
            }
            if (!active && mb.m_awoken) Coroutines.Stop(mb, c => true);
        }

        internal static void Destroying(MonoBehaviour mb)
        {
            if (mb.m_destroyCalled) return;
            mb.m_destroyCalled = true;
            if (mb.m_running) { mb.m_running = false; Call(mb, For(mb.GetType()).OnDisable); }
            if (mb.m_awoken) Call(mb, For(mb.GetType()).OnDestroy);
            Coroutines.Stop(mb, c => true);
            Invokes.Cancel(mb, null);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, Frame, Seconds, EndOfFrame, Fixed, Custom, Routine, Async }
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal bool m_done;
        internal Wait m_wait;
        internal int m_waitFrame;
        internal double m_resumeAt;
        internal object m_waitOn;
        internal Coroutine() { }
    }

    static class Coroutines
    {
        static readonly List<Coroutine> s_all = new List<Coroutine>();

        internal static void Clear() { foreach (var c in s_all) c.m_done = true; s_all.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, Coroutine parent)
        {
            var co = new Coroutine { m_owner = owner, m_routine = routine };
            s_all.Add(co);
            Step(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            if (s_all.Count == 0) return;
            foreach (var c in s_all.ToArray())
                if (c.m_owner == (object)owner && !c.m_done && which(c)) { c.m_done = true; s_all.Remove(c); }
        }

        static void Step(Coroutine co)
        {
            while (!co.m_done)
            {
                bool moved;
                try { moved = co.m_routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, co.m_owner); moved = false; }
                if (co.m_done) return;
                if (!moved) { Finish(co); return; }
                if (SetWait(co, co.m_routine.Current)) return;
            }
        }

        /// Returns true when the coroutine has to wait, false to go on at once.
        static bool SetWait(Coroutine co, object y)
        {
            co.m_waitOn = y;
            co.m_waitFrame = Time.frameCount;
            switch (y)
            {
                case null: co.m_wait = Coroutine.Wait.Frame; return true;
                case WaitForSeconds w: co.m_wait = Coroutine.Wait.Seconds; co.m_resumeAt = Time.s_time + w.m_Seconds; return true;
                case WaitForEndOfFrame _: co.m_wait = Coroutine.Wait.EndOfFrame; return true;
                case WaitForFixedUpdate _: co.m_wait = Coroutine.Wait.Fixed; return true;
                case CustomYieldInstruction c: co.m_wait = Coroutine.Wait.Custom; return c.keepWaiting;
                case Coroutine c: co.m_wait = Coroutine.Wait.Routine; return !c.m_done;
                case AsyncOperation op: co.m_wait = Coroutine.Wait.Async; return !op.isDone;
                case IEnumerator e:
                    var child = Start(co.m_owner, e, co);
                    co.m_waitOn = child; co.m_wait = Coroutine.Wait.Routine;
                    return !child.m_done;
                default: co.m_wait = Coroutine.Wait.Frame; return true;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_done = true;
            s_all.Remove(co);
            foreach (var w in s_all.ToArray())
                if (!w.m_done && w.m_wait == Coroutine.Wait.Routine && w.m_waitOn == co) Step(w);
        }

        /// Resumes the coroutines whose wait of the given kind is over.
        internal static void Run(Coroutine.Wait phase)
        {
            foreach (var co in s_all.ToArray())
            {
                if (co.m_done) continue;
                bool ready;
                switch (co.m_wait)
                {
                    case Coroutine.Wait.Frame: ready = phase == Coroutine.Wait.Frame && co.m_waitFrame < Time.frameCount; break;
                    case Coroutine.Wait.Seconds: ready = phase == Coroutine.Wait.Frame && Time.s_time >= co.m_resumeAt - 1e-6; break;
                    case Coroutine.Wait.Custom: ready = phase == Coroutine.Wait.Frame && !((CustomYieldInstruction)co.m_waitOn).keepWaiting; break;
                    case Coroutine.Wait.Async: ready = phase == Coroutine.Wait.Frame && ((AsyncOperation)co.m_waitOn).isDone; break;
                    case Coroutine.Wait.Routine: ready = ((Coroutine)co.m_waitOn).m_done; break;
                    case Coroutine.Wait.EndOfFrame: ready = phase == Coroutine.Wait.EndOfFrame; break;
                    case Coroutine.Wait.Fixed: ready = phase == Coroutine.Wait.Fixed; break;
                    default: ready = false; break;
                }
                if (ready) Step(co);
            }
        }
    }

    static class Invokes
    {
        sealed class Entry { public MonoBehaviour mb; public string name; public double at; public float rate; }
        static readonly List<Entry> s_all = new List<Entry>();

        internal static void Clear() => s_all.Clear();
        internal static void Add(MonoBehaviour mb, string name, float time, float rate)
        {
            if (LifeCycle.FindByName(mb.GetType(), name, false) == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            s_all.Add(new Entry { mb = mb, name = name, at = Time.s_time + Math.Max(0, time), rate = rate });
        }
        internal static void Cancel(MonoBehaviour mb, string name) => s_all.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name));
        internal static void Run()
        {
            foreach (var e in s_all.ToArray())
            {
                if (!s_all.Contains(e) || Time.s_time < e.at - 1e-6) continue;
                if (e.mb.m_destroyed) { s_all.Remove(e); continue; }
                if (e.rate > 0) e.at += e.rate; else s_all.Remove(e);
                LifeCycle.Call(e.mb, LifeCycle.FindByName(e.mb.GetType(), e.name, false));
            }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => !m_predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting => m_predicate();
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This property stays true unless it is set internally, so a coroutine that yields a new
        /// AsyncOperation goes on at once; in Unity, isDone reports whether the real load or
        /// request has finished.
        /// </summary>
        public bool isDone { get; internal set; } = true;
    }
}
