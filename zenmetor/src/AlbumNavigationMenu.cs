/*
 * The album maker's navigation buttons. Prev goes back one menu, Back leaves editing, keeping the
 * edits in the album and returning to album select, and Exit leaves the album maker.
 */
using UnityEngine;

public class AlbumNavigationMenu : MonoBehaviour
{
    public void OnClickPrev()
    {
        StarAlbumMenuController.Instance.LoadPreviousMenu();
    }

    public void OnClickBack()
    {
        StarAlbumMenuController menu = StarAlbumMenuController.Instance;
        menu.albumEditor.SaveOverCurrentLoadedAlbum();
        StarAlbumRenderer.Instance.isEditing = false;
        menu.LoadMenu("select_album", null);
    }

    public void OnClickExit()
    {
        StarGameManager.Instance.LoadPreviousLocation();
    }
}
