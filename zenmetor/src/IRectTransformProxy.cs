/*
 * Mirrors a target RectTransform onto this object's own RectTransform and then pushes edits back
 * to the target. Init copies the target's position, size, scale, rotation and sibling order,
 * dividing position and size by the ratio of the two parents' widths. Each Update, while both
 * rects are set, writes this rect's values back to the target, multiplying by the same ratio.
 * ClearTarget stops that write-back without touching either rect. Init must run before Update does
 * anything, because myRect is only assigned there.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class IRectTransformProxy : MonoBehaviour {

    protected RectTransform myRect;
    protected RectTransform targetRect;
    /// <summary>
    /// Width of the target's parent divided by the width of this object's parent, fixed at Init.
    /// For example, 800 / 400 gives 2, so a target size of 200 becomes 100 here, and 100 here
    /// writes back as 200.
    /// </summary>
    protected float parentScaleRatio;

    /// <summary>
    /// Set only at the end of Init; subclasses read it to tell a proxy that was never set up from
    /// one that lost its target.
    /// </summary>
    protected bool initialized = false;

    public void Init(RectTransform target)
    {
        myRect = GetComponent<RectTransform>();
        targetRect = target;

        // find the ratio between the intermediate world space and the local rect
        if (target.parent == null || this.transform.parent == null )
        {
            parentScaleRatio = 1f;
        }
        else
        {
            // Only widths are compared, so one ratio scales both x and y of position and size.
            parentScaleRatio = ((RectTransform)target.parent).GetComponent<RectTransform>().rect.width / ((RectTransform)this.transform.parent).GetComponent<RectTransform>().rect.width;
        }
            
        myRect.anchoredPosition = target.anchoredPosition / parentScaleRatio;
        myRect.sizeDelta = target.sizeDelta / parentScaleRatio;

        myRect.localScale = target.localScale;

        // The proxy takes the target's sibling index so it stacks in the same order among its own
        // siblings.
        myRect.SetSiblingIndex(target.GetSiblingIndex());

        myRect.localRotation = target.localRotation;

        initialized = true;
    }

    public void ClearTarget()
    {
        targetRect = null;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	protected virtual void Update () {

        // myRect stays null until Init, and targetRect is null after ClearTarget; either case
        // stops the sync.
        if (targetRect != null && myRect != null)
        {
            targetRect.anchoredPosition = myRect.anchoredPosition * parentScaleRatio;
            targetRect.sizeDelta = myRect.sizeDelta * parentScaleRatio;
            targetRect.localRotation = myRect.localRotation;

            targetRect.localScale = myRect.localScale;
            // Layout values flow from proxy to target, but the sibling index still flows from
            // target to proxy.
            myRect.SetSiblingIndex(targetRect.GetSiblingIndex());

        }
	
	}
}
