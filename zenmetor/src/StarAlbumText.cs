/*
 * A line of text on an album. Its font and colour come from the text style menus and its words
 * from the on-screen keyboard that StartKeyboardInput opens. Selecting it opens the edit text
 * menu. ProtoExport/ProtoImport go to and from PlayerSave.AlbumText.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarAlbumText : StarAlbumDecoration
{
    private TouchScreenKeyboard keyboard;

    private Text text { get { return GetComponentInChildren<Text>(); } }

    public override string selectedMenuKey() { return "edit_text"; }

    protected override void Update()
    {
        base.Update();
        if (keyboard != null)
        {
            text.text = keyboard.text;
            if (keyboard.done)
            {
                keyboard = null;
            }
        }
    }

    public void SetFont(Font font)
    {
        text.font = font;
    }

    public void SetColor(Color color)
    {
        text.color = color;
    }

    public void StartKeyboardInput()
    {
        keyboard = TouchScreenKeyboard.Open(text.text);
    }

    public PlayerSave.AlbumText ProtoExport()
    {
        RectTransform rt = GetComponent<RectTransform>();
        Text t = text;
        return new PlayerSave.AlbumText()
        {
            textString = t.text,
            fontName = t.font != null ? t.font.name : string.Empty,
            orderInLayer = transform.GetSiblingIndex(),
            anchoredPositionX = rt.anchoredPosition.x,
            anchoredPositionY = rt.anchoredPosition.y,
            sizeDeltaX = rt.sizeDelta.x,
            sizeDeltaY = rt.sizeDelta.y,
            rotationZ = rt.localRotation.eulerAngles.z,
            fontColorR = t.color.r,
            fontColorG = t.color.g,
            fontColorB = t.color.b,
            fontColorA = t.color.a
        };
    }

    public void ProtoImport(PlayerSave.AlbumText data)
    {
        ImportRect(data.anchoredPositionX, data.anchoredPositionY, data.sizeDeltaX, data.sizeDeltaY, data.rotationZ, 1f);
        text.text = data.textString;
        SetFont(Resources.Load<Font>("Fonts/" + data.fontName));
        SetColor(new Color(data.fontColorR, data.fontColorG, data.fontColorB, data.fontColorA));
    }
}
