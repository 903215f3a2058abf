// Stand-in for Unity's engine: UnityEngine.UI graphics - Graphic, MaskableGraphic, Text, Image and RawImage.
// Nothing is drawn; each keeps what the code sets (text, font, sprite, texture, colour, fill) and reads back.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // One vertex of a UI mesh.
    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        UnityAction m_OnDirtyLayoutCallback;
        readonly List<UIVertex> m_Vbo = new List<UIVertex>();

        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        // No default white texture: a graphic with nothing to show has none.
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

        public void RegisterDirtyLayoutCallback(UnityAction action) { m_OnDirtyLayoutCallback += action; }

        protected void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); }
        protected void SetLayoutDirty() { if (m_OnDirtyLayoutCallback != null) m_OnDirtyLayoutCallback(); }
        // The mesh is rebuilt at once (nothing draws it): the vertices the graphic fills are kept.
        protected void SetVerticesDirty() { OnFillVBO(m_Vbo); }

        // The pre-5.2 mesh hook: fills the list with the graphic's vertices; a plain graphic has none.
        protected virtual void OnFillVBO(List<UIVertex> vbo) { vbo.Clear(); }

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string m_Text = string.Empty;
        Font m_Font;
        int m_FontSize = 14;
        FontStyle m_FontStyle = FontStyle.Normal;
        TextAnchor m_Alignment = TextAnchor.UpperLeft;
        float m_LineSpacing = 1f;
        int m_MaxSize = 40;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }
        public Font font { get { return m_Font; } set { if (m_Font == value) return; m_Font = value; SetAllDirty(); } }
        public int fontSize { get { return m_FontSize; } set { if (m_FontSize == value) return; m_FontSize = value; SetAllDirty(); } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { if (m_FontStyle == value) return; m_FontStyle = value; SetAllDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { if (m_Alignment == value) return; m_Alignment = value; SetAllDirty(); } }
        public float lineSpacing { get { return m_LineSpacing; } set { if (m_LineSpacing == value) return; m_LineSpacing = value; SetAllDirty(); } }
        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; SetAllDirty(); } }

        // No glyphs are laid out: a character is taken as half the font size wide, a line as the font size times
        // the spacing high, and lines wrap at the rect's width.
        float CharWidth { get { return m_FontSize * 0.5f; } }
        string[] Lines { get { return m_Text.Split('\n'); } }
        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (var line in Lines) longest = Math.Max(longest, line.Length);
                return longest * CharWidth;
            }
        }
        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0f;
                int count = 0;
                foreach (var line in Lines)
                {
                    float w = line.Length * CharWidth;
                    count += width > 0f ? Math.Max(1, Mathf.CeilToInt(w / width)) : 1;
                }
                return count * m_FontSize * m_LineSpacing;
            }
        }
    }

    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1f;
        int m_FillOrigin;

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public int fillOrigin { get { return m_FillOrigin; } set { m_FillOrigin = value; SetVerticesDirty(); } }

        public override Texture mainTexture { get { return m_Sprite != null ? m_Sprite.texture : base.mainTexture; } }

        // The sprite's own pixel size.
        public override void SetNativeSize()
        {
            if (m_Sprite == null || rectTransform == null) return;
            rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        Texture m_Texture;

        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); } }
        public override Texture mainTexture { get { return m_Texture != null ? m_Texture : base.mainTexture; } }
    }
}
