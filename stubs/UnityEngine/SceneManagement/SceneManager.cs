// Stand-in for Unity's engine: UnityEngine.SceneManagement.SceneManager and Scene - bookkeeping of the loaded scene.
// Loading a scene (at the end of the frame, as Unity does) destroys the objects not kept by DontDestroyOnLoad, makes
// the named scene the active one, lets the host create its objects (EngineLoop.SceneLoading) and sends
// OnLevelWasLoaded. Scene files are not read: there are none.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string m_Name;
        internal Scene(string name) { m_Name = name; }

        public string name { get { return m_Name; } }
        public bool IsValid() { return m_Name != null; }

        public static bool operator ==(Scene a, Scene b) { return a.m_Name == b.m_Name; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Name != b.m_Name; }
        public override bool Equals(object o) { return o is Scene && ((Scene)o).m_Name == m_Name; }
        public override int GetHashCode() { return m_Name != null ? m_Name.GetHashCode() : 0; }
    }

    public static class SceneManager
    {
        internal static readonly List<string> s_BuildScenes = new List<string>();
        static string s_Active = "";
        static readonly Queue<string> s_Pending = new Queue<string>();

        public static Scene GetActiveScene() { return new Scene(s_Active); }
        public static Scene GetSceneByName(string name) { return name == s_Active ? new Scene(name) : default(Scene); }

        public static void LoadScene(string sceneName)
        {
            if (!CanLoad(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            s_Pending.Enqueue(sceneName);
        }

        // A scene can be loaded when it is in the host's build list (any name while the host has given no list).
        internal static bool CanLoad(string name)
        {
            return !string.IsNullOrEmpty(name) && (s_BuildScenes.Count == 0 || s_BuildScenes.Contains(name));
        }

        internal static void SetBuildScenes(string[] names)
        {
            s_BuildScenes.Clear();
            s_BuildScenes.AddRange(names);
            if (names.Length > 0) s_Active = names[0];
        }

        // Called by the frame loop at the end of a frame.
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                string name = s_Pending.Dequeue();
                foreach (var go in Lifecycle.AllGameObjects())
                    if (go.transform.parent == null && !go.m_DontDestroy) Object.DestroyImmediate(go);
                s_Active = name;
                var build = EngineLoop.SceneLoading;
                if (build != null)
                {
                    try { build(name); } catch (Exception e) { Debug.LogException(e); }
                }
                int index = s_BuildScenes.IndexOf(name);
                foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                    if (mb.m_Running) Messages.Call(mb, "OnLevelWasLoaded", index, true);
            }
        }
    }
}
