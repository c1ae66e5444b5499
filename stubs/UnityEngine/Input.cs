// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): input with no device; the start (from its input file) and tests set the mouse, keys and touches.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress, NintendoNetworkAccount }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Menu = 319, Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
        static int s_stateFrame;
        static readonly List<Touch> s_touches = new List<Touch>();

        /// Settable by tests: where the mouse is.
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Settable here, unlike Unity, where mouseScrollDelta is read-only and comes from the
        /// device each frame.
        /// </summary>
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool anyKeyDown => Fresh() && s_down.Count > 0;

        public static int touchCount => Fresh() ? s_touches.Count : 0;
        public static Touch GetTouch(int index) => Fresh() ? s_touches[index] : default;

        /// Stand-in only: a finger goes down (Began), moves (Moved) or lifts (Ended); a lifted finger is gone the next frame.
        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            Fresh();
            int i = s_touches.FindIndex(t => t.fingerId == fingerId);
            var touch = new Touch { fingerId = fingerId, position = position, phase = phase };
            if (i < 0) s_touches.Add(touch); else s_touches[i] = touch;
        }

        /// Stand-in only: presses or releases a key / mouse button; GetKeyDown sees it during the current frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            Fresh();
            if (pressed && s_held.Add(key)) s_down.Add(key);
            if (!pressed && s_held.Remove(key)) s_up.Add(key);
        }
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);

        /// <summary>
        /// Unity refreshes input once per frame before scripts run. This stub refreshes lazily
        /// instead: the first query or setter call in a new Time.frameCount clears the down/up
        /// sets, drops Ended and Canceled touches and marks the remaining touches Stationary.
        /// </summary>
        static bool Fresh()
        {
            if (s_stateFrame != Time.frameCount)
            {
                s_down.Clear(); s_up.Clear(); s_stateFrame = Time.frameCount;
                s_touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
                for (int i = 0; i < s_touches.Count; i++) s_touches[i] = new Touch { fingerId = s_touches[i].fingerId, position = s_touches[i].position, phase = TouchPhase.Stationary };
            }
            return true;
        }
        internal static void Reset()
        {
            s_held.Clear(); s_down.Clear(); s_up.Clear(); s_touches.Clear();
            mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero;
        }

        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Fresh() && s_down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Fresh() && s_up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
    }
}
