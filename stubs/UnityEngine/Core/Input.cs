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

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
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

    public enum KeyCode { Escape = 27, Mouse0 = 323 }
}
