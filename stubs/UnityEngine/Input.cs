// Stand-in for UnityEngine.Input: one finger fed by the host (Engine.Touch/Drag/Release); the mouse mirrors it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Queue<(int kind, float x, float y)> queue = new Queue<(int, float, float)>();
        static bool down, had;
        static Touch touch;
        static Vector2 pos;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        internal static void Queue(int kind, float x, float y) => queue.Enqueue((kind, x, y));
        internal static void Reset() { queue.Clear(); down = had = false; touch = default; pos = default; keys.Clear(); keysDown.Clear(); keysUp.Clear(); }

        /// <summary>A finger down gets its own Began frame; moves in one frame merge into Moved; an up gives Ended for one frame.</summary>
        internal static void BeginFrame()
        {
            keysDown.Clear(); keysUp.Clear();
            if (had && touch.phase == TouchPhase.Ended) had = false;
            var last = pos; bool changed = false;
            while (queue.Count > 0)
            {
                var (kind, x, y) = queue.Peek();
                if (kind == 0)
                {
                    if (changed) break;
                    queue.Dequeue(); down = had = true; pos = last = new Vector2(x, y);
                    touch = new Touch { position = pos, rawPosition = pos, phase = TouchPhase.Began, tapCount = 1, deltaTime = Time.unscaledDeltaTime };
                    return;
                }
                if (kind == 1) { queue.Dequeue(); if (down) { pos = new Vector2(x, y); changed = true; } continue; }
                if (changed) break;
                queue.Dequeue();
                if (down) { down = false; touch.phase = TouchPhase.Ended; touch.deltaPosition = Vector2.zero; return; }
            }
            if (!down) return;
            touch.deltaPosition = pos - last; touch.position = pos;
            touch.phase = changed ? TouchPhase.Moved : TouchPhase.Stationary;
            touch.deltaTime = Time.unscaledDeltaTime;
        }

        public static int touchCount => had ? 1 : 0;
        public static Touch GetTouch(int index) => index == 0 && had ? touch : throw new System.ArgumentException("Index out of bounds.");
        public static Touch[] touches => had ? new[] { touch } : new Touch[0];
        public static bool touchSupported => true;
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Fixed at false here, though mousePosition and the mouse-button queries follow the
        /// simulated finger; Unity reports whether a mouse device is detected.
        /// </summary>
        public static bool mousePresent => false;
        public static Vector3 mousePosition => new Vector3(pos.x, pos.y, 0);
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool GetMouseButton(int button) => button == 0 && had && touch.phase != TouchPhase.Ended;
        public static bool GetMouseButtonDown(int button) => button == 0 && had && touch.phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && had && touch.phase == TouchPhase.Ended;
        public static bool anyKey => had || keys.Count > 0;
        public static bool anyKeyDown => GetMouseButtonDown(0) || keysDown.Count > 0;
        public static bool GetKey(KeyCode key) => keys.Contains(key) || (key == KeyCode.Mouse0 && GetMouseButton(0));
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key) || (key == KeyCode.Mouse0 && GetMouseButtonDown(0));
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key) || (key == KeyCode.Mouse0 && GetMouseButtonUp(0));
        /// <summary>
        /// GetAxis and GetAxisRaw return 0 for any name here; Unity reads the configured axis and
        /// throws ArgumentException for a name not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => 0;
        public static float GetAxisRaw(string axisName) => 0;
        /// <summary>
        /// The button queries return false for any name, where Unity throws ArgumentException for a
        /// button name that is not set up.
        /// </summary>
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
        /// <summary>
        /// Fixed at zero; Unity returns the device's accelerometer reading.
        /// </summary>
        public static Vector3 acceleration => Vector3.zero;
    }
}
