/*
 * A sticker on an album, shown from its sticker pack's bundle. Selecting it opens the sticker
 * layer menu. ProtoExport/ProtoImport go to and from PlayerSave.AlbumSticker.
 */
using UnityEngine;

public class StarAlbumSticker : StarAlbumDecoration
{
    public string stickerPackName = string.Empty;
    private string stickerName = string.Empty;

    public override string selectedMenuKey() { return "sticker_layer"; }

    public void Setup(string packName, string sticker_name)
    {
        stickerPackName = packName;
        stickerName = sticker_name;
        StarSpriteBundleLoader loader = GetComponent<StarSpriteBundleLoader>();
        if (loader == null)
        {
            loader = gameObject.AddComponent<StarSpriteBundleLoader>();
        }
        loader.SetImage(packName, sticker_name, null, null, true);
    }

    public bool isDoneLoading()
    {
        StarSpriteBundleLoader loader = GetComponent<StarSpriteBundleLoader>();
        return loader == null || loader.isDoneLoading;
    }

    public PlayerSave.AlbumSticker ProtoExport()
    {
        RectTransform rt = GetComponent<RectTransform>();
        return new PlayerSave.AlbumSticker()
        {
            bundleName = stickerPackName,
            stickerName = stickerName,
            orderInLayer = transform.GetSiblingIndex(),
            anchoredPositionX = rt.anchoredPosition.x,
            anchoredPositionY = rt.anchoredPosition.y,
            sizeDeltaX = rt.sizeDelta.x,
            sizeDeltaY = rt.sizeDelta.y,
            rotationZ = rt.localRotation.eulerAngles.z,
            scaleX = rt.localScale.x
        };
    }

    public void ProtoImport(PlayerSave.AlbumSticker data)
    {
        ImportRect(data.anchoredPositionX, data.anchoredPositionY, data.sizeDeltaX, data.sizeDeltaY, data.rotationZ, data.scaleX);
        Setup(data.bundleName, data.stickerName);
    }
}
