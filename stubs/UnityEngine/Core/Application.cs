// Stand-in for Unity's engine: UnityEngine.Application - the player's paths (under folders of this machine: the game's
// shipped data in UNITY_DATA_PATH, default <program folder>/Data; saves and caches in UNITY_PERSISTENT_PATH, default
// <local application data>/UnityStandIn), platform, level bookkeeping (old Application.LoadLevel API over
// SceneManager), log callbacks, OpenURL (recorded, not opened) and Quit (a request the host sees).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static bool s_QuitRequested;
        static LogCallback s_RegisteredCallback;
        public static readonly List<string> openedURLs = new List<string>();

        static string Folder(string env, string fallback, params string[] parts)
        {
            string root = Environment.GetEnvironmentVariable(env);
            if (string.IsNullOrEmpty(root)) root = fallback;
            string path = root;
            foreach (var p in parts) path = Path.Combine(path, p);
            Directory.CreateDirectory(path);
            return path;
        }
        static string PersistentRoot { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityStandIn"); } }

        public static string dataPath { get { return Folder("UNITY_DATA_PATH", Path.Combine(AppContext.BaseDirectory, "Data")); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Folder("UNITY_PERSISTENT_PATH", PersistentRoot, "persistent"); } }
        public static string temporaryCachePath { get { return Folder("UNITY_PERSISTENT_PATH", PersistentRoot, "cache"); } }

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static string version { get; set; } = "1.0";
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        // ---- levels (the old API) ----
        public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneManager.CanLoad(levelName); }

        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL: " + url); }
        public static void ExternalCall(string functionName, params object[] args) { }
        public static void Quit() { s_QuitRequested = true; }

        public static void RegisterLogCallback(LogCallback handler) { s_RegisteredCallback = handler; }
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var r = s_RegisteredCallback;
            if (r != null) r(condition, stackTrace, type);
        }
    }
}
