/*
 * Keeps a static list of cameras indexed by ECamera_Type. Create fills the list with placeholder
 * cameras, and AddCamera replaces them. Lookups fall back to Camera.main when the list is missing
 * or the slot is null. Create also limits the main camera's culling mask to the default layer and
 * hands its SceneCamera component to gtEventManager. Create must run before AddCamera, and Destroy
 * empties the list so a later Create can rebuild it.
 */
using UnityEngine;

using System.Collections.Generic;

namespace pellaNo.Manager
{
    public static class gtCameraManager
    {
        //--------------------------------------------------
        //--------------------------------------------------
        readonly public static int TransparentFXLayer = 1;
        /// <summary>
        /// Layer indices, used as bit positions: for example, DefaultLayer 0 gives culling mask 1
        /// &lt;&lt; 0 = 1.
        /// </summary>
        readonly public static int IgnoreRaycastLayer = 2;
        readonly public static int WaterLayer = 4;
        readonly public static int DefaultLayer = 0;
        readonly public static int UILayer = 5;

        //--------------------------------------------------
        //--------------------------------------------------
        public static UnityEngine.Camera Main
        {
            // Reads Camera.main on every access; nothing is cached here.
            get {return UnityEngine.Camera.main; }
        }
        public static UnityEngine.Camera Hud
        {
            // Goes through GetValidCamera, so a missing Hud camera logs an error and yields the
            // main camera instead of null.
            get { return GetValidCamera((int)(ECamera_Type.Hud)); }
        }

        // ---------------------------------------[ member variables ]

        private static List<UnityEngine.Camera> cameraList = null;
        /// <summary>
        /// Guards Create so a second call keeps the existing list; Destroy resets it.
        /// </summary>
        private static bool initialized = false;

        //--------------------------------------------------
        //--------------------------------------------------
        // this function descibes the camera list
        public static void Create()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;

            // Capacity is set to the number of camera types, and AddCamera compares indices
            // against this capacity.
            cameraList = new List<UnityEngine.Camera>((int)ECamera_Type.Count);

            for (int i = 0; i < (int)ECamera_Type.Count; ++i )
            {
                // Placeholder cameras fill every slot so AddCamera can assign by index without
                // growing the list.
                cameraList.Add(new UnityEngine.Camera());
            }

            // Mask 1 << 0 = 1, so the main camera renders only layer 0. Create needs a main camera
            // to exist at this point.
            Main.cullingMask = 1 << DefaultLayer;
            gtEventManager.sceneCamera = Main.GetComponent<Objects.SceneCamera>();
        }

        //--------------------------------------------------
        // this function destroys the camera manager.
        public static void Destroy()
        {
            initialized = false;
            cameraList.Clear();
            cameraList = null;
        }

        //--------------------------------------------------
        //--------------------------------------------------
        public static void AddCamera(ECamera_Type type, UnityEngine.Camera camera)
        {
            // Types at or beyond the list capacity are ignored silently, and Create must have run
            // first.
            if ((int)type >= cameraList.Capacity)
            {
                return;
            }

            // make sure to always clear the depth buffer for the main game camera.
            if (type == ECamera_Type.MasterScene)
            {
                // The MasterScene camera gets a near clip plane of 0 before it is stored.
                camera.nearClipPlane = 0f;
            }

            cameraList[(int)type] = camera; 
        }

        /// <summary>
        /// Null cameras are ignored. Otherwise the camera becomes a disabled, full-viewport
        /// orthographic camera spanning depth 0 to 1000 that clears nothing.
        /// </summary>
        public static void ResetCamera(UnityEngine.Camera camera)
        {
            if (camera == null)
            {
                return;
            }
            camera.clearFlags = CameraClearFlags.Nothing; // don't clear anything.
            camera.orthographic = true;
            camera.nearClipPlane = 0f;
            camera.farClipPlane = 1000;
            camera.enabled = false;
            camera.rect = new UnityEngine.Rect(0f, 0f, 1f, 1f);
        }

        public static UnityEngine.Camera GetCamera(ECamera_Type type)
        {
            return GetValidCamera((int)type);
        }

        public static UnityEngine.Camera GetCamera(int type)
        {
            return GetValidCamera(type);
        }

        //--------------------------------------------------
        // helpers
        //--------------------------------------------------
        private static UnityEngine.Camera GetValidCamera(int type)
        {
            // When the list is null or the slot is empty, an error is logged and Camera.main is
            // returned. The type must be below ECamera_Type.Count, because indexing is not
            // range-checked.
            if (cameraList == null || cameraList[type] == null)
            {
                gtLogger.LogError("managers", BlErrorCode.kBadOperation, string.Empty);
                return UnityEngine.Camera.main;
            }
            return cameraList[type];
        }
    }


}
