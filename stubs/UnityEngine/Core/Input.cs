// Stand-in for Unity's engine: UnityEngine.Input, Touch, TouchPhase and KeyCode - no device here: no touches, keys
// or mouse buttons.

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
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }
}
