/*
 * Acts as a static hub for touch and custom events. Registration, removal and raising of callbacks
 * are delegated to one shared gtEventHandler. It also keeps a stack of object ids that claim
 * exclusive touch, and it tracks registered scene objects, dropping each one when it raises
 * Destroyed. Update, called once per frame, picks a path by platform: non-mobile platforms go to
 * HandlePcInput, and mobile platforms with at least one touch go to HandleMobileInput, where touch
 * counts toggle a scene hud and the debug console. The sceneCamera slot is filled by
 * gtCameraManager.Create.
 */
using System.Collections.Generic;

using UnityEngine;

using pellaNo.Objects;

using System.Reflection;

using pellaNo.gtDebug;

namespace pellaNo.Manager
{
    public static class gtEventManager
    {
        public class TouchData
        {
            public Vector3 LastTouch = Vector3.zero;
            public bool HasMouseDown = false;
            public int CurrentSelection = -1;
            public gtSceneObject CurrentTouch;
            public bool hasSpriteTouch = false;
            public int spriteName;
        }

        public static readonly int kMouseLeftClick = 0;

        /// <summary>
        /// Passed as screen coordinates to ScreenToWorldPoint in GetInputPosition and exposed
        /// unchanged through ActualTouchPosition.
        /// </summary>
        private static Vector3 viewportTouchPosition;
        /// <summary>
        /// Used as a stack: the last entry is the current exclusive owner, and the same id may be
        /// pushed more than once.
        /// </summary>
        private static readonly List<int> exclusiveTouchObjectList = new List<int>();
        /// <summary>
        /// Scene objects registered through AddSceneObject; OnSceneObjectDestroy removes them when
        /// they are destroyed.
        /// </summary>
        private static readonly List<gtSceneObject> activeSceneObjectList = new List<gtSceneObject>();
        private static TouchData currentTouchInfo = new TouchData();

        private static readonly gtEventHandler eventHandler = new gtEventHandler();
        private static pellaNo.Objects.SceneCamera currentSceneCamera = null;

        /// <summary>
        /// Tracks whether the touch gesture opened the debug console, so three touches open it and
        /// two close it.
        /// </summary>
        private static bool mobileHasConsoleOpen = false;

        /// <summary>
        /// Cached after the first successful Find, so the lookup runs again only while it is still
        /// null.
        /// </summary>
        private static GameObject sceneHud = null;

        public static Vector3 ActualTouchPosition
        {
            get { return viewportTouchPosition; }
        }

        public static Objects.SceneCamera sceneCamera
        {
            get { return currentSceneCamera; }
            set { currentSceneCamera = value; }
        }

        /// <summary>
        /// The four listed mobile platforms take the touch path, but only when at least one touch
        /// is down; every other platform takes the PC path every frame.
        /// </summary>
        public static void Update()
        {
            // for touch platforms we only care about touches.
            if (Application.platform != RuntimePlatform.IPhonePlayer &&
                Application.platform != RuntimePlatform.Android &&
                Application.platform != RuntimePlatform.BlackBerryPlayer &&
                Application.platform != RuntimePlatform.WP8Player)
            {
                HandlePcInput();
            }
            else if (Input.touchCount > 0)
            {
                HandleMobileInput();
            }
        }

        /// <summary>
        /// Duplicates are allowed; each push adds another entry on top.
        /// </summary>
        public static void PushExclusiveTouch(int objId)
        {
            exclusiveTouchObjectList.Add(objId);
        }

        /// <summary>
        /// Removes every occurrence of objId, not just the top one, restarting the scan after each
        /// removal. For example, [3, 5, 3] popped with 3 leaves [5].
        /// </summary>
        public static void PopExclusiveTouch(int objId)
        {
            bool done = false;
            while (!done)
            {
                done = true;
                for (int i = 0; i < exclusiveTouchObjectList.Count; ++i)
                {
                    if (exclusiveTouchObjectList[i] == objId)
                    {
                        exclusiveTouchObjectList.RemoveAt(i);
                        done = false;
                        break;
                    }
                }
            }

        }
        public static void PopAllExclusiveTouch()
        {
            exclusiveTouchObjectList.Clear();
        }
        public static bool HasExclusiveTouch()
        {
            return exclusiveTouchObjectList.Count > 0;
        }

        public static void AddTouchUpListener(gtEventHandler.CallbackFunction func, System.Object userData)
        {
            // The touch listener helpers register under the ETouchEvent_Type key with the trailing
            // flag set to true, as AddCallback(Enum, CallbackFunction, object) does.
            eventHandler.AddCallback(ETouchEvent_Type.Up, func, userData, true);
        }

