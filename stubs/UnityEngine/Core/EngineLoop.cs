// Stand-in for Unity's engine: the player loop. Unity itself runs the frames; here the host program (start/) calls
// EngineLoop.Frame() in a loop. One frame: Time advances, Start for new scripts, FixedUpdate, Update,
// coroutines, LateUpdate, OnPostRender of each enabled camera's scripts, end-of-frame coroutines, delayed Destroy,
// then a requested scene load.
using System;
using System.Diagnostics;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly Stopwatch s_Clock = new Stopwatch();

        // The host creates the objects of a scene that is being loaded (after the old ones are gone, before
        // OnLevelWasLoaded): the stand-in has no scene files.
        public static Action<string> SceneLoading;

        // The scenes in build order; the first is the one the player starts in.
        public static void SetBuildScenes(params string[] sceneNames) { SceneManager.SetBuildScenes(sceneNames); }

        // Registers an asset that Resources.Load(path) returns: a prefab (a GameObject tree the host built, taken
        // out of the scene) or placeholder art.
        public static void AddAsset(string path, Object asset)
        {
            Resources.s_HostAssets[path.Trim('/')] = asset;
            var go = asset as GameObject;
            if (go != null) Lifecycle.MakeAsset(go);
        }

        // The engine's web requests to a host go to a base address instead, as a device's hosts file would send them:
        // <scheme>://<host>/<path> is fetched from <baseAddress>/<path>.
        public static void SetHost(string host, string baseAddress) { WWW.s_Hosts[host] = baseAddress.TrimEnd('/'); }

        // True once the game called Application.Quit.
        public static bool QuitRequested { get { return Application.s_QuitRequested; } }

        // One frame with the real time since the last frame.
        public static void Frame()
        {
            float dt = s_Clock.IsRunning ? (float)s_Clock.Elapsed.TotalSeconds : 0f;
            s_Clock.Restart();
            Frame(dt);
        }

        public static void Frame(float deltaTime)
        {
            // What the host destroyed between frames is gone before this frame's scripts run, as if destroyed at the
            // end of the last one.
            Lifecycle.ProcessPendingDestroys();
            Time.frameCount++;
            float dt = Mathf.Min(Mathf.Max(deltaTime, 0f), Time.maximumDeltaTime);
            Time.deltaTime = dt;
            Time.time += Time.deltaTime;

            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (mb.m_Running && !mb.m_Started && !mb.m_Destroyed) { mb.m_Started = true; Messages.Call(mb, "Start"); }

            float step = Time.fixedDeltaTime;
            while (step > 0f && Time.fixedTime + step <= Time.time)
            {
                Time.fixedTime += step;
                Send("FixedUpdate");
            }
            Send("Update");
            Coroutines.Tick(false);
            Send("LateUpdate");
            PostRender();
            Coroutines.Tick(true);
            Lifecycle.ProcessPendingDestroys();
            SceneManager.ProcessPending();
        }

        static void Send(string message)
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
                if (mb.m_Running && mb.m_Started && !mb.m_Destroyed) Messages.Call(mb, message);
        }

        // Each enabled camera has drawn (nothing): the enabled scripts on its object get OnPostRender, as in Unity.
        static void PostRender()
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
            {
                if (!mb.m_Running || !mb.m_Started || mb.m_Destroyed || Messages.Find(mb.GetType(), "OnPostRender", 0) == null) continue;
                var camera = mb.GetComponent<Camera>();
                if (camera != null && camera.isActiveAndEnabled) Messages.Call(mb, "OnPostRender");
            }
        }

        // The player goes to the background (true) or comes back (false).
        public static void Pause(bool paused)
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray())
            {
                if (!mb.m_Running) continue;
                Messages.Call(mb, "OnApplicationPause", paused, true);
                Messages.Call(mb, "OnApplicationFocus", !paused, true);
            }
        }

        // The player quits: OnApplicationQuit to every script, then every object is destroyed.
        public static void Quit()
        {
            foreach (var mb in Lifecycle.s_Behaviours.ToArray()) if (mb.m_Running) Messages.Call(mb, "OnApplicationQuit");
            foreach (var go in Lifecycle.AllGameObjects()) if (go.transform.parent == null) Object.DestroyImmediate(go);
            PlayerPrefs.Save();
        }
    }
}
