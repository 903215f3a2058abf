/*
 * Defines the menu builders registered by the album menu controller. Each builder has a title
 * template and a key. SetupMenu fills the controller's title, unloads unused assets, then calls
 * the subclass's PopulateMenu, which instantiates option prefabs under the controller's transform.
 * Each subclass loads its prefabs from Resources in its constructor into static fields, only while
 * they are still null, so later instances reuse them. Several builders read parallel string lists
 * from the variable table, fetched by hashed list name and paired by index. GetLastMenu names the
 * menu to go back to, with an optional setup string.
 */
using UnityEngine;
using pellaNo.Manager;
using pellaNo;

public class StarMenuBuilder {
    /// <summary>
    /// All prefab paths below are relative to this Resources folder.
    /// </summary>
    protected static readonly string prefabPath = "Prefabs/Albums/AlbumMenu/";

    public StarMenuBuilder(string menu_name, string menu_key) {
        menuName = menu_name;
        menuKey = menu_key;
    }
    
    private string menuName;
    public string name {
        get { return menuName; }
    }

    private string menuKey;
    public string key {
        get { return menuKey; }
    }

    /// <summary>
    /// The title is set first, then unreferenced assets are unloaded before the new menu's prefabs
    /// are instantiated.
    /// </summary>
    public void SetupMenu(StarMenuController menuParent, string setupString) {
        if(menuParent != null && menuParent.menuTitle != null)
        {
            menuParent.menuTitle.text = gtVariableTable.FillInString(menuName);
        }
        Resources.UnloadUnusedAssets();
        PopulateMenu(menuParent, setupString);
    }

    protected virtual void PopulateMenu(StarMenuController menuParent, string setupString) { }

    /// <summary>
    /// The base returns null; overrides return the previous menu's key and the setup string to load
    /// it with.
    /// </summary>
    public virtual Pair<string, string> GetLastMenu() { return null; }

    public virtual string GetNextMenu() { return null; }
}

public class AlbumSelectMenuBuilder : StarMenuBuilder {
    /// <summary>
    /// Upper bound on album slots; extra albums beyond five get no slot.
    /// </summary>
    public static readonly int maxNumItems = 5;

    private static GameObject albumOption;

    public AlbumSelectMenuBuilder() : base("%cover_preview_menu_title%", "select_album") {
        if(albumOption == null)
        {
            albumOption = Resources.Load<GameObject>(prefabPath + "AlbumOption");
        }
    }

    /// <summary>
    /// Always fills five slots when both prefabs load. It makes one album slot per album up to
    /// five, then fills the rest with empty options, so two albums give two album slots and three
    /// empty ones.
    /// </summary>
    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        if(StarAlbumRenderer.Exists())
        {
            StarAlbumRenderer.Instance.Reset();
        }
        var parent = menuParent.transform;
        var playerAlbumList = StarPlayerInfo.Instance.m_Albums;
        int num_albums = playerAlbumList.Count;
        int num_options = Mathf.Min(num_albums, maxNumItems);
        // Without the album prefab nothing is built, though the renderer was already reset.
        if(albumOption == null)
        {
            return;
        }
        // Clears the selection and shows the loading texture, so nothing is displayed until a slot
        // is chosen.
        SelectAlbumOption.selectedIndex = -1;
        StarAlbumRenderer.Instance.SetMainDisplayToLoadingTexture();
        int i;
        for(i = 0;i < num_options;i++)
        {
            var newOption = GameObject.Instantiate(albumOption);
            newOption.transform.SetParent(parent);
            newOption.transform.localScale = Vector3.one;
            SelectAlbumOption albumOptionObj = newOption.GetComponent<SelectAlbumOption>();
            // Slot i is bound to album i, so slot order matches list order, which
            // RefreshAlbumIndex relies on.
            albumOptionObj.Setup(i);
        }

