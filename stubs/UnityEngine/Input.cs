// Unity engine stand-in: Input (mouse, touches, keys, acceleration) as fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public float deltaTime { get; internal set; }
        public int tapCount { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return InputState.mousePosition; } }
        public static Vector3 acceleration { get { return InputState.acceleration; } }
        public static Touch[] touches { get { return (Touch[])InputState.touches.Clone(); } }
        /// <summary>
        /// Pointer presses also show up here as a single touch with fingerId 0 on any platform,
        /// while Unity reports touches only from touch hardware.
        /// </summary>
        public static int touchCount { get { return InputState.touches.Length; } }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 is modeled, so other buttons always read false; Unity also reports the
            // right (1) and middle (2) buttons.
            return button == 0 && InputState.held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && InputState.downThisFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && InputState.upThisFrame;
        }

        public static bool GetKey(KeyCode key)
        {
            return InputState.keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return InputState.keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return InputState.keysUp.Contains(key);
        }
    }

    // The pointer and key events the host queued, applied at the start of the next frame.
    internal static class InputState
    {
        enum PointerKind { Down, Move, Up }

        static readonly List<(PointerKind kind, Vector2 pos)> pointerQueue = new List<(PointerKind, Vector2)>();
        static readonly List<(KeyCode key, bool down, bool press)> keyQueue = new List<(KeyCode, bool, bool)>();
        static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();

        internal static Vector3 mousePosition;
        internal static Vector3 acceleration;
        internal static bool held;
        internal static bool downThisFrame;
        internal static bool upThisFrame;
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        internal static void PointerDown(Vector2 p) { pointerQueue.Add((PointerKind.Down, p)); }
        internal static void PointerMove(Vector2 p) { pointerQueue.Add((PointerKind.Move, p)); }
        internal static void PointerUp(Vector2 p) { pointerQueue.Add((PointerKind.Up, p)); }
        internal static void PressKey(KeyCode k) { keyQueue.Add((k, true, true)); }
        internal static void HoldKey(KeyCode k, bool down) { keyQueue.Add((k, down, false)); }

        internal static void BeginFrame()
        {
            downThisFrame = false;
            upThisFrame = false;
            keysDown.Clear();
            keysUp.Clear();
            foreach (KeyCode k in releaseNext)
                if (keysHeld.Remove(k)) keysUp.Add(k);
            releaseNext.Clear();
            foreach (var e in keyQueue)
            {
                if (e.down)
                {
                    if (keysHeld.Add(e.key)) keysDown.Add(e.key);
                    if (e.press) releaseNext.Add(e.key);
                }
                else if (keysHeld.Remove(e.key))
                    keysUp.Add(e.key);
            }
            keyQueue.Clear();

            Vector2 before = mousePosition;
            foreach (var e in pointerQueue)
            {
                mousePosition = new Vector3(e.pos.x, e.pos.y, 0f);
                if (e.kind == PointerKind.Down) { held = true; downThisFrame = true; }
                else if (e.kind == PointerKind.Up) { held = false; upThisFrame = true; }
            }
            pointerQueue.Clear();

            Vector2 now = mousePosition;
            if (downThisFrame || held || upThisFrame)
            {
                TouchPhase phase;
                if (downThisFrame) phase = TouchPhase.Began;
                else if (upThisFrame) phase = TouchPhase.Ended;
                else if (now != before) phase = TouchPhase.Moved;
                else phase = TouchPhase.Stationary;
                Touch t = new Touch();
                t.fingerId = 0;
                t.position = now;
                t.deltaPosition = downThisFrame ? Vector2.zero : now - before;
                t.deltaTime = Time.deltaTime;
                // Always 1 here; Unity counts quick successive taps at the same spot.
                t.tapCount = 1;
                t.phase = phase;
                touches = new Touch[] { t };
            }
            else
                touches = new Touch[0];
        }

        internal static void Reset()
        {
            pointerQueue.Clear();
            keyQueue.Clear();
            releaseNext.Clear();
            keysHeld.Clear();
            keysDown.Clear();
            keysUp.Clear();
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
            held = downThisFrame = upThisFrame = false;
            touches = new Touch[0];
        }
    }
}
