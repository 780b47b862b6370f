// Stand-in for UnityEngine.Input: keys and the mouse, fed by the host (or a test) between frames through
// the Feed* methods. A press or release shows in GetKeyDown/Up and GetMouseButtonDown/Up for the one frame
// that follows it.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly List<System.Action> s_Queue = new List<System.Action>();

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled { get; set; }
        public static bool anyKey { get { return s_Held.Count > 0; } }
        public static bool anyKeyDown { get { return s_Down.Count > 0; } }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButton(int button) { return s_Held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }

        /// <summary>Presses a key before the next frame.</summary>
        public static void FeedKeyDown(KeyCode key) { s_Queue.Add(() => { if (s_Held.Add(key)) s_Down.Add(key); }); }

        /// <summary>Releases a key before the next frame.</summary>
        public static void FeedKeyUp(KeyCode key) { s_Queue.Add(() => { if (s_Held.Remove(key)) s_Up.Add(key); }); }

        /// <summary>Moves the mouse (or finger) before the next frame.</summary>
        public static void FeedMousePosition(Vector3 position) { s_Queue.Add(() => mousePosition = position); }

        internal static void ResetState()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Queue.Clear();
            mousePosition = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            foreach (System.Action a in s_Queue.ToArray()) a();
            s_Queue.Clear();
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }
}
