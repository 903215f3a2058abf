/*
 * Singleton controller for the album editor's menus. Init registers one builder per menu key and
 * sets "add_design" as the default, and Start opens "select_album". On each menu load it shows the
 * navigation buttons that suit that menu and puts the visible back-style button on the back-key
 * stack with its matching handler. DoSpecialLoadLogic switches background movement and the star
 * widget. Slot renumbering is deferred: RefreshAlbumOptions sets a flag, and LateUpdate broadcasts
 * RefreshAlbumIndex to the children once.
 */
using UnityEngine;
using pellaNo.Manager;
using pellaNo;

public class StarAlbumMenuController : StarMenuController {
    /// <summary>
    /// Assigned in Init and cleared in OnDestroy; callers use Exists before touching Instance.
    /// </summary>
    private static StarAlbumMenuController instance;
    public static StarAlbumMenuController Instance {
        get { return instance; }
    }

    public static bool Exists()
    {
        return instance != null;
    }

    public GameObject largeBackButton;
    public GameObject smallBackButton;
    public GameObject exitButton;
    public GameObject confirmButton;
    public GameObject doneButton;

    public StarAlbumEditor albumEditor;

    /// <summary>
    /// Set by RefreshAlbumOptions and cleared after one broadcast in LateUpdate, so several
    /// requests within a frame cause a single renumbering.
    /// </summary>
    private bool shouldRefreshAlbumOptions = false;

    protected override void Init() {
        instance = this;
        defaultMenuKey = "add_design";
        // Each builder is keyed by the key string passed to its base constructor;
        // SetupNavigationButtons and DoSpecialLoadLogic compare against those same strings.
        AddMenuBuilder(new AlbumSelectMenuBuilder());
        AddMenuBuilder(new AddDesignMenuBuilder());
        AddMenuBuilder(new TextStyleMenuBuilder());
        AddMenuBuilder(new EditTextMenuBuilder());
        AddMenuBuilder(new StickerPackMenuBuilder());
        AddMenuBuilder(new StickerSelectMenuBuilder());
        AddMenuBuilder(new StickerLayerMenuBuilder());
        AddMenuBuilder(new BackgroundsMenuBuilder());
        AddMenuBuilder(new CharacterGroupMenuBuilder());
        AddMenuBuilder(new AddRomanticContactMenuBuilder());
        AddMenuBuilder(new AddHangoutContactMenuBuilder());
        AddMenuBuilder(new AddVIPMenuBuilder());
        AddMenuBuilder(new ChoosePoseMenuBuilder());
        AddMenuBuilder(new CharacterLayerMenuBuilder());
    }

    /// <summary>
    /// Picks one of five layouts by menu key. The album list shows only exit, and add_design shows
    /// only the large back button. The two category lists show only the small back button. The
    /// three item pickers show small back plus confirm, and any other key shows small back plus
    /// done. In each case the visible exit or back button is pushed on the back-key stack with its
    /// AlbumNavigationMenu handler, and the other two are removed from it.
    /// </summary>
    protected override void SetupNavigationButtons(StarMenuBuilder menuBuilder) {
        if (menuBuilder.key == "select_album")
        {
            largeBackButton.SetActive(false);
            smallBackButton.SetActive(false);
            confirmButton.SetActive(false);
            doneButton.SetActive(false);
            exitButton.SetActive(true);
            // The handler comes from the AlbumNavigationMenu on the button's parent.
            BackKeyManager.Instance.AddToStack(exitButton, exitButton.transform.parent.GetComponent<AlbumNavigationMenu>().OnClickExit);
            BackKeyManager.Instance.RemoveFromStack(largeBackButton);
            BackKeyManager.Instance.RemoveFromStack(smallBackButton);
        } else if(menuBuilder.key == "add_design")
        {
            smallBackButton.SetActive(false);
            exitButton.SetActive(false);
            confirmButton.SetActive(false);
            doneButton.SetActive(false);
            largeBackButton.SetActive(true);
            BackKeyManager.Instance.AddToStack(largeBackButton, largeBackButton.transform.parent.GetComponent<AlbumNavigationMenu>().OnClickBack);
            BackKeyManager.Instance.RemoveFromStack(smallBackButton);
            BackKeyManager.Instance.RemoveFromStack(exitButton);
        } else if(menuBuilder.key == "sticker_packs" || menuBuilder.key == "character_groups")
        {
            smallBackButton.SetActive(true);
            exitButton.SetActive(false);
            confirmButton.SetActive(false);
            doneButton.SetActive(false);
            largeBackButton.SetActive(false);
            BackKeyManager.Instance.AddToStack(smallBackButton, smallBackButton.transform.parent.GetComponent<AlbumNavigationMenu>().OnClickPrev);
            BackKeyManager.Instance.RemoveFromStack(largeBackButton);
            BackKeyManager.Instance.RemoveFromStack(exitButton);
        } else if(menuBuilder.key == "choose_pose" || menuBuilder.key == "sticker_select" || menuBuilder.key == "style_text")
        {
            exitButton.SetActive(false);
            largeBackButton.SetActive(false);
            doneButton.SetActive(false);
            confirmButton.SetActive(true);
            smallBackButton.SetActive(true);
            // Moves the small back button to the first child position of its parent, ahead of the
            // confirm button shown with it.
            smallBackButton.transform.SetAsFirstSibling();
            BackKeyManager.Instance.AddToStack(smallBackButton, smallBackButton.transform.parent.GetComponent<AlbumNavigationMenu>().OnClickPrev);
            BackKeyManager.Instance.RemoveFromStack(largeBackButton);
            BackKeyManager.Instance.RemoveFromStack(exitButton);
        } else
        {
            largeBackButton.SetActive(false);
            exitButton.SetActive(false);
            confirmButton.SetActive(false);
            doneButton.SetActive(true);
            smallBackButton.SetActive(true);
            // Same ordering step as for the picker menus, here ahead of the done button.
            smallBackButton.transform.SetAsFirstSibling();
            BackKeyManager.Instance.AddToStack(smallBackButton, smallBackButton.transform.parent.GetComponent<AlbumNavigationMenu>().OnClickPrev);
            BackKeyManager.Instance.RemoveFromStack(largeBackButton);
            BackKeyManager.Instance.RemoveFromStack(exitButton);

        }
    }

    protected void Start() {
        base.Start();
        // The first menu shown is always the album list, not the default menu key.
        LoadMenu("select_album");
    }
	
	void Update() {
	
	}

    void LateUpdate() {
        if(shouldRefreshAlbumOptions)
        {
            // DontRequireReceiver lets children that lack RefreshAlbumIndex be skipped without an
            // error.
            this.BroadcastMessage("RefreshAlbumIndex",SendMessageOptions.DontRequireReceiver);
            shouldRefreshAlbumOptions = false;
        }
    }

    public void RefreshAlbumOptions()
    {
        shouldRefreshAlbumOptions = true;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Only the backgrounds menu enables background movement, and it also turns off the star
    /// widget. Every other menu disables movement, and add_design additionally turns off the
    /// widget.
    /// </summary>
    public override void DoSpecialLoadLogic(string menuKey, string setupString) {
        if(menuKey == "backgrounds") {
            if(StarWidgetController.Exists()) {
                StarWidgetController.Instance.DisableWidget();
            }
            StarAlbumBackground.EnableMovement();
        } else {
            if(menuKey == "add_design" && StarWidgetController.Exists()) {
                StarWidgetController.Instance.DisableWidget();
            }

            StarAlbumBackground.DisableMovement();
        }
    }
}
