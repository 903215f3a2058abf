/*
 * Controls a project-invite button under a chat window. It opens the contacts list for a project
 * call and hides itself once a guest is recorded for this window or the project can't take
 * invites. Initialize, run from Start, moves any Canvas on this object to the Hud sorting layer
 * and then scans the player's guests for one that matches this scene, the parent's name and the
 * active project. A match hides the button, sets guest_invited_<parent name> and the chat window's
 * guestOverride. For guests named npc_specific_<number>, a match also reports quest progress and
 * stores the contact's relationship level. Update keeps hiding the button once the project reaches
 * the working-finished stage or the parent carries an NPC component.
 */
using UnityEngine;
using pellaNo.GameSystems;

using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;

[RequireComponent(typeof(StarUIImage))]
public class StarProjectInviteButton : MonoBehaviour
{
    private StarContactsWindow contactsWindow;
    public void OnInviteContactClicked()
    {
        contactsWindow.CreateContactsWindow(StarContactsWindow.Context.CallProject, 1);
        contactsWindow.SetAnchor(this.transform.parent.gameObject.name);
    }

    private void TESTER()
    {
        SProjectDef projectDef = gtStaticComponent<ProjectManager>.Instance.GetProjectDefByName(gtHelpers.Hash("sample_test_project"));
        SProjectPrefix prefix = null;

        if (projectDef.numPrefixes > 0)
            prefix = gtStaticComponent<ProjectManager>.Instance.GetPrefixById(projectDef.prefixNames[0]);

        ProjectInstance inst = gtStaticComponent<ProjectManager>.Instance.CreateProjectInstance(projectDef, prefix, 0f);
        gtStaticComponent<ProjectManager>.Instance.BeginProject(inst);
        gtStaticComponent<ProjectManager>.Instance.SucceedProjectStage(inst, 0);
        gtGameManager.StartSceneTransition(Application.loadedLevelName);
    }
    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        // overrideSorting lets this canvas use its own Hud sorting layer instead of inheriting its
        // parent canvas's order.
        if (GetComponent<Canvas>())
        {
            Canvas c = GetComponent<Canvas>();
            c.overrideSorting = true;
            c.sortingLayerName = "Hud";
        }

        contactsWindow = GameObject.Find("ContactsWindow").GetComponent<StarContactsWindow>(); ;
        StarContactManager contacts = StarGameManager.Instance.GetComponent<StarContactManager>();
        bool IsAlreadyInvited = false;
        // special_event is also set when the contact list is empty, even with no active project;
        // the project null check inside the loop keeps the guest test from reading a missing
        // project.
        if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null || contacts.ContactListEmpty())
        {
            gtVariableTable.SetValue("special_event", 1);

            //find out if any towns people were invited
            for (int i = 0; i < StarPlayerInfo.Instance.m_Guests.Count; i++)
            {
                if (StarPlayerInfo.Instance.m_Guests[i].location == gtHelpers.Hash(Application.loadedLevelName) 
                    && StarPlayerInfo.Instance.m_Guests[i].anchor == transform.parent.gameObject.name
                    && gtStaticComponent<ProjectManager>.Instance.CurrActiveProject != null
                    && StarPlayerInfo.Instance.m_Guests[i].projectId == gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.uniqueId)
                {
                    IsAlreadyInvited = true;

                    // A guest named npc_specific_12 yields contact id 12. A name with a
                    // non-numeric suffix still counts as invited but skips the quest and
                    // relationship steps.
                    if (StarPlayerInfo.Instance.m_Guests[i].entityName.Contains("npc_specific_") == true)
                    {
                        int id = 0;
                        if (int.TryParse(StarPlayerInfo.Instance.m_Guests[i].entityName.Substring("npc_specific_".Length), out id) == true)
                        {
                            // Reports progress of 1 on the project_invited_person goal, keyed by
                            // the hashed id text and the current scene name.
                            gtSingleton<QuestDataManager>.Instance.GoalProgressCheck(gtHelpers.Hash("project_invited_person"), gtHelpers.Hash(StarPlayerInfo.Instance.m_Guests[i].entityName.Substring("npc_specific_".Length)), gtHelpers.Hash(gtGameManager.currentLocation.SceneName),1);
                           
                            StarContactManager.ContactDefinition contact = StarGameManager.Instance.GetComponent<StarContactManager>().FindContact(id);

                            // The relationship level is stored under the parent's name with a
                            // romance or friend suffix that follows the contact type; other
                            // contact types store nothing.
                            if (contact.type == StarContactManager.ContactDefinition.ContactType.Romantic)
                            {
                                gtVariableTable.SetValue(this.transform.parent.gameObject.name + "_npc_invited_romance_level", contact.GetRelationshipLevelIndex());
                            }
                            else if (contact.type == StarContactManager.ContactDefinition.ContactType.Professional)
                            {
                                gtVariableTable.SetValue(this.transform.parent.gameObject.name + "_npc_invited_friend_level", contact.GetRelationshipLevelIndex());
                            }
                        }
                    }
                }
            }
        }

        if(IsAlreadyInvited)
        {
            this.gameObject.SetActive(false);
            gtVariableTable.SetValue("guest_invited_" + this.transform.parent.gameObject.name, 1);

            // guestOverride on the parent chat window is set true here and false in the hide
            // branch below; a button that stays visible leaves it unchanged.
            this.transform.parent.gameObject.GetComponent<StarChatWindow>().guestOverride = true;

            gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();

        }
        else if (gtStaticComponent<ProjectManager>.Instance.CurrActiveProject == null ||
            gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.projectDef.genre != "pro" ||
            gtStaticComponent<ProjectManager>.Instance.CurrActiveProject.basicData.stage != 3)
        {
            this.gameObject.SetActive(false);
            this.transform.parent.gameObject.GetComponent<StarChatWindow>().guestOverride = false;
        }
    }

    void OnDestroy()
    {
        // Removes every variable Initialize may have set, using the same parent name as key.
        gtVariableTable.RemoveValue("special_event");
        gtVariableTable.RemoveValue(this.transform.parent.gameObject.name + "_npc_invited_friend_level");
        gtVariableTable.RemoveValue(this.transform.parent.gameObject.name + "_npc_invited_romance_level");
        gtVariableTable.RemoveValue("guest_invited_" + this.transform.parent.gameObject.name);
    }

    void Update()
    {
        // Checked every frame, but only while has_project is non-zero and a project is active.
        if (gtVariableTable.GetValue(gtHelpers.Hash("has_project")) != 0)
        {
            ProjectInstance currInstance = gtStaticComponent<ProjectManager>.Instance.CurrActiveProject;
            if (currInstance == null)
                return;

            EProjectStage currInstanceStage = (EProjectStage)currInstance.basicData.stage;

            // This branch doesn't return, so the NPC-parent check below still runs.
            if (currInstanceStage == EProjectStage.WaitForWorkingFinished)
            {
                this.gameObject.SetActive(false);
            }

            if (this.transform.parent != null && this.transform.parent.GetComponent<StarNPCComponent>() != null)
            {
                this.gameObject.SetActive(false);
                return;
            }
        }
    }
}
