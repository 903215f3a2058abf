/*
 * Abstract base for drag handles that edit a target rect. It holds shared size limits and a saved
 * flag for one level of undo; subclasses implement the drag callbacks plus OnSave and OnUndo.
 */
using UnityEngine;

public abstract class StarRectTransformWidget : MonoBehaviour {

    /// <summary>
    /// Size bounds in rect units. StarUniformResizer rejects sizes outside them, while
    /// StarWidthResizer clamps to them.
    /// </summary>
    public static readonly float minSize = 64.0f;
    public static readonly float maxSize = 3500.0f;

    public RectTransform myRect;
    public RectTransform targetRect;

    /// <summary>
    /// Set by OnSave or by the first drag, and cleared by OnUndo. While it is set, drags leave the
    /// undo value alone.
    /// </summary>
    protected bool saved;

    public virtual void Init( RectTransform trueParentRect, RectTransform target_rect )
    {
        targetRect = target_rect;
        myRect = this.GetComponent<RectTransform>();
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update() 
    {
    }

    public abstract void OnDragStart();
    public abstract void OnDragging();
    public abstract void OnDragComplete();

    public abstract void OnUndo();
    public abstract void OnSave();
}
