/*
 * Controls a button that opens the contacts window for inviting someone on a date, or shows a
 * not-allowed dialog instead. Start checks projects against the current scene to decide whether
 * the dialog applies. It hides the button when a project is active or there are no contacts, then
 * records invite details for a matching guest in the shared variable table, under keys built from
 * the parent object's name. OnDestroy removes those same keys, and Update hides the button once
 * its parent has an NPC component.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarDateInviteButton : MonoBehaviour {

  private StarContactsWindow contactsWindow;
  /// <summary>
  /// Set in Start; when true, a click shows the dialog instead of opening the contacts window.
  /// </summary>
  private bool showPopup;

  public void OnInviteContactClicked() {
    if (showPopup) {
      ShowAlreadyInADatePopup();
      return;
    }

    // The window may not have been found in Start, so the lookup is retried on click; if it still
    // fails, the click does nothing.
    if (contactsWindow == null) {
      if (!FindAndAssignInviteButtonComp()) {
        return;
      }
    }

    contactsWindow.CreateContactsWindow(StarContactsWindow.Context.CallDate, 1);
    // The parent object's name is passed as the anchor; Start compares each guest's anchor with
    // this same name.
    contactsWindow.SetAnchor(transform.parent.gameObject.name);
  }

  void ShowAlreadyInADatePopup() {
    StarDialogManager.Instance.SetupOkayDialog(gtVariableTable.GetString("general_date_not_allowed_title"), gtVariableTable.GetString("general_date_not_allowed_body"));
    StarDialogManager.Instance.Show();
  }

  /// <summary>
  /// Finds the scene object named ContactsWindow and caches its StarContactsWindow. Returns false
  /// if either the object or the component is missing; a missing component leaves contactsWindow
  /// null.
  /// </summary>
  private bool FindAndAssignInviteButtonComp() {
    var contactsWindowObj = GameObject.Find("ContactsWindow");
    if (contactsWindowObj != null) {
      contactsWindow = contactsWindowObj.GetComponent<StarContactsWindow>();
    } else {
      return false;
    }

    if (contactsWindow == null) {
      return false;
    }

    return true;
  }

  // Use this for initialization
  void Start() {

    var canvas = GetComponent<Canvas>();
    if (canvas != null) {
      canvas.overrideSorting = true;
      canvas.sortingLayerName = "Hud";
    }

    FindAndAssignInviteButtonComp();

    foreach (var projectInstance in gtStaticComponent<ProjectManager>.Instance.ProjectInstanceList) {
      if (projectInstance == null) {
        continue;
      }

      if (projectInstance.projectDef == null) {
        continue;
      }

      if (projectInstance.basicData == null) {
        continue;
      }

      // The check applies only while no project is active, to a project whose first working-stage
      // scene is the current location. If its platform is date or hangout, the popup flag is set
      // and Start returns without touching contacts or guests.
      if (projectInstance.projectDef.workingStage.scenes[0].name == gtGameManager.currentLocation.SceneName &&
          gtStaticComponent<ProjectManager>.Instance.CurrActiveProject == null) {
        if (projectInstance.projectDef.platform == "date" ||
          projectInstance.projectDef.platform == "hangout") {
          showPopup = true;
          return;
        }
        else {
          showPopup = false;
        }
      }
      else {
        showPopup = false;
      }
    }

    var contactsMgr = StarGameManager.Instance.GetComponent<StarContactManager>();
    if (contactsMgr == null) {
      return;
    }

    if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null || contactsMgr.ContactListEmpty()) {
      // If a project is already active, or the contact list is empty, hide the button.
      gameObject.SetActive(false);
      gtVariableTable.SetValue("special_event", 1);

      bool guestInvited = false;
      // Scans for a guest at this scene and anchor who belongs to the active project. Only the
      // first such guest whose entity name has the npc_specific_ prefix and a numeric suffix is
      // recorded, after which the loop breaks.
      for (int invitee = 0; invitee < StarPlayerInfo.Instance.m_Guests.Count; invitee++) {

        if (StarPlayerInfo.Instance.m_Guests[invitee].location == gtHelpers.Hash(Application.loadedLevelName) &&
            StarPlayerInfo.Instance.m_Guests[invitee].anchor == transform.parent.gameObject.name &&
            gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null &&
            StarPlayerInfo.Instance.m_Guests[invitee].projectId == gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId) {

          guestInvited = true;

          if (!StarPlayerInfo.Instance.m_Guests[invitee].entityName.Contains("npc_specific_")) {
            continue;
          }

          // Takes everything after the prefix length; for npc_specific_7 this gives the string 7,
          // which parses to index 7.
          var charIndexStr = StarPlayerInfo.Instance.m_Guests[invitee].entityName.Substring("npc_specific_".Length);
          int index;
          if (!int.TryParse(charIndexStr, out index)) {
            continue;
          }

          gtVariableTable.SetValue("npc_invited_index_" + transform.parent.gameObject.name, index);

          gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("invited_person"), gtHelpers.Hash(charIndexStr), gtHelpers.Hash(gtGameManager.currentLocation.SceneName), 1);

          var contact = contactsMgr.FindContact(index);

          if (contact != null) {
            if (contact.type == StarContactManager.ContactDefinition.ContactType.Romantic) {
              gtVariableTable.SetValue(transform.parent.gameObject.name + "_npc_invited_romance_level", contact.GetRelationshipLevelIndex());
            } else if (contact.type == StarContactManager.ContactDefinition.ContactType.Professional) {
              gtVariableTable.SetValue(transform.parent.gameObject.name + "_npc_invited_friend_level", contact.GetRelationshipLevelIndex());
            }
          }

          break;
        }
      }

      if (guestInvited) {
        // Stage 2 stores 1 and stage 3 stores 2 under date_invited_ plus the parent name; other
        // stages store nothing.
        if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == 2) {
          gtVariableTable.SetValue("date_invited_" + transform.parent.gameObject.name, 1);
        } else if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage == 3) {
          gtVariableTable.SetValue("date_invited_" + transform.parent.gameObject.name, 2);
        }

        if (StarChatUIManager.Instance != null) {
          StarChatUIManager.Instance.RefreshChatWindows();
        }
      }
    }
  }

  /// <summary>
  /// Clears every key Start may have written for this anchor, plus the shared special_event flag.
  /// </summary>
  void OnDestroy() {
    gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_friend_level");
    gtVariableTable.RemoveValue(transform.parent.gameObject.name + "_npc_invited_romance_level");

    gtVariableTable.RemoveValue("npc_invited_index_" + transform.parent.gameObject.name);
    gtVariableTable.RemoveValue("date_invited_" + transform.parent.gameObject.name);
    gtVariableTable.RemoveValue("special_event");
  }

  // Update is called once per frame
  void Update() {
    // Checked every frame, so the button hides as soon as an NPC component appears on its parent.
    if (transform.parent != null &&
        transform.parent.GetComponent<StarNPCComponent>() != null) {
      gameObject.SetActive(false);
      return;
    }
  }
}
