/*
 * The background picture of an album. It sits at sibling index bgSiblingOrder under the album,
 * loads its picture from the album_backgrounds bundle and can be dragged while the backgrounds
 * menu has movement enabled. ProtoExport/ProtoImport go to and from PlayerSave.AlbumBackground.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StarAlbumBackground : StarAlbumDecoration, IDragHandler
{
    public const int bgSiblingOrder = 0;
    private const string bundleName = "album_backgrounds";

    private static bool movable = false;
    public static bool isMovable { get { return movable; } }

    private string backgroundName = string.Empty;

    public static void EnableMovement()
    {
        movable = true;
    }

    public static void DisableMovement()
    {
        movable = false;
    }

    protected override void Awake()
    {
        base.Awake();
        if (GetComponent<StarSpriteBundleLoader>() == null)
        {
            gameObject.AddComponent<StarSpriteBundleLoader>();
        }
    }

    public void SetBackgroundImage(string assetName, bool resetPosition)
    {
        backgroundName = assetName;
        if (resetPosition)
        {
            GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
        GetComponent<StarSpriteBundleLoader>().SetImage(bundleName, assetName, null, null, true);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (movable)
        {
            GetComponent<RectTransform>().anchoredPosition += eventData.delta;
        }
    }

    public PlayerSave.AlbumBackground ProtoExport()
    {
        RectTransform rt = GetComponent<RectTransform>();
        return new PlayerSave.AlbumBackground()
        {
            backgroundName = backgroundName,
            anchoredPositionX = rt.anchoredPosition.x,
            anchoredPositionY = rt.anchoredPosition.y,
            sizeDeltaX = rt.sizeDelta.x,
            sizeDeltaY = rt.sizeDelta.y
        };
    }

    public void ProtoImport(PlayerSave.AlbumBackground data)
    {
        RectTransform rt = GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector2(data.anchoredPositionX, data.anchoredPositionY);
        rt.sizeDelta = new Vector2(data.sizeDeltaX, data.sizeDeltaY);
        SetBackgroundImage(data.backgroundName, false);
    }
}
