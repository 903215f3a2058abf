// Stand-in for Unity's engine: UnityEngine.SceneManagement.SceneManager and Scene - bookkeeping of the loaded scene.
// Loading a scene (at the end of the frame, as Unity does) destroys the objects not kept by DontDestroyOnLoad, makes
// the named scene the active one, lets the host create its objects (EngineLoop.SceneLoading) and sends
// OnLevelWasLoaded. Scene files are not read: there are none.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }

        public int handle { get { return m_Handle; } }
        public bool IsValid() { return SceneManager.s_Loaded.ContainsKey(m_Handle) || m_Handle == SceneManager.DontDestroyHandle; }
        public bool isLoaded { get { return IsValid(); } }
        public string name { get { return m_Handle == SceneManager.DontDestroyHandle ? "DontDestroyOnLoad" : (IsValid() ? SceneManager.s_Loaded[m_Handle] : null); } }
        public string path { get { return IsValid() ? "Assets/" + name + ".unity" : ""; } }
        public int buildIndex { get { return IsValid() ? SceneManager.s_BuildScenes.IndexOf(name) : -1; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (var go in Lifecycle.AllGameObjects())
                if (go.transform.parent == null && go.scene.m_Handle == m_Handle) list.Add(go);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public override bool Equals(object o) { return o is Scene && ((Scene)o).m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal const int DontDestroyHandle = -1;
        internal static readonly List<string> s_BuildScenes = new List<string>();
        internal static readonly Dictionary<int, string> s_Loaded = new Dictionary<int, string> { { 1, "" } };
        internal static int ActiveHandle = 1;
        static int s_NextHandle = 2;
        static readonly List<KeyValuePair<string, LoadSceneMode>> s_Pending = new List<KeyValuePair<string, LoadSceneMode>>();
        static readonly List<AsyncOperation> s_PendingOps = new List<AsyncOperation>();

        public static int sceneCount { get { return s_Loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return s_BuildScenes.Count; } }
        public static Scene GetActiveScene() { return new Scene(ActiveHandle); }
        public static bool SetActiveScene(Scene scene) { if (!scene.IsValid()) return false; ActiveHandle = scene.handle; return true; }
        public static Scene GetSceneAt(int index) { return new Scene(new List<int>(s_Loaded.Keys)[index]); }
        public static Scene GetSceneByName(string name)
        {
            foreach (var p in s_Loaded) if (p.Value == name) return new Scene(p.Key);
            return new Scene(0);
        }
        public static Scene GetSceneByBuildIndex(int index)
        {
            return index >= 0 && index < s_BuildScenes.Count ? GetSceneByName(s_BuildScenes[index]) : new Scene(0);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Request(NameOf(sceneBuildIndex), mode); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Request(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!Request(sceneName, mode)) return null;
            var op = new AsyncOperation();
            s_PendingOps.Add(op);
            return op;
        }

        static string NameOf(int index) { return index >= 0 && index < s_BuildScenes.Count ? s_BuildScenes[index] : null; }

        // A scene can be loaded when it is in the host's build list (any name while the host has given no list).
        internal static bool CanLoad(string name)
        {
            return !string.IsNullOrEmpty(name) && (s_BuildScenes.Count == 0 || s_BuildScenes.Contains(name));
        }

        static bool Request(string name, LoadSceneMode mode)
        {
            if (!CanLoad(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            s_Pending.Add(new KeyValuePair<string, LoadSceneMode>(name, mode));
            return true;
        }

        internal static void SetBuildScenes(string[] names)
        {
            s_BuildScenes.Clear();
            s_BuildScenes.AddRange(names);
            if (names.Length > 0) s_Loaded[ActiveHandle] = names[0];
        }

        // Called by the frame loop at the end of a frame.
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                var req = s_Pending[0];
                s_Pending.RemoveAt(0);
                if (req.Value == LoadSceneMode.Single)
                {
                    foreach (var go in Lifecycle.AllGameObjects())
                        if (go.transform.parent == null && !go.m_DontDestroy) Object.DestroyImmediate(go);
                    s_Loaded.Clear();
                }
                int handle = s_NextHandle++;
                s_Loaded[handle] = req.Key;
                if (req.Value == LoadSceneMode.Single) ActiveHandle = handle;
                Time.s_LevelLoadTime = Time.time;
                int prev = ActiveHandle;
                ActiveHandle = handle;
                var build = EngineLoop.SceneLoading;
                if (build != null)
                {
                    try { build(req.Key); } catch (Exception e) { Debug.LogException(e); }
                }
                ActiveHandle = req.Value == LoadSceneMode.Single ? handle : prev;
                int index = s_BuildScenes.IndexOf(req.Key);
                foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                    if (mb.m_Running) Messages.Call(mb, "OnLevelWasLoaded", index, true);
            }
            foreach (var op in s_PendingOps.ToArray()) { s_PendingOps.Remove(op); op.Complete(); }
        }
    }
}
