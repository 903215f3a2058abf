/*
 * One slot of the album selection menu, bound by index to an entry of the player's album list.
 * Setup stores the index, renders a preview and sets a numbered title. Selecting the slot records
 * its index in the static selectedIndex that all slots share, then renders that album to the main
 * view. Deleting asks for confirmation first. It then removes the album, swaps this slot for an
 * empty-option prefab and calls RefreshAlbumOptions on the parent, so that slots can renumber
 * themselves from their sibling positions.
 */
using UnityEngine;
using PlayerSave;
using pellaNo;
using pellaNo.Objects;
using UnityEngine.UI;

public class SelectAlbumOption : StarSelectableObj {
    /// <summary>
    /// Shared by every slot; -1 means no album is selected, and each slot's Update compares against
    /// it to decide whether to show its border.
    /// </summary>
    public static int selectedIndex = -1;
    private int album_index = -1;
    public GameObject selectedBorder;
    public RawImage previewImage;
    public Text displayText;

    private AlbumSave thisAlbumData = null;

    protected override void Start() {
        base.Start();
        selectedBorder.SetActive(false);
    }

    public int albumIndex {
        get { return album_index; }
    }

    public AlbumSave albumSave {
        get { return thisAlbumData; }
    }

    public void Setup(int album_idx)
    {
        album_index = album_idx;
        var playerAlbumList = StarPlayerInfo.Instance.m_Albums;
        // A missing list or an out-of-range index leaves thisAlbumData null, so no preview is
        // rendered but the title is still set.
        if(playerAlbumList != null && album_idx >= 0 && album_idx < playerAlbumList.Count)
        {
            thisAlbumData = playerAlbumList[album_idx];
        }
        if(thisAlbumData != null && StarAlbumRenderer.Exists())
        {
            // Both callbacks are handed to RenderAlbum; SetColor resets the preview tint to white.
            System.Action onAfterRender = StarAlbumRenderer.PrepCameraForIndexedSave;
            if(previewImage != null)
            {
                StarAlbumRenderer.Instance.RenderAlbum(thisAlbumData, previewImage,TextureRenderer.RenderQuality.MED_RES,false ,onAfterRender, SetColor);
            }
        }
        if(displayText != null)
        {
            displayText.text = GetAlbumDisplayName(album_idx);
        }
    }

    public void OnClickDelete()
    {
        // The title and body are templates filled from the variable table; DeleteAlbum is attached
        // as the callback of the second button, labelled yes.
        StarDialogManager.Instance.SetupDialogDoubleButton(gtVariableTable.FillInString("%album_maker_confirm_delete_title%"), gtVariableTable.FillInString("%album_maker_confirm_delete_body%"),
            gtVariableTable.GetString("general_no"), gtVariableTable.GetString("general_yes"), null, DeleteAlbum);
        StarDialogManager.Instance.Show();
    }

    /// <summary>
    /// The argument is ignored. If this slot was selected, the selection is cleared and the main
    /// display shows the loading texture before the album is removed.
    /// </summary>
    public void DeleteAlbum(object unused)
    {
        StarDialogManager.Instance.Hide();
        if(album_index == selectedIndex)
        {
            selectedIndex = -1;
            StarAlbumRenderer.Instance.SetMainDisplayToLoadingTexture();
        }
        var playerAlbumList = StarPlayerInfo.Instance.m_Albums;
        if(album_index < 0 || album_index >= playerAlbumList.Count)
        {
            return;
        }
        // Removing an entry shifts later albums down by one, so the other slots' indices stay
        // stale until RefreshAlbumIndex runs.
        playerAlbumList.RemoveAt(album_index);
        thisAlbumData = null;
        var emptyOptionPrefab = Resources.Load<GameObject>("Prefabs/Albums/AlbumMenu/EmptyAlbumOption");
        if (emptyOptionPrefab != null)
        {
            // SetParent appends the replacement as the last child, which keeps the total slot
            // count unchanged; this slot is destroyed only if the prefab loaded.
            var newOption = GameObject.Instantiate(emptyOptionPrefab);
            newOption.transform.SetParent(this.transform.parent);
            newOption.transform.localScale = Vector3.one;
            GameObject.Destroy(this.gameObject);
        }
        transform.parent.SendMessage("RefreshAlbumOptions");
    }

    public void RefreshAlbumIndex()
    {
        // Sibling position is treated as the album index, so slot order must match list order; if
        // this slot held the selection, the selection follows it to the new index.
        var newAlbumIndex = transform.GetSiblingIndex();
        if(selectedIndex == album_index)
        {
            selectedIndex = newAlbumIndex;
        }
        album_index = newAlbumIndex;
        if(displayText != null)
        {
            displayText.text = GetAlbumDisplayName(album_index);
        }
    }

    protected override void Update() {
        base.Update();
        // The border is recomputed every frame from the shared index, so it appears on whichever
        // slot matches and disappears elsewhere.
        selectedBorder.SetActive(selectedIndex == albumIndex);
    }

    public override void OnSelect() {
        selectedIndex = albumIndex;
        // The index is recorded even while the editor is loading; only the border and the
        // rendering are skipped then.
        if (StarAlbumRenderer.Exists() && !StarAlbumEditor.isLoading)
        {
            selectedBorder.SetActive(true);
            StarAlbumRenderer.Instance.spineRenderer.Reset();
            StarAlbumRenderer.Instance.RenderAlbumToMain(thisAlbumData);
        }
    }

    public void SetColor()
    {
        previewImage.color = Color.white;
    }

    public override void OnDeselect() {
        
    }

    public string GetAlbumDisplayName(int album_idx)
    {
        // Stores the 1-based number that the title template fills in, so index 0 is displayed as
        // 1.
        gtVariableTable.SetString("cover_index",(album_idx + 1).ToString());
        return gtVariableTable.FillInString("%cover_thumbnail_title%");
    }
}
