/*
 * Each frame, Update first matches the finger table against the fingers currently down, then reads
 * the keys. Per-finger state lives in mFingers, keyed by finger id. A finger seen for the first
 * time is offered to the handlers, a finger that is gone is released to its owner, and a finger
 * that moved sends its delta to its owner. Add keeps both handler lists sorted by priority, and
 * each list is copied before dispatch, so handlers may add or remove themselves from inside a
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Reads touches (or the mouse as finger 0) and the keyboard each frame. Finger handlers are asked
/// in order of priority, highest first; the one that takes a finger down gets its drag and
/// release; a finger that goes down on a UI node is the UI's, and no handler gets it. Two fingers
/// make a pinch. Arrow keys and WASD raise OnMoveKeyDown with the direction every frame they are
/// held and OnMoveKeyUp when let go; every key pressed raises OnKeyDown, every key released
/// OnKeyUp.
/// </summary>
public class FingerGesturesCtrl : MonoBehaviour
{
    public delegate void MoveKeyHandler(float dx, float dy, float px, float py);
    public delegate void KeyHandler(KeyCode key);

    public event MoveKeyHandler OnMoveKeyDown;
    public event MoveKeyHandler OnMoveKeyUp;
    public event KeyHandler OnKeyDown;
    public event KeyHandler OnKeyUp;

    private class Entry<T>
    {
        public T Handler;
        public int Priority;
    }

    private class Finger
    {
        public FingerHandlerInterface Owner;
        public Vector2 Pos;
        public float DownTime;
    }

    private static readonly KeyCode[] sAllKeys = (KeyCode[])Enum.GetValues(typeof(KeyCode));

    private List<Entry<FingerHandlerInterface>> mFingerHandlers = new List<Entry<FingerHandlerInterface>>();
    private List<Entry<PinchHandlerInterface>> mPinchHandlers = new List<Entry<PinchHandlerInterface>>();
    private Dictionary<int, Finger> mFingers = new Dictionary<int, Finger>();
    private bool mPinching;
    private float mPinchDist;
    private Vector2 mPinch1, mPinch2;
    private bool mKeyMoving;

    /// <summary>
    /// Keeps the list sorted by descending priority: the new entry goes before the first lower one,
    /// so equal priorities stay in the order they were added. Example: with priorities 10, 5,
    /// adding 5 appends to give (10, 5, 5); adding 7 then inserts at index 1 to give (10, 7, 5, 5).
    /// The handler is removed first, so adding it again only moves it to its new priority.
    /// </summary>
    private static void Add<T>(List<Entry<T>> list, T h, int priority)
    {
        Remove(list, h);
        int i = list.FindIndex(e => e.Priority < priority);
        list.Insert(i < 0 ? list.Count : i, new Entry<T> { Handler = h, Priority = priority });
    }

    private static void Remove<T>(List<Entry<T>> list, T h)
    {
        list.RemoveAll(e => ReferenceEquals(e.Handler, h));
    }

    public void AddFingerHandler(FingerHandlerInterface h, int priority) { Add(mFingerHandlers, h, priority); }
    public void RemoveFingerHandler(FingerHandlerInterface h)
    {
        Remove(mFingerHandlers, h);
        // Fingers the removed handler owned keep their records but lose their owner, so their
        // later moves and release go to no one.
        foreach (var f in mFingers.Values)
        {
            if (f.Owner == h)
                f.Owner = null;
        }
    }
    public void AddPinchHandler(PinchHandlerInterface h, int priority) { Add(mPinchHandlers, h, priority); }
    public void RemovePinchHandler(PinchHandlerInterface h) { Remove(mPinchHandlers, h); }

    void Update()
    {
        UpdateFingers();
        UpdateKeys();
    }

    private void UpdateFingers()
    {
        var down = new Dictionary<int, Vector2>();
        // Fingers that went down on a UI node: the UI has them, the handlers don't.
        var onUI = new HashSet<int>();
        EventSystem ui = EventSystem.current;
        // Touches come first; the mouse stands in as finger 0 only when no touch is present.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);
                // An ended or cancelled touch is left out of down, so the loop below releases it
                // in this same frame.
                if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                    down[t.fingerId] = t.position;
                if (ui != null && ui.IsPointerOverGameObject(t.fingerId))
                    onUI.Add(t.fingerId);
            }
        }
        else if (Input.GetMouseButton(0))
        {
            down[0] = Input.mousePosition;
            if (ui != null && ui.IsPointerOverGameObject())
                onUI.Add(0);
        }

        // Releases are handled before new fingers. The keys are copied because entries are removed
        // during the loop.
        foreach (int id in new List<int>(mFingers.Keys))
        {
            if (!down.ContainsKey(id))
            {
                Finger f = mFingers[id];
                mFingers.Remove(id);
                // timeHeldDown is the seconds between the frame the finger was first seen and the
                // frame it was missed.
                if (f.Owner != null)
                    f.Owner.OnFingerUp(id, f.Pos, Time.time - f.DownTime);
            }
        }
        foreach (var kv in down)
        {
            Finger f;
            if (!mFingers.TryGetValue(kv.Key, out f))
            {
                f = new Finger { Pos = kv.Value, DownTime = Time.time };
                mFingers[kv.Key] = f;
                // The record is still kept, so while this finger stays down it is not offered to
                // the handlers on later frames either.
                if (onUI.Contains(kv.Key))
                    continue;
                // The first handler, in priority order, that returns true owns the finger; if none
                // does, the finger is tracked with no owner.
                foreach (var e in mFingerHandlers.ToArray())
                {
                    if (e.Handler.OnFingerDown(kv.Key, kv.Value))
                    {
                        f.Owner = e.Handler;
                        break;
                    }
                }
            }
            else if (f.Pos != kv.Value)
            {
                // A drag fires only when the position changed. The delta is new minus old, so a
                // move from (100, 200) to (110, 195) gives (10, -5).
                Vector2 delta = kv.Value - f.Pos;
                f.Pos = kv.Value;
                if (f.Owner != null)
                    f.Owner.OnDragMove(kv.Key, kv.Value, delta);
            }
        }
        UpdatePinch(down);
    }

    private void UpdatePinch(Dictionary<int, Vector2> down)
    {
        if (down.Count >= 2)
        {
            // The first two positions the dictionary enumerates form the pinch; fingers over UI
            // nodes count too.
            var e = down.Values.GetEnumerator();
            e.MoveNext(); Vector2 p1 = e.Current;
            e.MoveNext(); Vector2 p2 = e.Current;
            float dist = Vector2.Distance(p1, p2);
            // On the first frame with two fingers there is no move, because mPinching is still
            // false. After that, delta is this distance minus the last one, so 200 then 180 gives
            // -20. The first handler that returns true stops the rest.
            if (mPinching && dist != mPinchDist)
            {
                foreach (var h in mPinchHandlers.ToArray())
                {
                    if (h.Handler.OnPinchMove(p1, p2, dist - mPinchDist))
                        break;
                }
            }
            mPinching = true;
            mPinchDist = dist;
            mPinch1 = p1;
            mPinch2 = p2;
        }
        else if (mPinching)
        {
            // The pinch ends once fewer than two fingers are down; handlers get the last pair of
            // positions seen.
            mPinching = false;
            foreach (var h in mPinchHandlers.ToArray())
            {
                if (h.Handler.OnPinchEnd(mPinch1, mPinch2))
                    break;
            }
        }
    }

    private void UpdateKeys()
    {
        float dx = 0, dy = 0;
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) dx -= 1;
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) dx += 1;
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) dy -= 1;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) dy += 1;
        // Opposite keys cancel, so A with D gives dx 0. Diagonals are not normalised, so W with D
        // gives (1, 1). px and py are always 0.
        if (dx != 0 || dy != 0)
        {
            mKeyMoving = true;
            if (OnMoveKeyDown != null)
                OnMoveKeyDown(dx, dy, 0, 0);
        }
        else if (mKeyMoving)
        {
            // OnMoveKeyUp fires once, on the first frame after the direction falls back to zero,
            // including when opposite keys cancel.
            mKeyMoving = false;
            if (OnMoveKeyUp != null)
                OnMoveKeyUp(0, 0, 0, 0);
        }
        // All key codes are scanned for presses only on frames with a new press. Releases are
        // scanned every frame while OnKeyUp has a subscriber.
        if (OnKeyDown != null && Input.anyKeyDown)
        {
            foreach (KeyCode k in sAllKeys)
            {
                if (k != KeyCode.None && Input.GetKeyDown(k))
                    OnKeyDown(k);
            }
        }
        if (OnKeyUp != null)
        {
            foreach (KeyCode k in sAllKeys)
            {
                if (k != KeyCode.None && Input.GetKeyUp(k))
                    OnKeyUp(k);
            }
        }
    }
}
