/*
 * Singleton that owns the one proxy widget. Awake creates it from a Resources prefab and leaves it
 * inactive. AttachWidgetToObject activates the widget and inits it on a rect, and DisableWidget
 * clears the selection, detaches the widget and hides it.
 */
using UnityEngine;

public class StarWidgetController : MonoBehaviour {

    private static StarWidgetController instance;

    public static StarWidgetController Instance
    {
        get { return instance; }
    }

    public static bool Exists()
    {
        return instance != null;
    }

    private StarRectTransformProxy widget;
	// Use this for initialization

    private void Awake()
    {
        // The first instance wins.
        if ( instance == null )
        {
            instance = this;
        }

        // Each controller instance creates its own widget, including instances that did not become
        // Instance.
        if ( widget == null )
        {
            GameObject widgetPrefab = Resources.Load<GameObject>("Prefabs/Albums/RectTransformWidget");

            GameObject instantiatedWidget = GameObject.Instantiate(widgetPrefab);
            // Assigning parent keeps the world position, so the scale is reset to one afterwards.
            instantiatedWidget.transform.parent = this.transform;
            instantiatedWidget.transform.localScale = Vector3.one;

            widget = instantiatedWidget.GetComponent<StarRectTransformProxy>();
            instantiatedWidget.SetActive(false);
        }
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AttachWidgetToObject(RectTransform targetRect)
    {
        // Detaches the previous target before Init copies the new target's layout into the widget.
        widget.ClearTarget();

        widget.gameObject.SetActive(true);

        // The selector passes its own rect here, so the widget mirrors the selector, which in turn
        // mirrors the decoration.
        widget.Init(targetRect);
    }

    public void DisableWidget()
    {
        if ( widget != null )
        {
            if (StarSelectionHandler.Exists())
            {
                StarSelectionHandler.Instance.DeselectAll();
            }

            widget.ClearTarget();

            widget.gameObject.SetActive(false);
        }
    }
}
