/*
 * UI components for an album editor: a serializable record for album text, a spinner tied to the
 * editor's loading flag, and menu options and overlays that add characters, pick or edit album
 * covers, recolor text and gate decoration menus. Character-group and character options both load
 * the AlbumCharacter prefab, hand the instance to the album editor and then configure it with a
 * prefab id and a customization table. The cover overlay listens for selection events and keeps
 * the chosen SelectAlbumOption for its edit and use buttons. Decoration category options poll the
 * renderer's decoration count to lock themselves once a limit is reached.
 */
using pellaNo;
using pellaNo.Collections;
using pellaNo.Objects;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colour, rotation and vectors are stored as plain float fields, and the properties below rebuild
/// the Unity types from them on each read.
/// </summary>
[Serializable]
public class AlbumTextSaveData
{
  public string textString;
  public string fontName;
  public int orderInLayer;
  public float anchoredPositionX;
  public float anchoredPositionY;
  public float sizeDeltaX;
  public float sizeDeltaY;
  public float rotationZ;
  public float fontColorR;
  public float fontColorG;
  public float fontColorB;
  public float fontColorA;
  /// <summary>
  /// Setting a colour of (1, 0.5, 0, 1) stores R=1, G=0.5, B=0, A=1; each get builds a new Color
  /// from those four fields.
  /// </summary>
  public Color fontColor
  {
    get
    {
      return new Color(fontColorR, fontColorG, fontColorB, fontColorA);
    }
    set
    {
      fontColorR = value.r;
      fontColorG = value.g;
      fontColorB = value.b;
      fontColorA = value.a;
    }
  }
  /// <summary>
  /// Only the Z Euler angle is kept, so any X or Y rotation is lost on set. A rotation of -90
  /// degrees about Z stores eulerAngles.z as 270, and the getter rebuilds the same orientation from
  /// it.
  /// </summary>
  public Quaternion rotation
  {
    get
    {
      return Quaternion.Euler(0f, 0f, rotationZ);
    }
    set
    {
      rotationZ = value.eulerAngles.z;
    }
  }
  public Vector2 sizeDelta
  {
    get
    {
      return new Vector2(sizeDeltaX, sizeDeltaY);
    }
    set
    {
      sizeDeltaX = value.x;
      sizeDeltaY = value.y;
    }
  }
  public Vector2 anchoredPosition
  {
    get
    {
      return new Vector2(anchoredPositionX, anchoredPositionY);
    }
    set
    {
      anchoredPositionX = value.x;
      anchoredPositionY = value.y;
    }
  }
}

public class AlbumLoadingIcon : MonoBehaviour
{
  public GameObject loadingIcon = null;

  void Start ()
  {
    
  }
  
  void Update ()
  {
    // Polled every frame, so the icon follows the static loading flag with no event wiring.
    if (StarAlbumEditor.isLoading)
    {
      loadingIcon.gameObject.SetActive(true);
    } else
    {
      loadingIcon.gameObject.SetActive(false);
    }
  }
}

public class CharacterGroupOption : MonoBehaviour
{
  [SerializeField]
  public Text optionText = null;
  [SerializeField]
  public StarSpriteBundleLoader spriteLoader = null;

  private StarMenuController menuController = null;
  private System.Action clickCallback = null;
  /// <summary>
  /// Only Setup fills this, and only for ROMANTIC and HANGOUTS; for PLAYER, or when no contact
  /// manager is found, it stays 0 and the select methods show the no-contacts dialog.
  /// </summary>
  private int contactCount = 0;

  public enum CharacterGroupType
  { PLAYER, ROMANTIC, HANGOUTS, 
    NUM_CHARACTER_GROUPS }

  void Start ()
  {
    
  }

  void Update ()
  {
		
  }

