/*
 * Handle that resizes and rotates its target rect. It uses a two-finger pinch, polled in Update,
 * or a mouse drag around the target's center. Both paths scale the size from the gesture start by
 * the ratio of current to starting distance, apply the new size only when it is within bounds, and
 * rotate by the signed change in direction. OnSave/OnUndo keep one size.
 */
using UnityEngine;

public class StarUniformResizer : StarRectTransformWidget
{
    /// <summary>
    /// Normalized direction between the two touches on the previous frame.
    /// </summary>
    private Vector2 prevPinchVector;
    /// <summary>
    /// Distance at pinch start; the scale ratio is always taken against this, not against the
    /// previous frame.
    /// </summary>
    private float firstPinchDistance;
    private Vector2 initPinchScale;

    // triggers on pinch motion
    private bool isFirstMultitouch = true;

    private Vector2 savedScale;

    private Vector2 centerPt;
    private float startDist;
    private Vector2 startScale;
    private Vector2 initMouseVec;

	// Use this for initialization
	protected override void Start () {
	
	}

    private static Vector2 GetPinchVector()
    {
        // Fewer than two touches gives a zero vector; Update only calls this with exactly two.
        if (Input.touchCount < 2)
        {
            return new Vector2(0.0f, 0.0f);
        }

        Vector2 touch0 = Input.GetTouch(1).position;
        Vector2 touch1 = Input.GetTouch(0).position;

        return touch0 - touch1;
    }

	// Update is called once per frame
	protected override void Update () {

        if (Input.touchCount == 2)
        {
            if (isFirstMultitouch)
            {
                // The first frame of a two-finger touch records the starting size and pinch.
                initPinchScale = targetRect.sizeDelta;

                prevPinchVector = GetPinchVector();
                firstPinchDistance = prevPinchVector.magnitude;
                prevPinchVector.Normalize();

                isFirstMultitouch = false;
            }
            else
            {
                Vector2 pinchVector = GetPinchVector();
                float pinchDist = pinchVector.magnitude;
                pinchVector.Normalize();

                float angleDelta = GetRotationAngleDelta(prevPinchVector, pinchVector);
                targetRect.Rotate(Vector3.forward, angleDelta);

                // For example, touches 100 apart at the start and 150 now give 1.5, so 200x100
                // becomes 300x150.
                float pinchScale = pinchDist / firstPinchDistance;
                
                Vector2 newScale = initPinchScale * pinchScale;

                // Bounds are strict on both axes. An out-of-range size is dropped, not clamped, so
                // the last accepted size stays.
                if (newScale.x > StarRectTransformWidget.minSize && newScale.y > StarRectTransformWidget.minSize && newScale.x < StarRectTransformWidget.maxSize && newScale.y < StarRectTransformWidget.maxSize)
                {
                    targetRect.sizeDelta = newScale;
                }

                prevPinchVector = pinchVector;
            }
        }
        else
        {
            // Any other touch count resets the flag, so the next two-finger touch starts fresh.
            isFirstMultitouch = true;
        }
	}

    private Vector3 GetCenterToMouseVec()
    {
        return Input.mousePosition - targetRect.position;
    }

    public override void OnDragStart()
    {
        centerPt = targetRect.position;
        
        startScale = targetRect.sizeDelta;
        initMouseVec = GetCenterToMouseVec();
        startDist = initMouseVec.magnitude;
        initMouseVec.Normalize();

        // Only the first drag after a save or undo records the undo size.
        if ( ! saved )
        {
            savedScale = startScale;

            saved = true;
        }


    }

    public override void OnDragging()
    {
        Vector2 currentVec = GetCenterToMouseVec();
        float currentDist = currentVec.magnitude;

        // For example, a start distance of 50 and a current distance of 75 give 1.5 times the
        // drag-start size.
        float scaleFactor = currentDist / startDist;
        Vector2 newScale = startScale*scaleFactor;
        if (newScale.x > StarRectTransformWidget.minSize && newScale.y > StarRectTransformWidget.minSize && newScale.x < StarRectTransformWidget.maxSize && newScale.y < StarRectTransformWidget.maxSize)
        {
            targetRect.sizeDelta = newScale;
        }

        currentVec.Normalize();

        float angleDelta = GetRotationAngleDelta(initMouseVec, currentVec);
        // Unlike scale, rotation is incremental: the reference direction moves on each call, so
        // each call rotates only by the change since the last one.
        initMouseVec = currentVec;
        targetRect.Rotate(Vector3.forward, angleDelta);


    }

    /// <summary>
    /// Vector2.Angle gives an unsigned 0 to 180 degrees; the sign comes from the dot product with
    /// the current vector turned 90 degrees. For initial (1,0) and current (0,1), the normal is
    /// (-1,0) and the dot is -1, so the result stays +90.
    /// </summary>
    public float GetRotationAngleDelta(Vector2 initialVector, Vector2 currentVector)
    {
        initialVector.Normalize();
        currentVector.Normalize();

        Vector2 initNormal = new Vector2(-currentVector.y, currentVector.x);
        float angleDiff = Vector2.Angle(initialVector, currentVector);

        if (Vector2.Dot(initialVector, initNormal) > 0.0f)
        {
            angleDiff *= -1;
        }

        return angleDiff;
    }

    public override void OnDragComplete()
    {
    }

    public override void OnSave()
    {
        savedScale = targetRect.sizeDelta;
        saved = true;
    }

    public override void OnUndo()
    {
        // Only the size is restored; rotation is left as it is.
        targetRect.sizeDelta = savedScale;
        saved = false;
    }
}
