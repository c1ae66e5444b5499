// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): the UGUI event system, its event data and handler interfaces,
// and the standalone input module that raycasts the mouse and touches each frame and sends pointer down, up and click as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public abstract class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Reset() => m_Used = false;
    }

    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem m_EventSystem;
        public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public BaseRaycaster module;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { eligibleForClick = false; pointerId = -1; clickCount = 0; useDragThreshold = true; }

        public bool eligibleForClick { get; set; }
        public int pointerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public int clickCount { get; set; }
        public bool useDragThreshold { get; set; }
        public InputButton button { get; set; }
        public Vector2 pressPosition { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public override string ToString() => "<b>Position</b>: " + position + "\n<b>delta</b>: " + delta + "\n<b>button</b>: " + button;
    }

    /// UGUI's base behaviour: the life-cycle hooks are virtual so that derived widgets can override them.
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour() { }
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() => isActiveAndEnabled;
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnBeforeTransformParentChanged() { }
        protected virtual void OnTransformParentChanged() { }
        protected virtual void OnDidApplyAnimationProperties() { }
        protected virtual void OnCanvasGroupChanged() { }
        protected virtual void OnCanvasHierarchyChanged() { }
        public bool IsDestroyed() => this == null;
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_systems = new List<EventSystem>();
        GameObject m_selected;
        bool m_selecting;

        public static EventSystem current
        {
            get { s_systems.RemoveAll(e => e == null); return s_systems.Count > 0 ? s_systems[0] : null; }
            set { s_systems.Remove(value); s_systems.Insert(0, value); }
        }

        protected override void OnEnable() { if (!s_systems.Contains(this)) s_systems.Add(this); }
        protected override void OnDisable() { s_systems.Remove(this); }

        /// The input module on this object handles the frame's pointer input.
        protected virtual void Update()
        {
            var module = GetComponent<BaseInputModule>();
            if (module != null && module.isActiveAndEnabled) module.Process();
        }

        /// Every enabled raycaster's hits, each raycaster's topmost first, raycasters in the order they were enabled.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // Unity sorts all hits together by sort order, depth and distance, but here the lists
            // are only joined in raycaster order, so the first result is the first raycaster's
            // topmost hit.
            foreach (var r in BaseRaycaster.s_raycasters.ToArray())
                if (r != null && r.isActiveAndEnabled) r.Raycast(eventData, raycastResults);
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(PointerInputModule.kMouseLeftId);
        public bool IsPointerOverGameObject(int pointerId) => GetComponent<PointerInputModule>() is PointerInputModule m && m.IsPointerOverGameObject(pointerId);

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A call made during another selection returns silently here, where Unity also logs an
            // error.
            if (m_selecting || selected == m_selected) return;
            m_selecting = true;
            ExecuteEvents.Execute(m_selected, pointer, ExecuteEvents.deselectHandler);
            m_selected = selected;
            ExecuteEvents.Execute(m_selected, pointer, ExecuteEvents.selectHandler);
            m_selecting = false;
        }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_raycasters = new List<BaseRaycaster>();
        protected override void OnEnable() { if (!s_raycasters.Contains(this)) s_raycasters.Add(this); }
        protected override void OnDisable() { s_raycasters.Remove(this); }
        public abstract Camera eventCamera { get; }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }

    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();
        public abstract void Process();
    }

    /// Keeps one event data a pointer (the left mouse button is -1, a touch its finger id), raycast each frame.
    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;
        protected readonly Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        public bool IsPointerOverGameObject(int pointerId) => m_PointerData.TryGetValue(pointerId, out var data) && data.pointerEnter != null;

        protected PointerEventData GetPointerData(int id, Vector2 position)
        {
            if (!m_PointerData.TryGetValue(id, out var data))
                m_PointerData[id] = data = new PointerEventData(eventSystem) { pointerId = id, position = position };
            data.delta = position - data.position;
            data.position = position;
            var results = new List<RaycastResult>();
            eventSystem.RaycastAll(data, results);
            data.pointerCurrentRaycast = results.Count > 0 ? results[0] : default;
            // Only pointerEnter is set; no enter or exit events are sent, unlike Unity.
            data.pointerEnter = data.pointerCurrentRaycast.gameObject;
            return data;
        }

        /// A press goes down the hierarchy's first down handler (or click handler); the release goes up to the same
        /// object, and is a click when the click handler under the pointer is still that object.
        protected void ProcessPress(PointerEventData data, bool pressed, bool released)
        {
            // Only down, up and click are sent here, with no drag, scroll or selection change on
            // press, all of which Unity's module also handles.
            GameObject over = data.pointerCurrentRaycast.gameObject;
            if (pressed)
            {
                data.eligibleForClick = true;
                data.pressPosition = data.position;
                data.pointerPress = ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                data.rawPointerPress = over;
                // Always 1 here, while Unity counts quick repeated clicks.
                data.clickCount = 1;
            }
            if (released)
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                if (data.eligibleForClick && data.pointerPress != null && data.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(over))
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
                data.eligibleForClick = false;
                data.pointerPress = data.rawPointerPress = null;
            }
        }
    }

    /// Touches when there are any, else the left mouse button.
    public class StandaloneInputModule : PointerInputModule
    {
        public override void Process()
        {
            // Unlike Unity's module, this reads no keyboard or controller navigation, submit or
            // cancel, and handles only the left mouse button.
            if (Input.touchCount == 0)
            {
                ProcessPress(GetPointerData(kMouseLeftId, Input.mousePosition), Input.GetMouseButtonDown(0), Input.GetMouseButtonUp(0));
                return;
            }
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                bool released = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
                ProcessPress(GetPointerData(touch.fingerId, touch.position), touch.phase == TouchPhase.Began, released);
                if (released) m_PointerData.Remove(touch.fingerId);
            }
        }
    }

    /// Calls the handler interface on every component of the target that implements it.
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick((PointerEventData)d);

        static bool Usable(Component c) => c != null && (!(c is Behaviour b) || b.isActiveAndEnabled);

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null) return false;
            var handlers = new List<T>();
            foreach (var c in target.GetComponents<Component>()) if (c is T h && Usable(c)) handlers.Add(h);
            foreach (var h in handlers)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        /// The first object from root up its parents that has a usable handler of T.
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                foreach (var c in t.gameObject.GetComponents<Component>())
                    if (c is T && Usable(c)) return t.gameObject;
            return null;
        }

        /// Executes the event on the first object from root up that handles it, and returns that object.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            return Execute(handler, eventData, callbackFunction) ? handler : null;
        }
    }
}
