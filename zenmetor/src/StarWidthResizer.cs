/*
 * Handle that changes only the target's width. It projects the mouse offset onto the direction
 * recorded at drag start, and dragging past the center mirrors the rect by flipping the sign of
 * localScale.x. Width is clamped to minSize..maxSize; OnSave/OnUndo keep one width.
 */
using UnityEngine;

public class StarWidthResizer : StarRectTransformWidget
{
    private float savedWidth;

    private float startMouseDist;
    private float startScaleX;
    private Vector2 initMouseVec;

    // Use this for initialization
    protected override void Start () {
        base.Start();
	}
	
	// Update is called once per frame
	protected override void Update () {

        base.Update();
	}

    public override void OnDragStart()
    {
        if (!saved)
        {
            savedWidth = targetRect.sizeDelta.x;

            saved = true;
        }

        startScaleX = targetRect.sizeDelta.x;
        initMouseVec = Input.mousePosition - targetRect.position;

        // Reversing the vector for an already mirrored rect keeps the projection's sign tied to
        // the handle's side. OnDragging then keeps the mirror while the pointer stays on that side
        // and removes it when the pointer crosses the center.
        if (targetRect.localScale.x < 0.0f )
        {
            initMouseVec *= -1;
        }
        
        startMouseDist = initMouseVec.magnitude;

        initMouseVec.Normalize();
    }

    public override void OnDragging()
    {
        Vector2 currentVec = Input.mousePosition - targetRect.position;

        // For example, with a start distance of 100 and width 200, a pointer 150 along the
        // direction gives 1.5 and a width of 300. A pointer at -50 gives -100, which becomes a
        // mirrored width of 100.
        float scaleFactor = Vector2.Dot(currentVec, initMouseVec) / startMouseDist;
        float newScaleX = scaleFactor * startScaleX;

        if ( newScaleX < 0.0f )
        {
            // The x scale is set to exactly ±1, so any other magnitude is lost.
            targetRect.localScale = new Vector3(-1, targetRect.localScale.y, targetRect.localScale.z);
            newScaleX = Mathf.Abs(newScaleX);
        }
        else
        {
            targetRect.localScale = new Vector3(1, targetRect.localScale.y, targetRect.localScale.z);

        }

        // Clamped, where StarUniformResizer would drop the value instead.
        if ( newScaleX  < StarRectTransformWidget.minSize)
        {
            newScaleX = StarRectTransformWidget.minSize;
        }
        else if (newScaleX > StarRectTransformWidget.maxSize)
        {
            newScaleX = StarRectTransformWidget.maxSize;
        }

        targetRect.sizeDelta = new Vector2(newScaleX, targetRect.sizeDelta.y);
    }

    public override void OnDragComplete()
    {
    }



    public override void OnSave()
    {
        savedWidth = targetRect.sizeDelta.x;
        saved = true;
    }

    public override void OnUndo()
    {
        // Restores the width only; height and mirroring stay as they are.
        targetRect.sizeDelta = new Vector2(savedWidth, targetRect.sizeDelta.y);
        saved = false;
    }
}
