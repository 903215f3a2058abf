// Stand-in for Unity's engine: UnityEngine.Screen, SystemInfo and TouchScreenKeyboard - the device as seen
// by the game: a fixed screen the host may resize, this machine's identity and memory, no on-screen keyboard.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = PlayerPrefs.GetString("__deviceUniqueIdentifier", "");
                if (id.Length == 0) { id = Guid.NewGuid().ToString("N"); PlayerPrefs.SetString("__deviceUniqueIdentifier", id); PlayerPrefs.Save(); }
                return id;
            }
        }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public class TouchScreenKeyboard
    {
        public static bool visible { get { return false; } }
        public string text { get; set; }
        public bool done { get { return true; } }
        public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
    }
}
