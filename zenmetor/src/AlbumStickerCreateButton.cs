/*
 * One sticker of a sticker select row. SetImage shows the sticker from its pack's bundle; a click
 * adds a new album sticker of it to the album being edited.
 */
using UnityEngine;

public class AlbumStickerCreateButton : MonoBehaviour
{
    private string bundleName;
    private string stickerName;

    public void SetImage(string bundle_name, string sticker_name)
    {
        bundleName = bundle_name;
        stickerName = sticker_name;
        StarSpriteBundleLoader loader = GetComponent<StarSpriteBundleLoader>();
        if (loader == null)
        {
            loader = gameObject.AddComponent<StarSpriteBundleLoader>();
        }
        loader.SetImage(bundle_name, sticker_name, null, null, true);
    }

    public void OnClick()
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Albums/AlbumSticker");
        if (prefab == null || !StarAlbumMenuController.Exists())
        {
            return;
        }

        GameObject sticker = (GameObject)Instantiate(prefab);
        StarAlbumMenuController.Instance.albumEditor.AddToAlbum(sticker);
        StarAlbumSticker albumSticker = sticker.GetComponent<StarAlbumSticker>();
        if (albumSticker != null)
        {
            albumSticker.Setup(bundleName, stickerName);
        }
    }
}