        var emptyOptionPrefab = Resources.Load<GameObject>(prefabPath + "EmptyAlbumOption");
        if(emptyOptionPrefab == null)
        {
            return;
        }
        // i continues from the number of album slots, so only the remaining places get empty
        // options.
        for (;i < maxNumItems; i++)
        {
            var newOption = GameObject.Instantiate(emptyOptionPrefab);
            newOption.transform.SetParent(parent);
            newOption.transform.localScale = Vector3.one;
        }
    }
}

public class AddDesignMenuBuilder : StarMenuBuilder {
    private static GameObject decoCategoryBtn = null;

    public AddDesignMenuBuilder() : base("%add_design_menu_title%", "add_design") {
        if(decoCategoryBtn == null)
        {
            decoCategoryBtn = Resources.Load<GameObject>(prefabPath + "decorationCategory");
        }
    }
    /// <summary>
    /// Per-category object limits that lock a category once reached.
    /// </summary>
    private int stickerLimit = 10;
    private int characterLimit = 2;
    private int textLimit = 1;
    
    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        if(decoCategoryBtn == null)
        {
            return;
        }
        var catKeys = new string[]
        {
            "sticker_packs",
            "character_groups",
            "style_text",
            "backgrounds"
        };

        // Sized to match catKeys; an entry stays null if its instance lacks a
        // DecorationCategoryOption.
        DecorationCategoryOption[] catObjs = new DecorationCategoryOption[4];
        
        for(int i = 0; i < catKeys.Length;i++)
        {
            var newOption = GameObject.Instantiate(decoCategoryBtn);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            DecorationCategoryOption decoOption = newOption.GetComponent<DecorationCategoryOption>();
            if(decoOption == null)
            {
                continue;
            }
            decoOption.Init(menuParent, catKeys[i]);
            catObjs[i] = decoOption;
        }
        // Limits pair with categories by array index, in the order stickers, characters, text; the
        // backgrounds category gets no limit.
        catObjs[0].SetLockIfCountReached<StarAlbumSticker>(stickerLimit);
        catObjs[1].SetLockIfCountReached<StarAlbumCharacter>(characterLimit);
        catObjs[2].SetLockIfCountReached<StarAlbumText>(textLimit);
    }
}

public class TextStyleMenuBuilder : StarMenuBuilder {
    private static GameObject fontOption = null;
    
    public TextStyleMenuBuilder() : base("%style_text_menu_title%", "style_text") {
        if(fontOption == null)
        {
            fontOption = Resources.Load<GameObject>(prefabPath + "TextStyle");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        if(fontOption == null)
        {
            return;
        }
        // Fonts and display names are paired by index.
        var fonts = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_text:fonts"));
        var display_names = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_text:display_name"));

        // Extra entries in the longer list are ignored, so six fonts and five names give five
        // options.
        var count = Mathf.Min(fonts.numItems, display_names.numItems);
        for (int i = 0; i < count; i++)
        {
            var newOption = GameObject.Instantiate(fontOption);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            TextStyleOption textOption = newOption.GetComponent<TextStyleOption>();
            if (textOption == null)
            {
                // A missing component stops the whole menu here rather than skipping one entry.
                return;
            }
            textOption.Init(fonts[i],display_names[i]);
        }
    }

    public override Pair<string, string> GetLastMenu() {
        // Back from the text style menu returns to add_design.
        return new Pair<string, string>("add_design", null);
    }
}

public class EditTextMenuBuilder : StarMenuBuilder {
    private static GameObject layerEditorPrefab = null;
    private static GameObject colorEditorPrefab = null;
    
    public EditTextMenuBuilder() : base("%edit_layer_menu_title%", "edit_text") {
        if (layerEditorPrefab == null)
        {
            layerEditorPrefab = Resources.Load<GameObject>(prefabPath + "horizontalLayerUI");
        }

        if(colorEditorPrefab == null)
        {
            colorEditorPrefab = Resources.Load<GameObject>(prefabPath + "colorPickerGrid");
        }
    }