  /// <summary>
  /// Chooses the click callback, label and icon from the group type. A value matching no case, such
  /// as NUM_CHARACTER_GROUPS, leaves clickCallback null, so OnClick does nothing.
  /// </summary>
  public void Setup(StarMenuController menu_controller, CharacterGroupType group_type)
  {
    menuController = menu_controller;
    string sprite_name = string.Empty;
    StarContactManager contact_manager = StarGameManager.Instance.GetComponent<StarContactManager>();

    switch (group_type)
    {
      case CharacterGroupType.PLAYER:
        clickCallback = SelectPlayerOption;
        optionText.text = "YOU";
        sprite_name = "you_icon";
        break;

      case CharacterGroupType.ROMANTIC:
        clickCallback = SelectRomanticOption;
        optionText.text = "ROMANTIC";
        sprite_name = "romantic_icon";
        if (contact_manager != null)
        {
          contactCount = contact_manager.NumContactsOfType(StarContactManager.ContactDefinition.ContactType.Romantic);
        }
        break;

      case CharacterGroupType.HANGOUTS:
        clickCallback = SelectHangoutsOption;
        optionText.text = "HANGOUT";
        sprite_name = "hangouts_icon";
        if (contact_manager != null)
        {
          // The HANGOUTS group counts contacts of the Professional type.
          contactCount = contact_manager.NumContactsOfType(StarContactManager.ContactDefinition.ContactType.Professional);
        }
        break;
    }

    spriteLoader.SetImage("album_icons", sprite_name, null, null, true);
  }
  
  /// <summary>
  /// Does nothing until Setup has assigned a callback.
  /// </summary>
  public void OnClick()
  {
    if (clickCallback != null)
    {
      clickCallback();
    }
  }

  /// <summary>
  /// The player's own customizations stand in for an NPC's, with the prefab id picked from m_isBoy.
  /// </summary>
  private void SelectPlayerOption()
  {
    gtHashTable<StarPlayerInfo.Customization> customizations = StarPlayerInfo.Instance.m_PlayerCustomizations;
    string prefab_id = StarPlayerInfo.Instance.m_isBoy ? "npc_boy" : "npc_girl";

    // Create a new album character as a proxy for the player's customizations
    StarAlbumMenuController albumMenu = StarAlbumMenuController.Instance;
    if (albumMenu != null)
    {
      // If the prefab resource cannot be loaded, the method returns before anything is
      // instantiated.
      GameObject prefab = Resources.Load<GameObject>("Prefabs/Albums/AlbumCharacter");
      if (prefab == null)
      {
        return;
      }
      GameObject character_instance = GameObject.Instantiate(prefab) as GameObject;
      if (albumMenu.albumEditor != null)
      {
        // The instance is added to the album first, and Setup on its StarAlbumCharacter runs after
        // that.
        albumMenu.albumEditor.AddToAlbum(character_instance);
        var album_character = character_instance.GetComponent<StarAlbumCharacter>();
        if (album_character != null)
        {
          album_character.Setup(prefab_id, customizations);
        }
      }
    }
  }

  private void SelectRomanticOption()
  {
    // Both conditions must hold, so a missing menu controller also ends in the no-contacts dialog.
    if (menuController != null && contactCount > 0)
    {
      menuController.LoadMenu("romantic_contacts");
    } else
    {
      StarDialogManager.Instance.SetupOkayDialog(gtVariableTable.FillInString("%no_contacts_of_type_title%"), 
        gtVariableTable.FillInString("%no_contacts_of_type_body%"), -1, -1, null);
      StarDialogManager.Instance.Show();
    }
  }

  private void SelectHangoutsOption()
  {
    if (menuController != null && contactCount > 0)
    {
      menuController.LoadMenu("hangout_contacts");
    }
    else
    {
      StarDialogManager.Instance.SetupOkayDialog(gtVariableTable.FillInString("%no_contacts_of_type_title%"), 
        gtVariableTable.FillInString("%no_contacts_of_type_body%"), -1, -1, null);
      StarDialogManager.Instance.Show();
    }
  }
  
  private void SelectVIPOption()
  {
    if (menuController != null)
    {
      menuController.LoadMenu("vip_contacts");
    }
  }
}

public class CharacterOption : MonoBehaviour
{
  [SerializeField]
  public Text characterName = null;
  
  /// <summary>
  /// These two fields are kept until OnClick passes them to the new album character.
  /// </summary>
  private string npcPrefabID = string.Empty;
  private gtHashTable<StarPlayerInfo.Customization> customizationTable = null;

  void Start ()
  {
    
  }

  void Update ()
  {
		
  }

