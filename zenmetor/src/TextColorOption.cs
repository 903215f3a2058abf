/*
 * Color swatch that shows its color in the preview at Start and sends that color to its parent
 * when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Manager;

public class TextColorOption : MonoBehaviour {

    public Color color;

    public Image colorPreviewImage;
    
    void Start () {
        colorPreviewImage.color = color;
    }
	
	void Update () {
	    
	}

    public void OnClick() {
        if (transform.parent != null) {
            // SendMessage calls SetSelectionColor on the components of the parent object.
            transform.parent.SendMessage("SetSelectionColor", color);
        }
    }
}