    /// <summary>
    /// The layer editor is added before the color grid, which sets their child order.
    /// </summary>
    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        var layerEditorObj = GameObject.Instantiate(layerEditorPrefab);
        layerEditorObj.transform.SetParent(menuParent.transform);
        layerEditorObj.transform.localScale = Vector3.one;
        var colorEditorObj = GameObject.Instantiate(colorEditorPrefab);
        colorEditorObj.transform.SetParent(menuParent.transform);
        colorEditorObj.transform.localScale = Vector3.one;
    }

    public override Pair<string, string> GetLastMenu() {
        // Back from text editing returns to the text style menu.
        return new Pair<string, string>("style_text", null);
    }
}

public class StickerPackMenuBuilder : StarMenuBuilder {
    private static GameObject stickerPackOptionPrefab = null;

    public StickerPackMenuBuilder()
        : base("%sticker_packs_menu_title%", "sticker_packs") {
        if(stickerPackOptionPrefab == null)
        {
            stickerPackOptionPrefab = Resources.Load<GameObject>(prefabPath + "stickerPackSelector");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        var catNames = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_stickers:categories"));
        var displayNames = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_stickers:category_names"));
        var catCosts = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_stickers:category_costs"));
        var reqLevel = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_stickers:unlock_level"));
        var num_cats = catNames.numItems;
        // All four lists must have the same length; any mismatch leaves the menu empty.
        if (num_cats != displayNames.numItems || num_cats != catCosts.numItems || num_cats != reqLevel.numItems)
        {
            return;
        }
        for (int i = 0; i < catNames.numItems; i++)
        {
            var newOption = GameObject.Instantiate(stickerPackOptionPrefab);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            AlbumStickerCategoryButton categoryOption = newOption.GetComponent<AlbumStickerCategoryButton>();
            if (categoryOption == null)
            {
                continue;
            }
            // int.Parse throws on a non-numeric unlock level, which ends the loop at that entry.
            categoryOption.Init(menuParent, catNames[i], displayNames[i], catCosts[i], int.Parse(reqLevel[i]));
        }
    }

    public override Pair<string, string> GetLastMenu() {
        return new Pair<string, string>("add_design",null);
    }
}

public class StickerSelectMenuBuilder : StarMenuBuilder {
    private static GameObject stickerPairPrefab = null;
    
    public StickerSelectMenuBuilder() : base("%sticker_pack_name%", "sticker_select") {
        if(stickerPairPrefab == null)
        {
            stickerPairPrefab = Resources.Load<GameObject>(prefabPath + "stickerRow");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        // setupString names the sticker pack, and the pack's sticker list is read from
        // "album_stickers:" plus that name.
        var stickers = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_stickers:" + setupString));
        // Each row holds two stickers; five stickers give rows (0,1) and (2,3) plus a partial row
        // holding sticker 4 and null.
        var num_rows = stickers.numItems / 2;
        var hasPartialRow = (stickers.numItems % 2 == 1);
        for(int i = 0; i < num_rows; i++) {
            var newOption = GameObject.Instantiate(stickerPairPrefab);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            StickerSelectRow stickerRow = newOption.GetComponent<StickerSelectRow>();
            if(stickerRow == null) {
                // A missing component ends population, including the partial row.
                return;
            }
            stickerRow.Init(setupString, stickers[i * 2], stickers[i * 2 + 1]);
        }
        if(hasPartialRow) {
            var newOption = GameObject.Instantiate(stickerPairPrefab);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            StickerSelectRow stickerRow = newOption.GetComponent<StickerSelectRow>();
            stickerRow.Init(setupString, stickers[num_rows * 2], null);
        }
    }

    public override Pair<string, string> GetLastMenu() {
        // Back from sticker selection returns to the pack list.
        return new Pair<string, string>("sticker_packs", null);
    }
}

public class StickerLayerMenuBuilder : StarMenuBuilder {
    private static GameObject verticalLayerEditorPrefab = null;
    private static GameObject flipObjectPrefab;

