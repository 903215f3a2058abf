// Stand-in for Unity's engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin), Gizmos, the
// full-screen movie player and the memory profiler. Nothing is drawn or played: styles keep their settings, a
// GUILayout button is never pressed, and the profiler reports the managed heap.
using System;

namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
    }

    public class GUISkin : ScriptableObject
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        static GUISkin s_Skin;
        public static int depth { get; set; }
        public static GUISkin skin
        {
            get { if (s_Skin == null) s_Skin = ScriptableObject.CreateInstance<GUISkin>(); return s_Skin; }
            set { s_Skin = value; }
        }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class GUILayout
    {
        public static void Label(string text, params object[] options) { }
        public static bool Button(string text, params object[] options) { return false; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class Handheld
    {
        // No movie is played; the call returns at once, as when the movie ends.
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
    }

    // The old UnityEngine.Profiler: the managed heap stands for Mono's.
    public static class Profiler
    {
        public static uint GetMonoHeapSize() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
        public static uint GetMonoUsedSize() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
        public static uint GetTotalAllocatedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalAllocatedBytes()); }
        // No native sizes are known.
        public static int GetRuntimeMemorySize(Object o) { return 0; }
    }
}