  /// <summary>
  /// A null definition leaves the option unchanged. Male maps to npc_boy and every other gender to
  /// npc_girl, and customizations are looked up by the definition's index.
  /// </summary>
  public void Setup(StarNPCManager.NPCDefinition npcDefinition)
  {
    if (npcDefinition != null)
    {
      string prefab_id = (npcDefinition.gender == StarNPCManager.NPCDefinition.GenderType.Male) ? "npc_boy" : "npc_girl";
      gtHashTable<StarPlayerInfo.Customization> customization_table = 
        StarGameManager.Instance.GetComponent<StarNPCManager>().GetNPCCustomizations(npcDefinition.index);
      Setup(prefab_id, npcDefinition.GetFullName(), customization_table);
    }
  }

  public void Setup(string npc_prefab_id, string display_name, gtHashTable<StarPlayerInfo.Customization> customizations)
  {
    npcPrefabID = npc_prefab_id;
    characterName.text = display_name;
    // The label colour is reset to black on every Setup.
    characterName.color = Color.black;
    customizationTable = customizations;
  }

  public void OnClick()
  {
    // Create a new album character from this character's customizations
    StarAlbumMenuController albumMenu = StarAlbumMenuController.Instance;
    if (albumMenu != null)
    {
      GameObject prefab = Resources.Load<GameObject>("Prefabs/Albums/AlbumCharacter");
      if (prefab == null)
      {
        return;
      }
      GameObject character_instance = GameObject.Instantiate(prefab) as GameObject;
      if (albumMenu.albumEditor != null)
      {
        albumMenu.albumEditor.AddToAlbum(character_instance);
        var album_character = character_instance.GetComponent<StarAlbumCharacter>();
        if (album_character != null)
        {
          album_character.Setup(npcPrefabID, customizationTable);
        }
      }
    }
  }
}

public class ChooseAlbumOverlay : MonoBehaviour
{
  public StarAlbumMenuController albumMenu = null;

  /// <summary>
  /// Set in Start, so Show and Hide do nothing until an instance has started.
  /// </summary>
  private static ChooseAlbumOverlay _instance = null;
  public GameObject useCoverButton = null;
  private SelectAlbumOption currAlbumSelection = null;

  public static void Show()
  {
    if (_instance != null)
    {
      _instance.SetChildrenActive(true);
    }
  }

  public static void Hide()
  {
    if (_instance != null)
    {
      _instance.SetChildrenActive(false);
    }
  }

  void Start ()
  {
    _instance = this;

    if (StarSelectionHandler.Exists())
    {
      // Registers for selection events so that clicking an album option opens this overlay.
      StarSelectionHandler.Instance.eventHandler.AddCallback(EObjectSelection_Type.Selected, OnObjectSelected, null, true);
    }

    // The overlay starts hidden until a selection arrives.
    SetChildrenActive(false);
  }

  void Update ()
  {
		
  }
    
  public void EditCover()
  {
    // Runs only when a renderer exists and nothing is loading. It switches to the add_design menu,
    // marks the renderer as editing, renders the selected album into the main view with AddWidgets
    // passed as the callback, and then hides the overlay.
    if (StarAlbumRenderer.Exists() && !StarAlbumEditor.isLoading)
    {
      albumMenu.LoadMenu("add_design");
      
      StarAlbumRenderer.Instance.isEditing = true;

      StarAlbumRenderer.Instance.RenderAlbumToMain(currAlbumSelection.albumSave, true, AddWidgets);

      SetChildrenActive(false);
    }
  }

  public void UseCover()
  {
    if (!StarAlbumEditor.isLoading)
    {
      // The chosen album's index is stored in the variable table before returning to the previous
      // location.
      gtVariableTable.SetValue("active_album_index", currAlbumSelection.albumIndex);
      StarGameManager.Instance.LoadPreviousLocation();
    }
  }

  public void ShareCover()
  {
  }
  
  public void OnObjectSelected(pellaNo.gtEvent selectionEvent)
  {
    // Only enable the overlay if we actually clicked on an album option
    bool should_be_active = (selectionEvent.UserData != null && selectionEvent.UserData is SelectAlbumOption);
    SetChildrenActive(should_be_active);
    if (should_be_active)
    {
      currAlbumSelection = selectionEvent.UserData as SelectAlbumOption;
    }
  }
  
