// Stand-in for Unity's engine: cameras, canvases and renderers. Nothing is drawn; each keeps the settings the
// code makes, and a camera maps between screen and world points as an orthographic camera with no rotation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Camera : Behaviour
    {
        float m_Aspect = -1f;

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>()) if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        // The viewport, normalised to the screen.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect
        {
            get
            {
                float w = TargetWidth, h = TargetHeight;
                return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
            }
            set
            {
                float w = TargetWidth, h = TargetHeight;
                if (w > 0f && h > 0f) rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }
        float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // The pixel rect's width over its height unless the code set one.
        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                var r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            set { m_Aspect = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var r = pixelRect;
            var v = new Vector3(r.width > 0f ? (position.x - r.x) / r.width : 0f, r.height > 0f ? (position.y - r.y) / r.height : 0f, position.z);
            var p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3((position.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (position.y - p.y) / (2f * orthographicSize) + 0.5f, position.z - p.z);
        }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class CanvasRenderer : Component { }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }
        public Bounds bounds { get; set; }
        public Material material
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length > 0) m_Materials[0] = value; else m_Materials = new[] { value }; }
        }
        public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value ?? new Material[0]; } }
    }

    public class MeshRenderer : Renderer { }

    // Immediate-mode drawing and native render events: nothing is drawn.
    public static class GL
    {
        public const int QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
        public static void IssuePluginEvent(int eventID) { }
    }

    public static class QualitySettings
    {
        static int s_Level;
        public static void SetQualityLevel(int index) { s_Level = index; }
    }
}
