// Stands in for the maker's CommonUnity3D UGUI library: the display node tree over Unity GameObjects/RectTransforms.
// Node coordinates are editor coordinates: origin at the parent's top-left, y grows downwards.
using System;
using System.Collections.Generic;
using CommonUnity3D.UGUIAction;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CommonUnity3D.UGUI
{
    public class DisplayNode : IActionCompment, IDisposable
    {
        public delegate void ChildEventHandler(DisplayNode sender, DisplayNode child);
        public delegate void PointerEventHandler(DisplayNode sender, PointerEventData e);
        public delegate void DiposeEventHandle(DisplayNode sender);

        public static int RefCount { get; private set; }
        public static int AliveCount { get; private set; }

        public ChildEventHandler event_ChildAdded, event_ChildRemoved;
        public PointerEventHandler event_PointerDown, event_PointerUp, event_PointerMove, event_PointerClick;
        public DiposeEventHandle event_disposed;

        readonly GameObject mGameObject;
        readonly RectTransform mTransform;
        readonly DisplayNodeBinding mBinding;
        readonly List<DisplayNode> mChildren = new List<DisplayNode>();
        readonly List<IAction> mActions = new List<IAction>();
        readonly HashSet<IAction> mStarted = new HashSet<IAction>();
        Dictionary<string, object> mAttributes;
        DisplayNode mParent;
        CanvasGroup mCanvasGroup;
        bool mDisposed;

        public DisplayNode(string name = null)
        {
            mGameObject = new GameObject(name ?? "", typeof(RectTransform));
            mTransform = (RectTransform)mGameObject.transform;
            mTransform.anchorMin = mTransform.anchorMax = new Vector2(0, 1);
            mTransform.pivot = new Vector2(0, 1);
            mTransform.sizeDelta = Vector2.zero;
            mTransform.anchoredPosition = Vector2.zero;
            mBinding = mGameObject.AddComponent<DisplayNodeBinding>();
            mBinding.Node = this;
            RefCount++;
            AliveCount++;
        }

        public static DisplayNode AsDisplayNode(GameObject go)
        {
            if (go == null) return null;
            var b = go.GetComponent<DisplayNodeBinding>();
            return b != null ? b.Node : null;
        }

        public static DisplayNode AsDisplayNode(Component c) => c == null ? null : AsDisplayNode(c.gameObject);

        public GameObject UnityObject => mGameObject;
        public RectTransform Transform => mTransform;
        public DisplayNode Parent => mParent;
        public bool IsDispose => mDisposed;
        public int NumChildren => mChildren.Count;
        public IList<DisplayNode> AllChildren => mChildren.AsReadOnly();
        public string UserData { get; set; }
        public int UserTag { get; set; }
        public object Tag { get; set; }
        public string Name { get => mGameObject.name; set => mGameObject.name = value; }

        public DisplayNode Root
        {
            get
            {
                var n = this;
                while (n.mParent != null) n = n.mParent;
                return n;
            }
        }

        // ---- geometry ----
        public float X { get => mTransform.anchoredPosition.x; set => mTransform.anchoredPosition = new Vector2(value, mTransform.anchoredPosition.y); }
        public float Y { get => -mTransform.anchoredPosition.y; set => mTransform.anchoredPosition = new Vector2(mTransform.anchoredPosition.x, -value); }
        public float Width { get => mTransform.rect.width; set => mTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value); }
        public float Height { get => mTransform.rect.height; set => mTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, value); }

        public Vector2 Position2D
        {
            get => new Vector2(X, Y);
            set => mTransform.anchoredPosition = new Vector2(value.x, -value.y);
        }

        public Vector2 Size2D
        {
            get => new Vector2(Width, Height);
            set { Width = value.x; Height = value.y; }
        }

        public Rect Bounds2D
        {
            get => new Rect(X, Y, Width, Height);
            set
            {
                Position2D = value.position;
                mTransform.sizeDelta = value.size;
            }
        }

        public Vector2 Scale
        {
            get => new Vector2(mTransform.localScale.x, mTransform.localScale.y);
            set => mTransform.localScale = new Vector3(value.x, value.y, mTransform.localScale.z);
        }

        public void SetAnchor(Vector2 pivot)
        {
            mTransform.pivot = pivot;
        }

        public Vector2 LocalToGlobal() => LocalToGlobal(Vector2.zero);

        /// <summary>Position of a point given in this node's space, in the space of the tree's root.</summary>
        public Vector2 LocalToGlobal(Vector2 local)
        {
            Vector2 p = local;
            for (var n = this; n != null && n.mParent != null; n = n.mParent)
                p = n.Position2D + Vector2.Scale(p, n.Scale);
            return p;
        }

        public Vector2 GlobalToLocal(Vector2 global, bool self = true)
        {
            Vector2 origin = LocalToGlobal(Vector2.zero);
            Vector2 scale = Vector2.one;
            for (var n = this; n != null && n.mParent != null; n = n.mParent) scale = Vector2.Scale(scale, n.Scale);
            var d = global - origin;
            return new Vector2(scale.x != 0 ? d.x / scale.x : d.x, scale.y != 0 ? d.y / scale.y : d.y);
        }

        public Vector2 ScreenToLocalPoint2D(PointerEventData e) => GlobalToLocal(new Vector2(e.position.x, Screen.height - e.position.y));

        public Vector2 GetChildsContentSize()
        {
            Vector2 size = Vector2.zero;
            foreach (var c in mChildren)
            {
                size.x = Math.Max(size.x, c.X + c.Width);
                size.y = Math.Max(size.y, c.Y + c.Height);
            }
            return size;
        }

        // ---- state ----
        public bool Visible { get => mGameObject.activeSelf; set => mGameObject.SetActive(value); }
        public bool VisibleInParent { get => mGameObject.activeInHierarchy; set => Visible = value; }
        /// <summary>Whether the node itself takes touches: a new node doesn't, the touchable components (buttons, check boxes, inputs) do.</summary>
        public bool Enable { get; set; }
        public bool EnableChildren { get; set; } = true;
        public bool IsInteractive { get; set; } = true;
        public bool EnableOutMove { get; set; }
        public bool IsPressed { get; internal set; }
        public virtual bool IsGray { get; set; }

        public bool EnableTouchInParents
        {
            get
            {
                if (!Enable) return false;
                for (var p = mParent; p != null; p = p.mParent) if (!p.EnableChildren) return false;
                return true;
            }
        }

        public virtual float Alpha
        {
            get => mCanvasGroup != null ? mCanvasGroup.alpha : 1f;
            set
            {
                if (mCanvasGroup == null) mCanvasGroup = mGameObject.GetComponent<CanvasGroup>() ?? mGameObject.AddComponent<CanvasGroup>();
                mCanvasGroup.alpha = value;
            }
        }

        public UnityEngine.UI.Selectable Selectable => mGameObject.GetComponent<UnityEngine.UI.Selectable>();

        public Component AddComponent(Type type) => mGameObject.AddComponent(type);

        // ---- attributes ----
        public bool IsAttribute(string key) => mAttributes != null && mAttributes.ContainsKey(key);
        public void SetAttribute(string key, object value) => (mAttributes ??= new Dictionary<string, object>())[key] = value;
        public object GetAttribute(string key) => mAttributes != null && mAttributes.TryGetValue(key, out var v) ? v : null;

        // ---- children ----
        public bool ContainsChild(DisplayNode child) => child != null && child.mParent == this;

        public void AddChild(DisplayNode child) => AddChildAt(child, mChildren.Count);

        public bool AddChildAt(DisplayNode child, int index)
        {
            if (child == null || child == this || child.mDisposed) return false;
            if (child.mParent != null) child.mParent.RemoveChild(child, false);
            index = Math.Max(0, Math.Min(index, mChildren.Count));
            mChildren.Insert(index, child);
            child.mParent = this;
            child.mTransform.SetParent(mTransform, false);
            child.mTransform.SetSiblingIndex(index);
            OnChildAdded(child);
            event_ChildAdded?.Invoke(this, child);
            return true;
        }

        protected virtual void OnChildAdded(DisplayNode child) { }
        protected virtual void OnChildRemoved(DisplayNode child) { }

        public bool RemoveChild(DisplayNode child, bool dispose = true)
        {
            if (child == null || child.mParent != this) return false;
            mChildren.Remove(child);
            child.mParent = null;
            if (!child.mDisposed) child.mTransform.SetParent(null, false);
            OnChildRemoved(child);
            event_ChildRemoved?.Invoke(this, child);
            if (dispose) child.Dispose();
            return true;
        }

        public DisplayNode RemoveChildByName(string name, bool dispose = true)
        {
            var c = mChildren.Find(n => n.Name == name);
            if (c != null) RemoveChild(c, dispose);
            return c;
        }

        public DisplayNode RemoveChildAt(int index, bool dispose = true)
        {
            if (index < 0 || index >= mChildren.Count) return null;
            var c = mChildren[index];
            RemoveChild(c, dispose);
            return c;
        }

        public void RemoveChildren(int begin, int end, bool dispose = true)
        {
            for (int i = Math.Min(end, mChildren.Count - 1); i >= Math.Max(0, begin); i--) RemoveChildAt(i, dispose);
        }

        public void RemoveAllChildren(bool dispose = true)
        {
            for (int i = mChildren.Count - 1; i >= 0; i--) RemoveChildAt(i, dispose);
        }

        public void RemoveFromParent(bool dispose = false)
        {
            if (mParent != null) mParent.RemoveChild(this, dispose);
            else if (dispose) Dispose();
        }

        public DisplayNode GetChildAt(int index) => index >= 0 && index < mChildren.Count ? mChildren[index] : null;
        public int GetChildIndex(DisplayNode child) => mChildren.IndexOf(child);

        public void SetChildIndex(DisplayNode child, int index)
        {
            if (!mChildren.Remove(child)) return;
            index = Math.Max(0, Math.Min(index, mChildren.Count));
            mChildren.Insert(index, child);
            child.mTransform.SetSiblingIndex(index);
        }

        public void SetParentIndex(int index) => mParent?.SetChildIndex(this, index);

        public IEnumerable<DisplayNode> GetAllChild()
        {
            var list = new List<DisplayNode>();
            GetAllChild(list);
            return list;
        }

        /// <summary>Every descendant, depth first.</summary>
        public void GetAllChild(List<DisplayNode> list)
        {
            foreach (var c in mChildren)
            {
                list.Add(c);
                c.GetAllChild(list);
            }
        }

        /// <summary>Direct children are searched before deeper ones.</summary>
        public T FindChildByName<T>(string name, bool recursive = true) where T : DisplayNode
        {
            foreach (var c in mChildren) if (c.Name == name && c is T t) return t;
            if (recursive)
                foreach (var c in mChildren)
                {
                    var r = c.FindChildByName<T>(name, true);
                    if (r != null) return r;
                }
            return null;
        }

        public void ForEachChilds<T>(Action<T> action, bool recursive = true) where T : DisplayNode
        {
            foreach (var c in mChildren.ToArray())
            {
                if (c is T t) action(t);
                if (recursive) c.ForEachChilds(action, true);
            }
        }

        public T FindChildAs<T>(Predicate<T> match, bool recursive = true) where T : DisplayNode
        {
            foreach (var c in mChildren) if (c is T t && match(t)) return t;
            if (recursive)
                foreach (var c in mChildren)
                {
                    var r = c.FindChildAs(match, true);
                    if (r != null) return r;
                }
            return null;
        }

        public virtual DisplayNode Clone()
        {
            var c = CreateCloneInstance();
            c.CopyFrom(this);
            foreach (var child in mChildren) c.AddChild(child.Clone());
            return c;
        }

        protected virtual DisplayNode CreateCloneInstance() => new DisplayNode(Name);

        protected virtual void CopyFrom(DisplayNode src)
        {
            mTransform.anchorMin = src.mTransform.anchorMin;
            mTransform.anchorMax = src.mTransform.anchorMax;
            mTransform.pivot = src.mTransform.pivot;
            mTransform.sizeDelta = src.mTransform.sizeDelta;
            mTransform.anchoredPosition = src.mTransform.anchoredPosition;
            mTransform.localScale = src.mTransform.localScale;
            Visible = src.Visible; Enable = src.Enable; EnableChildren = src.EnableChildren; IsInteractive = src.IsInteractive;
            UserData = src.UserData; UserTag = src.UserTag; Tag = src.Tag;
            if (src.mCanvasGroup != null) Alpha = src.Alpha;
        }

        // ---- actions ----
        public void AddAction(IAction action)
        {
            if (action != null && !mActions.Contains(action)) mActions.Add(action);
        }

        public bool HasAction(IAction action) => mActions.Contains(action);
        public bool HasAction(string type) => mActions.Exists(a => a.GetActionType() == type);
        public IAction GetAction(string type) => mActions.Find(a => a.GetActionType() == type);

        public void RemoveAction(IAction action, bool callStop = true)
        {
            if (!mActions.Remove(action)) return;
            if (mStarted.Remove(action) && callStop) action.onStop(this, false);
        }

        public void RemoveAction(string type, bool callStop = true)
        {
            foreach (var a in mActions.FindAll(x => x.GetActionType() == type)) RemoveAction(a, callStop);
        }

        public void RemoveAllAction(bool callStop = true)
        {
            foreach (var a in mActions.ToArray()) RemoveAction(a, callStop);
        }

        /// <summary>Starts new actions, advances all by deltaTime and stops (with finished = true) the ones that ended.</summary>
        public void UpdateAction(float deltaTime)
        {
            if (mActions.Count == 0) return;
            foreach (var a in mActions.ToArray())
            {
                if (mDisposed) return;
                if (!mActions.Contains(a)) continue;
                if (mStarted.Add(a)) a.onStart(this);
                a.onUpdate(this, deltaTime);
                if (a.IsEnd())
                {
                    mActions.Remove(a);
                    mStarted.Remove(a);
                    a.onStop(this, true);
                }
            }
        }

        protected virtual void OnUpdate(float deltaTime)
        {
            UpdateAction(deltaTime);
            OnUpdate();
        }

        /// <summary>The per-frame hook the game's nodes override (menus, dialogs, HUD parts).</summary>
        protected virtual void OnUpdate() { }

        internal void DoUpdate(float deltaTime) => OnUpdate(deltaTime);

        // ---- pointer ----
        public event PointerEventHandler PointerDown, PointerUp, PointerMove, PointerClick;

        void RaisePointer(PointerEventHandler field, PointerEventHandler evt, PointerEventData e)
        {
            if (!Enable || !IsInteractive) return;
            field?.Invoke(this, e);
            evt?.Invoke(this, e);
        }

        protected virtual void OnPointerDown(PointerEventData e) { IsPressed = true; RaisePointer(event_PointerDown, PointerDown, e); }
        protected virtual void OnPointerUp(PointerEventData e) { IsPressed = false; RaisePointer(event_PointerUp, PointerUp, e); }
        protected virtual void OnPointerMove(PointerEventData e) => RaisePointer(event_PointerMove, PointerMove, e);
        protected virtual void OnPointerClick(PointerEventData e) => RaisePointer(event_PointerClick, PointerClick, e);

        internal void DoPointerDown(PointerEventData e) => OnPointerDown(e);
        internal void DoPointerUp(PointerEventData e) => OnPointerUp(e);
        internal void DoPointerMove(PointerEventData e) => OnPointerMove(e);
        internal void DoPointerClick(PointerEventData e) => OnPointerClick(e);

        // ---- disposal ----
        public void Dispose()
        {
            if (mDisposed) return;
            event_disposed?.Invoke(this);
            OnDispose();
            RemoveAllAction(false);
            foreach (var c in mChildren.ToArray()) c.Dispose();
            mChildren.Clear();
            if (mParent != null) mParent.RemoveChild(this, false);
            mDisposed = true;
            AliveCount--;
            UnityEngine.Object.Destroy(mGameObject);
        }

        protected virtual void OnDispose() { }

        public override string ToString() => GetType().Name + "(" + Name + ")";
    }

    /// <summary>Links a GameObject to its DisplayNode: frame updates and pointer events go to the node.</summary>
    public class DisplayNodeBinding : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler
    {
        public DisplayNode Node;

        void Update()
        {
            if (Node != null && !Node.IsDispose) Node.DoUpdate(Time.deltaTime);
        }

        public void OnPointerDown(PointerEventData e) => Node?.DoPointerDown(e);
        public void OnPointerUp(PointerEventData e) => Node?.DoPointerUp(e);
        public void OnPointerClick(PointerEventData e) => Node?.DoPointerClick(e);
        public void OnDrag(PointerEventData e) => Node?.DoPointerMove(e);
    }

    /// <summary>The top of a node tree, placed under a Unity canvas and as large as the screen.</summary>
    public class DisplayRoot : DisplayNode
    {
        public DisplayRoot(Canvas canvas, string name = "UE_ROOT") : base(name)
        {
            RootCanvas = canvas;
            if (canvas != null) Transform.SetParent(canvas.transform, false);
            OnRectTransformDimensionsChange();
            UnityObject.AddComponent<DisplayRootRaycaster>().Root = this;
        }

        public Canvas RootCanvas { get; private set; }
        public Canvas Canvas => RootCanvas;
        /// <summary>Screen pixels per canvas unit.</summary>
        public float ScreenScale { get; private set; } = 1f;

        /// <summary>Sizes the root to the screen in canvas units (the canvas scaler's reference resolution, matched by width or height).</summary>
        public void OnRectTransformDimensionsChange()
        {
            float scale = 1f;
            var scaler = RootCanvas != null ? RootCanvas.GetComponent<UnityEngine.UI.CanvasScaler>() : null;
            if (scaler != null && scaler.uiScaleMode == UnityEngine.UI.CanvasScaler.ScaleMode.ScaleWithScreenSize)
            {
                var r = scaler.referenceResolution;
                double w = Math.Log(Screen.width / r.x, 2), h = Math.Log(Screen.height / r.y, 2);
                scale = (float)Math.Pow(2, w + (h - w) * scaler.matchWidthOrHeight);
            }
            ScreenScale = scale;
            Bounds2D = new Rect(0, 0, Screen.width / scale, Screen.height / scale);
        }

        /// <summary>
        /// The node under a screen point (from the bottom left) that takes touches: visible, enabled and interactive,
        /// under parents that enable their children, inside the masks above it; later children lie over earlier ones.
        /// The root stands for the screen and takes none itself.
        /// </summary>
        public DisplayNode HitTest(Vector2 screenPoint)
        {
            var hit = Visible && new Rect(0, 0, Screen.width, Screen.height).Contains(screenPoint)
                ? HitTest(this, new Vector2(screenPoint.x, Screen.height - screenPoint.y) / ScreenScale) : null;
            return hit == this ? null : hit;
        }

        static DisplayNode HitTest(DisplayNode node, Vector2 global)
        {
            var local = node.GlobalToLocal(global);
            bool inside = local.x >= 0 && local.y >= 0 && local.x < node.Width && local.y < node.Height;
            var mask = node.UnityObject.GetComponent<UnityEngine.UI.Mask>();
            if (!inside && mask != null && mask.isActiveAndEnabled) return null;
            if (node.EnableChildren)
                for (int i = node.NumChildren - 1; i >= 0; i--)
                {
                    var child = node.GetChildAt(i);
                    var hit = child.Visible ? HitTest(child, global) : null;
                    if (hit != null) return hit;
                }
            return node.Enable && node.IsInteractive && inside ? node : null;
        }
    }

    /// <summary>The event system's raycaster for a display tree: the hit is the node that takes the touch (see DisplayRoot.HitTest).</summary>
    public class DisplayRootRaycaster : BaseRaycaster
    {
        public DisplayRoot Root;

        public override Camera eventCamera => null;

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var hit = Root == null || Root.IsDispose ? null : Root.HitTest(eventData.position);
            if (hit != null) resultAppendList.Add(new RaycastResult { gameObject = hit.UnityObject, module = this });
        }
    }
}
