/*
 * Singleton parent for the selector proxies that overlay album decorations.
 * AddProxyRectToAllDecorations walks a decoration tree and calls AddProxyRect for each
 * non-background decoration. AddProxyRect loads the selector prefab, parents it here and inits it
 * against the decoration's rect. DeleteAllProxyRects destroys the selectors found beneath this
 * object. OnSelectBG clears widget, selection and menu state through whichever of those singletons
 * exist.
 */
using UnityEngine;

public class StarRectTransformProxyController : MonoBehaviour
{
    private static StarRectTransformProxyController instance = null;

    public static StarRectTransformProxyController Instance
    {
        get
        {
            return instance;
        }

    }

    public static bool Exists()
    {
        return instance != null;
    }

    private void Awake()
    {
        // The first instance wins; later ones keep running but are not reachable through Instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnSelectBG()
    {
        if (StarWidgetController.Exists())
        {
            StarWidgetController.Instance.DisableWidget();
        }
        if (StarSelectionHandler.Exists())
        {
            StarSelectionHandler.Instance.DeselectAll();
        }
        if (StarAlbumMenuController.Exists())
        {
            StarAlbumMenuController.Instance.LoadDefaultMenu(null);
        }
       
    }

    public void DeleteAllProxyRects()
    {
        // Without includeInactive, GetComponentsInChildren returns only selectors on active
        // objects, and it also checks this object itself.
        StarRectTransformProxySelector[] proxyRects = GetComponentsInChildren<StarRectTransformProxySelector>();

        for ( int i = 0 ; i < proxyRects.Length; i++  )
        {
            // Destroy takes effect at the end of the frame, so the array stays usable for the
            // whole loop.
            Destroy(proxyRects[i].gameObject);
        }
    }

    public void AddProxyRectToAllDecorations(Transform decorationParent)
    {
        StarAlbumDecoration[] deccorations = decorationParent.GetComponentsInChildren<StarAlbumDecoration>();

        for ( int i = 0; i < deccorations.Length; i++ )
        {
            // skip the background
            if (deccorations[i] is StarAlbumBackground)
            {
                // Background decorations get no selector.
                continue;
            }

            RectTransform rt = deccorations[i].gameObject.GetComponent<RectTransform>();
            StarRectTransformProxySelector selector = AddProxyRect(rt);
        }
    }

    public StarRectTransformProxySelector AddProxyRect(RectTransform targetRect)
    {
        if (targetRect == null )
        {
            return null;
        }

        // The prefab is loaded from Resources on every call; if it is missing, nothing is created
        // and null is returned.
        GameObject rectDisplayPrefab = Resources.Load<GameObject>("Prefabs/Albums/RectTransformSelector");
        if (rectDisplayPrefab == null)
        {
            return null;
        }


        GameObject newDisplay = Instantiate(rectDisplayPrefab);
        // Parenting has to come before Init, because Init reads this object's parent width for the
        // scale ratio and falls back to 1 when there is no parent.
        newDisplay.transform.SetParent(this.transform);

        StarRectTransformProxySelector newDisplayComp = newDisplay.GetComponent<StarRectTransformProxySelector>();

        if (newDisplayComp == null)
        {
            return null;
        }


        newDisplayComp.Init(targetRect);

        return newDisplayComp;
    }
}