        public static void AddTouchMoveListener(gtEventHandler.CallbackFunction func, object userData)
        {
            eventHandler.AddCallback(ETouchEvent_Type.Move, func, userData, true);
        }

        public static void AddTouchDownListener(gtEventHandler.CallbackFunction func, object userData)
        {
            eventHandler.AddCallback(ETouchEvent_Type.Down, func, userData, true);
        }


        public static void AddCallback(System.Enum type, gtEventHandler.CallbackFunction func, object userData)
        {
            eventHandler.AddCallback(type, func, userData, true);
        }

        public static void AddCallback(System.Enum type, MethodInfo method, object userData)
        {
            eventHandler.AddCallback(type, method, userData);
        }
        public static void RemoveCallbacks(System.Enum type)
        {
            eventHandler.RemoveCallbacks(type);
        }
        public static void RemoveCallbacks(System.Enum type, gtEventHandler.CallbackFunction func)
        {
            eventHandler.RemoveCallbacks(type, func);
        }

        public static void Raise(gtEvent pEvent)
        {
            eventHandler.Raise(pEvent);
        }

        public static void AddSceneObject(gtSceneObject obj)
        {
            activeSceneObjectList.Add(obj);
            // Subscribes to the object's Destroyed event so the list entry is removed
            // automatically; duplicate registrations are not checked.
            obj.AddCallback(EObjectEvent_Type.Destroyed, OnSceneObjectDestroy, null);
        }

        public static Vector3 GetInputPosition(UnityEngine.Camera useCamera = null)
        {
            // A null camera falls back to the main camera; if that is also missing, the world
            // origin is returned.
            if (useCamera == null)
            {
                useCamera = gtCameraManager.Main;
            }

            if (useCamera == null)
            {
                return Vector3.zero;
            }
            return useCamera.ScreenToWorldPoint(viewportTouchPosition);
        }
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        #region Process User Input
        #region helper_functions
        private static int GetCurrentExclusiveTouch()
        {
            // Returns -1 when no object holds exclusive touch, otherwise the most recently pushed
            // id.
            if (exclusiveTouchObjectList.Count == 0)
            {
                return -1;
            }
            return exclusiveTouchObjectList[exclusiveTouchObjectList.Count - 1];
        }
        #endregion
        #region member_delegates

        private static void OnSceneObjectDestroy(gtEvent pEvent)
        {
            // Matches by UniqueId and removes only the first matching entry.
            gtSceneObject sceneObj = pEvent.Target.GetComponent<gtSceneObject>();

            // removed touched object if it because invalidated
            if (sceneObj != null)
            {
                for (int i = 0; i < activeSceneObjectList.Count; ++i)
                {
                    if (activeSceneObjectList[i].UniqueId == sceneObj.UniqueId)
                    {
                        activeSceneObjectList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        #endregion
        #region platform_specific

        private static void HandlePcInput()
        {

        }


        private static void HandleMobileInput()
        {

            // The hud gesture applies only in non-debug builds when the "debug" variable is 99:
            // four touches show the hud, five hide it, and fewer than four do nothing.
            if (gtVariableTable.IsInititialized() && gtVariableTable.GetValue("debug") == 99 && !Debug.isDebugBuild) // display hud
            {
                if (Input.touchCount > 3)
                {
                    if (sceneHud == null)
                    {
                        sceneHud = GameObject.Find("/SceneHudCanvas");
                    }
                    if (sceneHud == null)
                    {
                        return;
                    }
                    if (Input.touchCount == 4)
                    {
                        sceneHud.SetActive(true);
                    }
                    else if (Input.touchCount == 5)
                    {
                        sceneHud.SetActive(false);
                    }
                }
            }

            // In debug builds, three touches on the options_menu scene open the console. Once it
            // is open, two touches call Display again and clear the flag.
            if (!mobileHasConsoleOpen && Input.touchCount == 3 && Debug.isDebugBuild)
            {
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "options_menu")
                {
                    mobileHasConsoleOpen = true;
                    gtDebugConsole.Display();
                }
            }
            else if (mobileHasConsoleOpen && Input.touchCount == 2 && Debug.isDebugBuild)
            {
                mobileHasConsoleOpen = false;
                gtDebugConsole.Display();
            }
        }
        #endregion
        #endregion
    }
}
