/*
 * Creates a new album on click. It appends an AlbumSave with a default background to the player's
 * albums, marks it selected, renders it to the main view for editing, then loads the default menu
 * and hides the album chooser.
 */
using UnityEngine;
using PlayerSave;

public class NewAlbumOption : MonoBehaviour {
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    private AlbumBackground GetDefaultBackground()
    {
        AlbumBackground ret = new AlbumBackground();
        ret.anchoredPositionX = 0.0f;
        ret.anchoredPositionY = 0.0f;
        // The default background is the first entry of the background asset list, placed at the
        // origin with a 512 by 512 size.
        ret.backgroundName = pellaNo.gtVariableTable.ListManager.GetItemAtIndex("album_backgrounds:asset", 0);
        ret.sizeDeltaX = 512.0f;
        ret.sizeDeltaY = 512.0f;
        return ret;
    }

    public void OnClick() {
        if(StarAlbumMenuController.Exists() && StarPlayerInfo.Instance != null)
        {
            // The selected index becomes the count of existing SelectAlbumOption siblings, so with
            // three options it becomes 3.
            SelectAlbumOption.selectedIndex = transform.parent.GetComponentsInChildren<SelectAlbumOption>().Length;
            StarAlbumRenderer.Instance.Reset();
            StarAlbumRenderer.Instance.isEditing = true;
            var lstAlbums = StarPlayerInfo.Instance.m_Albums;
            AlbumSave newAlbum = new AlbumSave();
            newAlbum.backgroundData = GetDefaultBackground();
            lstAlbums.Add(newAlbum);
            StarAlbumRenderer.Instance.RenderAlbumToMain(newAlbum, true);
            StarAlbumMenuController.Instance.LoadDefaultMenu();
            ChooseAlbumOverlay.Hide();
        }
    }
}
