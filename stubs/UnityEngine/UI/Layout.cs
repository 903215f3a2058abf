// Stand-in for Unity's engine: UnityEngine.UI ScrollRect, Mask, CanvasScaler and GraphicRaycaster. Nothing is
// scrolled, clipped, scaled or hit-tested; each keeps the settings the code makes.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        RectTransform m_Content;
        bool m_Horizontal = true;
        Vector2 m_Velocity;
        Vector2 m_NormalizedPosition;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public float horizontalNormalizedPosition { get { return m_NormalizedPosition.x; } set { m_NormalizedPosition.x = value; } }
    }

    public class Mask : UIBehaviour { }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }

        ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        Vector2 m_ReferenceResolution = new Vector2(800, 600);
        ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        float m_MatchWidthOrHeight;
        float m_ReferencePixelsPerUnit = 100f;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public ScreenMatchMode screenMatchMode { get { return m_ScreenMatchMode; } set { m_ScreenMatchMode = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
        public float referencePixelsPerUnit { get { return m_ReferencePixelsPerUnit; } set { m_ReferencePixelsPerUnit = value; } }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        protected GraphicRaycaster() { }
    }
}
