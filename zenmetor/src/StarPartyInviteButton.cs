/*
 * Shows or hides a party-invite button that sits under a chat window, based on the active project
 * and the player's guest list. Start looks up the scene's contacts window and sets the shared
 * special_event flag when a project is active. It hides the button if a guest already exists for
 * this scene, this parent's name and this project, and then sets guest_invited_<parent name> and
 * refreshes the chat windows. Otherwise the button stays visible only for a "soc" project at stage
 * 3. OnDestroy clears both variables that Start may set.
 */
using UnityEngine;

using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

public class StarPartyInviteButton : MonoBehaviour 
{
    private StarContactsWindow contactsWindow;
    public void OnInviteContactClicked()
    {
        // Opens the contacts list in party-call context and passes the parent's name as anchor,
        // which is the same name Start compares against each guest's anchor.
        contactsWindow.CreateContactsWindow(StarContactsWindow.Context.CallParty, 1);
        contactsWindow.SetAnchor(this.transform.parent.gameObject.name);
    }

    void Start()
    {
        contactsWindow = GameObject.Find("ContactsWindow").GetComponent<StarContactsWindow>(); ;

        bool IsAlreadyInvited = false;
        if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null)
        {
            gtVariableTable.SetValue("special_event", 1);

            //find out if any towns people were invited
            for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; i++)
            {
                if (StarPlayerInfo.Instance.m_Guests[i].location == gtHelpers.Hash(Application.loadedLevelName)
                    && StarPlayerInfo.Instance.m_Guests[i].anchor == transform.parent.gameObject.name
                    && StarPlayerInfo.Instance.m_Guests[i].projectId == gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId)
                {
                    IsAlreadyInvited = true;
                }
            }
        }

        if(IsAlreadyInvited)
        {
            this.gameObject.SetActive(false);
            gtVariableTable.SetValue("guest_invited_" + this.transform.parent.gameObject.name, 1);

            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
        }
        else if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject == null ||
            gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.genre != "soc" ||
            gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage != 3)
        {
            this.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        gtVariableTable.RemoveValue("guest_invited_" + this.transform.parent.gameObject.name);
        gtVariableTable.RemoveValue("special_event");
    }

    void Update()
    { }
}