  private void SetChildrenActive(bool isActive)
  { 
    foreach (Transform child in transform)
    {
      child.gameObject.SetActive(isActive);
    }

    // This runs after the loop, so its rule holds even if the button is one of the children. The
    // button shows only while the overlay is active and song_creation_level is nonzero.
    useCoverButton.SetActive(isActive && shouldShowUseButton());
  }

  private void AddWidgets()
  {
    if (StarRectTransformProxyController.Exists())
    {
      // Adds proxy rects to every decoration under the editor's album transform.
      StarRectTransformProxyController.Instance.AddProxyRectToAllDecorations(albumMenu.albumEditor.albumTfm);
    }
  }

  private bool shouldShowUseButton()
  {
    return gtVariableTable.GetValue("song_creation_level") != 0;
  }
}

public class ColorGrid : MonoBehaviour
{
  void Start ()
  {
    
  }

  void Update ()
  {
		
  }

  public void SetSelectionColor(Color c)
  {
    // Only a selected StarAlbumText takes the colour; any other selection is ignored.
    StarSelectableObj selected_object = StarSelectionHandler.Instance.selectedObj;
    if (selected_object is StarAlbumText)
    {
      var text_obj = selected_object as StarAlbumText;
      text_obj.SetColor(c);
    }
  }
}

public class DecorationCategoryOption : MonoBehaviour
{
  public Text titleText = null;
  public Image displayImage = null;
  public StarSpriteBundleLoader spriteLoader = null;

  /// <summary>
  /// The polling coroutine refreshes this, and while it is true OnClick shows the max-decorations
  /// dialog instead of opening the menu.
  /// </summary>
  public bool locked = false;

  private StarMenuController menuController = null;
  private string menuKey = string.Empty;
  private int maxItemCount = 0;
  private System.Type savedType = null;

  void Start ()
  {
    
  }
  
  void Update ()
  {
    
  }

  public void Init(StarMenuController albumMenu, string nextMenuKey)
  {
    menuController = albumMenu;
    menuKey = nextMenuKey;

    if (titleText != null)
    {
      // Both keys are built from the menu key: for a key "stickers" the title is filled from
      // "%stickers_menu_title%" and the icon is "stickers_icon".
      titleText.text = gtVariableTable.FillInString("%" + nextMenuKey + "_menu_title%");
    }

    if (spriteLoader != null)
    {
      spriteLoader.SetImage("album_icons", nextMenuKey + "_icon", null, null, true);
    }
  }

  /// <summary>
  /// Records the decoration type and limit, then starts polling. It does nothing if no renderer
  /// exists, and each call starts another coroutine.
  /// </summary>
  public void SetLockIfCountReached<T>(int maxCount) where T : StarAlbumDecoration
  {
    if (!StarAlbumRenderer.Exists())
    {
      return;
    }
    maxItemCount = maxCount;
    savedType = typeof(T);
    StartCoroutine(updateLockedStatus());
  }

  public void OnClick()
  {
    if (!locked)
    {
      if (menuController != null)
      {
        menuController.LoadMenu(menuKey);
      }
    } else if (StarDialogManager.Exists())
    {
      // The max limit has been reached
      StarDialogManager.Instance.SetupOkayDialog(gtVariableTable.FillInString("%album_maker_max_decorations_title%"),
        gtVariableTable.FillInString("%album_maker_max_decorations_body%"), -1, -1, null);
      StarDialogManager.Instance.Show();
    }
  }

  public IEnumerator updateLockedStatus()
  {
    // The loop waits one frame, checks the count, then waits 0.2 seconds, so the lock state can
    // trail the real count by about that long. It stops only when Unity stops the coroutine, as
    // when the object is disabled or destroyed.
    while(true)
    {
      yield return 0;
      UpdateLock();
      yield return new WaitForSeconds(0.2f);
    }
  }
  
  private void UpdateLock()
  {
    // The option locks when the count reaches the limit. With a maxCount of 5, five decorations
    // lock it and four unlock it, and a maxCount of 0 keeps it locked.
    locked = StarAlbumRenderer.Instance.DecorationCount(savedType) >= maxItemCount;
    if (displayImage != null)
    {
      // A grey tint marks the locked state, and white restores it.
      displayImage.color = locked ? Color.gray : Color.white;
    }
  }
}