    public StickerLayerMenuBuilder() : base("%edit_layer_menu_title%", "sticker_layer") {
        if (verticalLayerEditorPrefab == null)
        {
            // Loads the same horizontalLayerUI prefab as the text editing menu.
            verticalLayerEditorPrefab = Resources.Load<GameObject>(prefabPath + "horizontalLayerUI");
        }
        if(flipObjectPrefab == null)
        {
            flipObjectPrefab = Resources.Load<GameObject>(prefabPath + "flipButton");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        var layerEditorObj = GameObject.Instantiate(verticalLayerEditorPrefab);
        layerEditorObj.transform.SetParent(menuParent.transform);
        layerEditorObj.transform.localScale = Vector3.one;
        var flipObj = GameObject.Instantiate(flipObjectPrefab);
        flipObj.transform.SetParent(menuParent.transform);
        flipObj.transform.localScale = Vector3.one;
    }
    public override Pair<string, string> GetLastMenu() {
        // Goes back to the pack of the selected sticker; a selection that is not a sticker,
        // including null, gives null.
        var lastObj = StarSelectionHandler.Instance.selectedObj;
        if (!(lastObj is StarAlbumSticker))
        {
            return null;
        }

        StarAlbumSticker sticker = lastObj as StarAlbumSticker;
        return new Pair<string, string>("sticker_select", sticker.stickerPackName);
    }
}

public class BackgroundsMenuBuilder : StarMenuBuilder {
    private static GameObject backgroundOptionPrefab = null;

    public BackgroundsMenuBuilder() : base("%backgrounds_menu_title%", "backgrounds") {
        if(backgroundOptionPrefab == null)
        {
            backgroundOptionPrefab = Resources.Load<GameObject>(prefabPath + "backgroundOption");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        var bgNames = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_backgrounds:asset"));
        var displayNames = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_backgrounds:name"));
        var bgCosts = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_backgrounds:cost"));
        var reqLevel = gtVariableTable.ListManager.GetList(gtHelpers.Hash("album_backgrounds:reqlvl"));
        // If the asset, cost or level list is missing, the menu stays empty.
        if(bgNames == null || bgCosts == null || reqLevel == null)
        {
            return;
        }
        // All four lists must have equal lengths, or no option is created.
        if(bgNames.numItems != bgCosts.numItems || bgNames.numItems != reqLevel.numItems || bgNames.numItems != displayNames.numItems)
        {
            return;
        }
        
        for (int i = 0; i < bgNames.numItems; i++)
        {
            var newOption = GameObject.Instantiate(backgroundOptionPrefab);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            AlbumSetBackgroundButton bgOption = newOption.GetComponent<AlbumSetBackgroundButton>();
            int parsedLevel = 0;
            // TryParse leaves 0 when the entry is not a number, so such a background gets required
            // level 0.
            int.TryParse(reqLevel[i],out parsedLevel);
            bgOption.Init(menuParent, bgNames[i], displayNames[i], bgCosts[i], parsedLevel);
        }
    }
}

public class CharacterGroupMenuBuilder : StarMenuBuilder {
    private static GameObject charGroupOptionPrefab = null;
    
    public CharacterGroupMenuBuilder() : base("%character_groups_menu_title%", "character_groups") {
        if(charGroupOptionPrefab == null)
        {
            charGroupOptionPrefab = Resources.Load<GameObject>(prefabPath + "characterGroupOption");
        }
    }

    protected override void PopulateMenu(StarMenuController menuParent, string setupString) {
        // Exactly three options are made, one per group type, by casting the loop index 0, 1 and 2
        // to CharacterGroupType.
        for(int i = 0; i < 3; i++)
        {
            var newOption = GameObject.Instantiate(charGroupOptionPrefab);
            newOption.transform.SetParent(menuParent.transform);
            newOption.transform.localScale = Vector3.one;
            CharacterGroupOption charOption = newOption.GetComponent<CharacterGroupOption>();
            charOption.Setup(menuParent, (CharacterGroupOption.CharacterGroupType)i);
        }
    }
}
