// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): UnityEvent and UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// Listeners in the order they were added; Invoke calls a snapshot, so listeners may add or remove others.
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> m_calls = new List<Delegate>();
        internal void Add(Delegate d) { if (d != null) m_calls.Add(d); }
        internal Delegate[] Snapshot() => m_calls.ToArray();
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }
}
