using UnityEngine;
using UnityEngine.UI;

public class StarAlbumBackgroundSelector : MonoBehaviour {
    void Start () {

	}
	
	void Update () {
	}

    /// <summary>
    /// Acts only while the album is being edited and the background is not movable. It returns the
    /// album menu to its default and disables the active widget, skipping whichever controller does
    /// not exist.
    /// </summary>
    public void OnBackgroundSelect() {
        if (StarAlbumRenderer.Exists() && StarAlbumRenderer.Instance.isEditing && !StarAlbumBackground.isMovable) {
            if (StarAlbumMenuController.Exists()) {
                StarAlbumMenuController.Instance.LoadDefaultMenu(null);
            }

            if (StarWidgetController.Exists()) {
                StarWidgetController.Instance.DisableWidget();
            }
        }
    }
}
