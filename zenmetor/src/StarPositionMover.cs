/*
 * Drag handle that moves the target rect with the pointer. OnDragStart records the offset between
 * target and mouse, OnDragging keeps that offset, and OnSave/OnUndo keep and restore one saved
 * position.
 */
using UnityEngine;

public class StarPositionMover : StarRectTransformWidget
{
    private Vector3 savedPos;

    private Vector3 startPos;
    private Vector3 startOffset;

	// Use this for initialization
	protected override void Start () {
	
	}
	
	// Update is called once per frame
	protected override void Update () {

	}

    public override void OnDragStart()
    {
        // Only the first drag after a save or undo records the undo position, so an undo returns
        // to where that first drag began.
        if (!saved)
        {
            savedPos = targetRect.position;

            saved = true;
        }


        startPos = targetRect.position;
        // The offset keeps the grab point under the cursor. For example, a target at (300,200)
        // with the mouse at (310,190) gives (-10,10).
        startOffset = startPos - Input.mousePosition;
    }

    public override void OnDragging()
    {
        targetRect.position = Input.mousePosition + startOffset;
    }

    public override void OnDragComplete()
    {
    }

    public override void OnSave()
    {
        savedPos = targetRect.position;
        saved = true;
    }

    public override void OnUndo()
    {
        targetRect.position = savedPos;
        saved = false;
    }
}
