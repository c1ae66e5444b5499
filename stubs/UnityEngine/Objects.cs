// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): Object, GameObject, Component, Behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's object model in memory: Object identity and the rule that a destroyed object
    /// compares equal to null, GameObjects that hold a Transform and a list of components, and the
    /// lookups, messages and cloning built on them. The public constructors, SetActive and
    /// AddComponent call EngineLoop.RefreshTree after changing an object. Instantiate copies a tree
    /// with GameObjectCloner and then rewires fields that point inside the tree so they point to
    /// the copies.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum Space { World, Self }

    public class Object
    {
        static int s_nextId;
        readonly int m_id = Interlocked.Increment(ref s_nextId);
        string m_name;
        internal bool m_destroyed;

        public virtual string name { get => m_name ?? ""; set => m_name = value; }
        public override int GetHashCode() => m_id;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        // ---- cloning ----
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            typeof(Object).GetField(nameof(m_id), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, Interlocked.Increment(ref s_nextId));
            c.m_name = name + "(Clone)";
            return c;
        }

        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);

        static Object Clone(Object original, Transform parent, bool worldStays, (Vector3, Quaternion)? place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            var go = GameObjectCloner.CloneTree(srcGo, map);
            go.name = srcGo.name + "(Clone)";
            GameObjectCloner.FixReferences(map);
            var t = go.transform;
            if (place.HasValue)
            {
                t.SetParentNoNotify(parent, false);
                t.position = place.Value.Item1;
                t.rotation = place.Value.Item2;
            }
            else if (parent != null)
            {
                if (worldStays)
                {
                    Vector3 p = t.localPosition; Quaternion r = t.localRotation;
                    t.SetParentNoNotify(parent, false);
                    t.position = p; t.rotation = r;
                }
                else t.SetParentNoNotify(parent, false);
            }
            EngineLoop.RefreshTree(go);
            return map[original];
        }

        // ---- destroying ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) SceneManagement.SceneManager.s_dontDestroy.Add(go); // as in Unity, it keeps root objects only
        }

        // ---- finding ----
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in EngineLoop.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.m_components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
    }

    /// Copies a GameObject tree the way Instantiate does: engine components keep all their state,
    /// game scripts keep their serialized fields (public or [SerializeField]); references inside the tree point to the copies.
    static class GameObjectCloner
    {
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            go.tag = src.tag; go.layer = src.layer; go.m_activeSelf = src.m_activeSelf; go.isStatic = src.isStatic;
            map[src] = go;
            foreach (var c in src.m_components)
            {
                Component copy;
                if (c is Transform st)
                {
                    if (st is RectTransform) go.MakeRectTransform();
                    copy = go.transform;
                    go.transform.CopyLocalFrom(st);
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_gameObject = go;
                    go.m_components.Add(copy);
                }
                map[c] = copy;
            }
            foreach (var child in src.transform.m_children)
            {
                var cc = CloneTree(child.gameObject, map);
                cc.transform.m_parent = go.transform;
                go.transform.m_children.Add(cc.transform);
            }
            return go;
        }

        internal static void FixReferences(Dictionary<Object, Object> map)
        {
            foreach (var kv in map)
            {
                if (!(kv.Key is Component src) || src is Transform) continue;
                var dst = (Component)kv.Value;
                if (src is Behaviour sb) ((Behaviour)dst).m_enabled = sb.m_enabled;
                for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly) continue;
                        if (!engine && !IsSerialized(f)) continue;
                        f.SetValue(dst, CopyValue(f.GetValue(src), map));
                    }
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized) return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            var ft = f.FieldType;
            if (typeof(Delegate).IsAssignableFrom(ft)) return false;
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() != typeof(List<>)) return false;
            return true;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                // Each UnityEvent field in the clone gets a new, empty event, so persistent
                // listeners set on the original are lost; Unity's Instantiate copies them.
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType());
                case Array a:
                    {
                        var c = (Array)a.Clone();
                        if (typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                            for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(c.GetValue(i), map), i);
                        return c;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var c = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var item in l) c.Add(item is Object ? CopyValue(item, map) : item);
                        return c;
                    }
                // Other values, including instances of plain serializable classes, are shared by
                // reference with the original; Unity's Instantiate gives the clone its own copy of
                // such fields.
                default: return v;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        /// <summary>
        /// Only the one-type constructor exists here, while Unity's RequireComponent also accepts
        /// two or three types.
        /// </summary>
        public RequireComponent(Type t) { m_Type0 = t; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public string componentMenu { get; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { EngineLoop.RefreshTree(this); }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponentNoNotify(t);
            EngineLoop.RefreshTree(this);
        }
        internal GameObject(string name, bool _)
        {
            this.name = name;
            m_transform = new Transform { m_gameObject = this };
            m_components.Add(m_transform);
            EngineLoop.Register(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public Transform transform => m_transform;
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                for (var t = m_transform; t != null; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (var t in transform.GetComponentsInChildren<Transform>(true)) t.gameObject.m_activeSelf = state;
            EngineLoop.RefreshTree(this);
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            m_activeSelf = value;
            EngineLoop.RefreshTree(this);
        }

        internal void MakeRectTransform()
        {
            if (m_transform is RectTransform) return;
            var rt = new RectTransform { m_gameObject = this };
            rt.TakeOver(m_transform);
            m_components[m_components.IndexOf(m_transform)] = rt;
            m_transform.m_destroyed = true;
            m_transform = rt;
        }

        internal Component AddComponentNoNotify(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent: invalid component type " + type);
                return null;
            }
            if (type == typeof(RectTransform)) { MakeRectTransform(); return m_transform; }
            if (type == typeof(Transform)) return null;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponentNoNotify(rt);
            if (type.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(type) != null) return null;
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            return c;
        }
        public Component AddComponent(Type type)
        {
            if (m_destroyed) return null;
            var c = AddComponentNoNotify(type);
            if (c != null) EngineLoop.RefreshTree(this);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        static bool Match(Component c, Type type) => !c.m_destroyed && type.IsInstanceOfType(c);
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (Match(c, type)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (var c in m_components) if (!c.m_destroyed && c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_components) if (!c.m_destroyed && c is T t) results.Add(t);
        }

        void Collect<T>(List<T> into, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_components)
                if (!c.m_destroyed && c is T t) { into.Add(t); if (firstOnly) return; }
            foreach (var ch in m_transform.m_children.ToArray())
            {
                if (firstOnly && into.Count > 0) return;
                ch.m_gameObject.Collect(into, includeInactive, firstOnly);
            }
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var l = new List<T>(1); Collect(l, includeInactive, true);
            return l.Count > 0 ? l[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(l, includeInactive, false); return l.ToArray(); }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (var t = m_transform; t != null; t = t.m_parent)
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy) continue;
                var c = t.m_gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && IsNull(o))) return c;
            }
            return default;
        }

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in m_components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_destroyed) found |= LifeCycle.CallByName(mb, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                bool rootOnly = name.StartsWith("/");
                var parts = name.TrimStart('/');
                int i = parts.IndexOf('/');
                string first = i < 0 ? parts : parts.Substring(0, i), rest = i < 0 ? null : parts.Substring(i + 1);
                foreach (var go in EngineLoop.AllGameObjects())
                {
                    if (go.name != first || !go.activeInHierarchy || (rootOnly && go.transform.parent != null)) continue;
                    if (rest == null) return go;
                    var t = go.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in EngineLoop.AllGameObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString(), true);
            go.AddComponentNoNotify(typeof(MeshFilter));
            go.AddComponentNoNotify(typeof(MeshRenderer));
            // Cylinder gets a MeshCollider here, while Unity's cylinder primitive carries a
            // CapsuleCollider.
            go.AddComponentNoNotify(type == PrimitiveType.Sphere ? typeof(SphereCollider) : type == PrimitiveType.Capsule ? typeof(CapsuleCollider) : type == PrimitiveType.Cube ? typeof(BoxCollider) : typeof(MeshCollider));
            EngineLoop.RefreshTree(go);
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.transform;
        public override string name { get => m_gameObject != null ? m_gameObject.name : base.name; set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; } }
        public bool CompareTag(string t) => m_gameObject.tag == t;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb) LifeCycle.Refresh(mb);
            }
        }
        public bool isActiveAndEnabled => m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy;
    }
}
