// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): the one frame loop that drives every MonoBehaviour, and Time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// The stand-in's frame loop (not a Unity API): the start and the tests call Tick / Run.
    public static class EngineLoop
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<(Object obj, double at)> s_pendingDestroy = new List<(Object, double)>();
        static double s_fixedAccumulator;

        /// Raised each frame before the behaviours' Update (for the UI library's driver, which reads input).
        public static event Action Updating;

        /// Set by Application.Quit(); Run stops when it is set.
        public static bool QuitRequested { get; set; }

        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static void Unregister(GameObject go) => s_objects.Remove(go);
        internal static List<GameObject> AllGameObjects() => new List<GameObject>(s_objects);

        /// Runs one frame: pending Starts, FixedUpdate, Update, Invokes, coroutines, LateUpdate, end of frame, destroys, then Time moves on.
        public static void Tick(float deltaTime = 1f / 30f)
        {
            Time.BeginFrame(deltaTime);
            foreach (var mb in Behaviours())
                if (mb.m_running && !mb.m_started && !mb.m_destroyed)
                {
                    mb.m_started = true;
                    var r = LifeCycle.Call(mb, LifeCycle.For(mb.GetType()).Start);
                    if (r is System.Collections.IEnumerator e && mb.m_running) mb.StartCoroutine(e);
                }
            s_fixedAccumulator += Time.deltaTime;
            // Unlike Unity, which caps the time caught up per frame with Time.maximumDeltaTime,
            // this runs as many fixed steps as the accumulated time allows.
            while (Time.fixedDeltaTime > 0 && s_fixedAccumulator >= Time.fixedDeltaTime - 1e-7)
            {
                s_fixedAccumulator -= Time.fixedDeltaTime;
                Send(m => m.FixedUpdate);
                Coroutines.Run(Coroutine.Wait.Fixed);
            }
            Updating?.Invoke();
            Send(m => m.Update);
            Invokes.Run();
            Coroutines.Run(Coroutine.Wait.Frame);
            Send(m => m.LateUpdate);
            Coroutines.Run(Coroutine.Wait.EndOfFrame);
            ProcessDestroys();
            Time.EndFrame();
        }

        /// Runs the given number of frames, or fewer when Application.Quit() is called.
        public static void Run(int frames, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Tick(deltaTime);
        }

        /// Destroys every object and resets Time, input and the quit flag (for tests).
        public static void Reset()
        {
            foreach (var go in s_objects.ToArray())
                if (!go.m_destroyed && go.transform.parent == null) DestroyNow(go);
            s_objects.Clear();
            s_pendingDestroy.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            s_fixedAccumulator = 0;
            Time.Reset();
            Input.Reset();
            QuitRequested = false;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var l = new List<MonoBehaviour>();
            foreach (var go in s_objects)
                foreach (var c in go.m_components)
                    if (c is MonoBehaviour mb) l.Add(mb);
            return l;
        }

        static void Send(Func<LifeCycle.Methods, System.Reflection.MethodInfo> pick)
        {
            foreach (var mb in Behaviours())
            {
                if (!mb.m_running || !mb.m_started || mb.m_destroyed) continue;
                var m = pick(LifeCycle.For(mb.GetType()));
                if (m != null) LifeCycle.Call(mb, m);
            }
        }

        /// Brings every behaviour under go (parent first) to its active / enabled state.
        internal static void RefreshTree(GameObject go)
        {
            if (go == null || go.m_destroyed) return;
            foreach (var c in go.m_components.ToArray())
                if (c is MonoBehaviour mb) LifeCycle.Refresh(mb);
            foreach (var ch in go.transform.m_children.ToArray()) RefreshTree(ch.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_pendingDestroy.Add((obj, Time.s_time + Math.Max(0, delay)));
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 8; guard++)
            {
                var due = s_pendingDestroy.FindAll(p => p.at <= Time.s_time + 1e-6);
                if (due.Count == 0) return;
                s_pendingDestroy.RemoveAll(p => p.at <= Time.s_time + 1e-6);
                foreach (var p in due) if (!Object.IsNull(p.obj)) DestroyNow(p.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (var ch in go.transform.m_children.ToArray()) DestroyNow(ch.gameObject);
                    foreach (var c in go.m_components.ToArray())
                        if (c is MonoBehaviour mb) LifeCycle.Destroying(mb);
                    foreach (var c in go.m_components) c.m_destroyed = true;
                    go.transform.m_parent?.m_children.Remove(go.transform);
                    go.transform.m_parent = null;
                    go.m_destroyed = true;
                    s_objects.Remove(go);
                    break;
                case Transform t:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    if (c is MonoBehaviour m) LifeCycle.Destroying(m);
                    c.m_destroyed = true;
                    c.gameObject?.m_components.Remove(c);
                    break;
                default:
                    obj.m_destroyed = true;
                    break;
            }
        }

        internal static void ApplicationQuit()
        {
            QuitRequested = true;
            foreach (var mb in Behaviours())
                if (mb.m_awoken && !mb.m_destroyed) LifeCycle.Call(mb, LifeCycle.For(mb.GetType()).OnApplicationQuit);
        }
    }

    public static class Time
    {
        internal static double s_time, s_unscaledTime;
        static float s_dt, s_unscaledDt;
        static int s_frame;
        static double s_levelLoadTime;

        /// <summary>
        /// Advances only at the end of a Tick, by the scaled deltaTime passed in, not by real
        /// elapsed time.
        /// </summary>
        public static float time => (float)s_time;
        public static float deltaTime => s_dt;
        public static float unscaledDeltaTime => s_unscaledDt;
        /// <summary>
        /// Sums the unscaled deltaTime given to each Tick, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_unscaledTime;
        public static float timeSinceLevelLoad => (float)(s_time - s_levelLoadTime);
        public static int frameCount => s_frame;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void BeginFrame(float dt)
        {
            s_unscaledDt = dt;
            s_dt = dt * timeScale;
        }
        internal static void EndFrame()
        {
            s_time += s_dt;
            s_unscaledTime += s_unscaledDt;
            s_frame++;
        }
        internal static void LevelLoaded() => s_levelLoadTime = s_time;
        internal static void Reset()
        {
            s_time = s_unscaledTime = s_levelLoadTime = 0;
            s_dt = s_unscaledDt = 0;
            s_frame = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
