/*
 * Proxy that also owns a set of widget objects, which are shown only while this object is the
 * selection. OnClickDelete destroys the target and has the widget controller hide the widget.
 */
using UnityEngine;

public class StarRectTransformProxy : IRectTransformProxy {

    public GameObject[] attachedWidgets;

    private void Start()
    {
    }

    protected override void Update()
    {
        base.Update();
    }

    public void OnRectSelection(GameObject selectedObj)
    {
        // This is a reference comparison, so any other object, or null, hides the widgets.
        SetWidgetsActive(object.ReferenceEquals(selectedObj, this.gameObject));
    }

    public void SetWidgetsActive(bool active)
    {
        // A null or empty array returns here; the entries themselves are not null-checked.
        if (attachedWidgets == null || attachedWidgets.Length == 0)
        {
            return;
        }

        for (int i = 0; i < attachedWidgets.Length; i++)
        {
            attachedWidgets[i].SetActive(active);
        }
    }

    public void DisableWidgets()
    {
        SetWidgetsActive(false);
        if (StarSelectionHandler.Exists())
        {
            StarSelectionHandler.Instance.DeselectAll();
        }
       
    }

    public void OnClickDelete()
    {
        if ( targetRect != null )
        {
            Destroy(targetRect.gameObject);
        }

        // This runs whether or not a target was set.
        StarWidgetController.Instance.DisableWidget();
    }
}
