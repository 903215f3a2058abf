// Stand-in for Unity's engine: UnityEngine.Input, Touch, TouchPhase and KeyCode - no device here: no touches, keys
// or mouse buttons unless the host feeds them (EngineLoop.SetTouches / SetMouse / PressKey), for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None = 0, Escape = 27, R = 114 }

    public static class Input
    {
        static Touch[] s_Touches = new Touch[0];
        static readonly bool[] s_Mouse = new bool[3], s_MouseDown = new bool[3], s_MouseUp = new bool[3];
        static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static bool GetMouseButton(int button) { return s_Mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

        internal static void SetTouches(Touch[] touches) { s_Touches = touches ?? new Touch[0]; }
        internal static void SetMouse(Vector3 position, bool down)
        {
            mousePosition = position;
            s_MouseDown[0] = down && !s_Mouse[0];
            s_MouseUp[0] = !down && s_Mouse[0];
            s_Mouse[0] = down;
        }
        internal static void PressKey(KeyCode key) { s_KeysUp.Add(key); }

        // Fed input lasts one frame; a held mouse button stays held.
        internal static void EndFrame()
        {
            s_Touches = new Touch[0];
            s_MouseDown[0] = s_MouseUp[0] = false;
            s_KeysUp.Clear();
        }
    }
}
