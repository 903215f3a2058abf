/*
 * Moves the selected album element one step up or down among its siblings, which changes its
 * drawing order. It also enables the up and down buttons according to the element's new position.
 * Start sets the buttons from any existing selection, and each move refreshes them.
 */
using UnityEngine;

using UnityEngine.UI;

public class StarAlbumLayerModifier : MonoBehaviour {

    public Button upBtn;
    public Button downBtn;

    public Color inactiveColor;
    public Color activeColor;
	// Use this for initialization
	void Start () {
        if (StarSelectionHandler.Exists())
        {
            if(null != StarSelectionHandler.Instance.selectedObj)
                UpdateButtonInteractability(StarSelectionHandler.Instance.selectedObj);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Up is enabled while a sibling sits above, e.g. index 3 of 5 children. Down is enabled only
    /// above the slot right after StarAlbumBackground.bgSiblingOrder, which keeps elements off the
    /// background's layer.
    /// </summary>
    void UpdateButtonInteractability(StarSelectableObj selection)
    {
        int orderInLayer = selection.transform.GetSiblingIndex();

        //top layers of the parent
        upBtn.interactable = (orderInLayer + 1) <
            selection.transform.parent.childCount;

        //bottomost layer of the children (not including the background)
        downBtn.interactable = (orderInLayer > 
            (StarAlbumBackground.bgSiblingOrder + 1));
    }

    public void MoveLayerUp()
    {
        if (StarSelectionHandler.Exists() == true)
        {
            StarSelectableObj obj = StarSelectionHandler.Instance.selectedObj;

            int orderInLayer = obj.transform.GetSiblingIndex();

            obj.transform.SetSiblingIndex(orderInLayer + 1);
            UpdateButtonInteractability(obj);
        }
    }

    public void MoveLayerDown()
    {
        if (StarSelectionHandler.Exists() == true)
        {
            StarSelectableObj obj = StarSelectionHandler.Instance.selectedObj;

            int orderInLayer = obj.transform.GetSiblingIndex();

            // Indices 0 and 1 are left unchanged, so a move never takes an element to index 0.
            if (orderInLayer <= 1)
            {
                return;
            }

            obj.transform.SetSiblingIndex(orderInLayer - 1);
            UpdateButtonInteractability(obj);
        }
    }
}
