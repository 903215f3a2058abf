/*
 * Font option for album text. Init loads a font from Resources/Fonts and previews the display name
 * in it. A click applies that font to the selected album text or, when no album text is selected,
 * creates a new text object in that font.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.Manager;

public class TextStyleOption : MonoBehaviour {

    public Text previewText;

    Font loadedFont;

    /// <summary>
    /// Shared by all options and loaded on the first click that needs to create text.
    /// </summary>
    static GameObject textPrefab = null;
    
    void Start () {
        StarSpriteBundleLoader bundleLoader = GetComponent<StarSpriteBundleLoader>();
        if (bundleLoader != null) {
            bundleLoader.SetImage("album_icons", "default_icon");
        }
	}
	
	void Update () {
	
	}

    public void Init(string fontName, string displayName) {
        loadedFont = Resources.Load<Font>("Fonts/" + fontName);
        previewText.text = displayName;
        previewText.font = loadedFont;
    }

    public void OnClick() {
        var selectedObj = StarSelectionHandler.Instance.selectedObj;
        // New text gets the font before it is added to the album editor, and keyboard input starts
        // last. A prefab without StarAlbumText returns before anything is added.
        if (selectedObj == null || !(selectedObj is StarAlbumText)) {
            if (textPrefab == null) {
                textPrefab = Resources.Load<GameObject>("Prefabs/Albums/AlbumText");
            }
            GameObject newAlbumText = Instantiate(textPrefab);
            StarAlbumText albumText = newAlbumText.GetComponent<StarAlbumText>();
            if (albumText == null) {
                return;
            }
            albumText.SetFont(loadedFont);
            StarAlbumMenuController.Instance.albumEditor.AddToAlbum(newAlbumText);
            albumText.StartKeyboardInput();
        } else if (selectedObj is StarAlbumText) {
            StarAlbumText selectedTextObj = selectedObj as StarAlbumText;
            selectedTextObj.SetFont(loadedFont);
        }
    }
}
