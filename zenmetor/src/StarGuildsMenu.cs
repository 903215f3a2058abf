/*
 * Runs the guilds UI as one canvas instance loaded from Resources. OpenGuildsMenu creates the
 * canvas and chooses whether the join/create popup or the main menu appears. Awake records the
 * instance, hides the main menu and disables game input, and OnDestroy clears the instance and
 * restores input. A popup or the main menu is never shown at once: ShowPopup hides the current
 * popup and queues a name with a 0.2 second delay. Update later loads that prefab, or reactivates
 * the main menu when the name is null. Only one popup is tracked at a time.
 */
using System;
using UnityEngine;

public class StarGuildsMenu : MonoBehaviour {

  public GuildMainMenu MainMenu;

  public static StarGuildsMenu Instance { get; private set; }
  public GameObject currentPopup { get; private set; }



  public static void OpenGuildsMenu()
  {
    // The menu is blocked only when both names are empty; either name alone is enough to open it.
    if (String.IsNullOrEmpty(StarPlayerInfo.Instance.m_CharacterFirstName)
        && String.IsNullOrEmpty(StarPlayerInfo.Instance.m_CharacterLastName))
    {
      PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_error"), 
          pellaNo.gtVariableTable.GetString("guilds_error_need_name"), 
          null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
      return;
    }

    // Instance is set in Awake, so a repeat call while the menu is open does nothing.
    if (Instance != null) {
      return;
    }
    GameObject prefab = (GameObject) Resources.Load("HudPrefab/GuildsCanvas");
    if (prefab == null) {
      return;
    }
    GameObject go = (GameObject) GameObject.Instantiate(prefab);
    go.transform.SetAsLastSibling();
    StarGuildsMenu menu = go.GetComponent<StarGuildsMenu>();
    // Awake has already run during Instantiate, so MainMenu is hidden and input is disabled before
    // setup.
    menu.SetupDialog_();
  }

  void Awake() {
    Instance = this;
    if (fdebug.guilds) UnityEngine.Debug.Log ("***** Awake: mainMenu set active false");

    MainMenu.gameObject.SetActive(false);
    Canvas c = gameObject.GetComponent<Canvas>();
    if (c != null) {
      c.worldCamera = pellaNo.Objects.SceneCamera.Instance.GetComponent<Camera>();
    }
      // Game input stays disabled until this object is destroyed.
      StarGameManager.Instance.GetComponent<StarInputHandler>().DisableAll();
  }

  void OnDestroy() {
    Instance = null;
    // Guarded because the game manager may already be destroyed, for example during shutdown.
    if (StarGameManager.Instance != null) {
      StarGameManager.Instance.GetComponent<StarInputHandler>().EnableAll();
    }
  }



  private void SetupDialog_() {
    if (fdebug.guilds) UnityEngine.Debug.Log (" ***** guild menu start: myGuild:" + StarPlayerInfo.Instance.m_GuildId);
    if (String.IsNullOrEmpty (StarPlayerInfo.Instance.m_GuildId)) {
      MainMenu.gameObject.SetActive (false);
      ShowPopup ("MenuJoinOrCreate");
    }
    else {
      // ShowMainMenu queues a delayed activation, but HidePopups below resets the timer and
      // cancels it. The direct SetActive(true) is what shows the menu.
      ShowMainMenu ();
      MainMenu.gameObject.SetActive (true);
      HidePopups (false);
    }
  }


  /// <param name="destroyManagerIfAllAreHidden">If true, the menu UI is destroyed if each popup is removed AND the main menu is currently closed, too.</param>
  public void HidePopups(bool destroyManagerIfAllAreHidden) {
    // Destruction happens only when the main menu is inactive; the popup below is still destroyed
    // either way.
    if (destroyManagerIfAllAreHidden && !MainMenu.gameObject.activeSelf) {
      // that's a segue to nowhere! so kill this off entirely.
      Destroy(gameObject);
    }

    if (currentPopup != null) {
      Destroy(currentPopup);
    }
    currentPopup = null;
    // Zeroing the timer cancels any popup queued but not yet shown.
    showNewPopup_Timer = 0f;
  }


  string showNewPopup_Name;
  float showNewPopup_Timer;
  object showNewPopup_Param;

  public void ShowPopup(string prefabName, System.Object prm = null) {
    HidePopups(false);
    showNewPopup_Name = prefabName;
    showNewPopup_Timer = .2f;
    showNewPopup_Param = prm;
  }
  public void ShowMainMenu() {
    ShowPopup(null);
  }



  public void CloseGuildsMenu() {
    HidePopups(false);
    Destroy(gameObject);
    Instance = null;
  }


  void Update() {
    if (showNewPopup_Timer > 0f) {
      // The queued item fires once, on the first frame where the accumulated deltaTime reaches 0.2
      // seconds.
      if ((showNewPopup_Timer -= Time.deltaTime) <= 0f) {
        if (showNewPopup_Name == null) {
          MainMenu.gameObject.SetActive(true);
        }
        else {
          string path = "HudPrefab/Guilds/" + showNewPopup_Name;
          UnityEngine.Object prefab = UnityEngine.Resources.Load(path);
          if (prefab == null) {
            // A missing prefab shows nothing, and because the timer is already at or below zero it
            // is not retried.
            return;
          }
          
          GameObject go = (GameObject) GameObject.Instantiate(prefab);
          go.transform.SetAsLastSibling();
          Canvas c = go.GetComponent<Canvas>();
          if (c != null) {
            c.renderMode = RenderMode.ScreenSpaceCamera;
            c.worldCamera = pellaNo.Objects.SceneCamera.Instance.GetComponent<Camera>();
          }

          currentPopup = go;
          GuildPopupMenuBase mb = go.GetComponentInChildren<GuildPopupMenuBase>();
          if (mb != null) {
            // The parameter given to ShowPopup reaches the popup here, after the delay.
            mb.OnStartPopup(showNewPopup_Param);
          }
        }
      }
    }
  }






  //  DEBUG UTILS 

  public static string DebugAcceptRejectApplication(string[] args, bool isAccept) {
    // Errors come back as strings rather than exceptions. The command needs an id argument, an
    // open menu and no popup showing.
    if (args == null || args.Length == 0 || String.IsNullOrEmpty(args[0])) {
      return "Error: Must supply gluid to guild_accecptapp command";
    }
    if (Instance == null) {
      return "Error: The main guilds menu must be up to use this..";
    }
    if (Instance.currentPopup != null) {
      return "Error: Make sure you're on the main menu with no other popups";
    }
    Instance.MainMenu.OnAcceptRejectApplicationClick_(args[0], isAccept);
    return "Trying Accept/Reject Application.  isAccept:" + isAccept;
  }
}
