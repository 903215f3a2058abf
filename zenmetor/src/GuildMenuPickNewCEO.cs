/*
 * Lets the CEO pick a successor. OnEnable clears old rows and builds the candidate list, then
 * Update adds one row panel per frame, reusing FirstSearchResultPanel as the first row and cloning
 * it for the rest. Clicking a row selects it, and confirming sends a PROMOTE for the chosen id,
 * with requestInt keeping stale replies from touching the UI.
 */
using AppProtos;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class GuildMenuPickNewCEO : GuildPopupMenuBase
{
    public GameObject FirstSearchResultPanel;
    public Button CancelButton;
    public Button SetAsNewCEOButton;

    /// <summary>
    /// Bumped on enable and disable; DoSetNewCEO's callback compares its captured copy to skip UI
    /// work for stale replies.
    /// </summary>
    private int requestInt;
    /// <summary>
    /// Highlighted panel, or null; the confirm button is usable only while this is set.
    /// </summary>
    private GuildMenuPickNewCEO_Panel currentSelection;
    private List<GuildMainMenu.Member> members;
    /// <summary>
    /// Index 0 is always the scene's FirstSearchResultPanel; later entries are clones.
    /// </summary>
    private List<GuildMenuPickNewCEO_Panel> panels;
    /// <summary>
    /// Cleared while a request runs and restored only by OnEnable.
    /// </summary>
    private bool allowButtons = true;

    private void OnEnable()
    {
        this.ClearCurrentResults();
        this.SetAsNewCEOButton.interactable = false;
        this.CancelButton.interactable = true;
        this.allowButtons = true;
        this.requestInt++;
        this.FillWithMembers();
    }

    private void OnDisable()
    {
        this.requestInt++;
    }

    public void OnSetNewCEOClick()
    {
        // No selection, or a panel without an id, sends nothing.
        if (this.currentSelection == null || string.IsNullOrEmpty(this.currentSelection.ZenmetorId))
        {
            return;
        }
        this.DoSetNewCEO(this.currentSelection.ZenmetorId);
    }

    public void OnCancelClick()
    {
        StarGuildsMenu.Instance.HidePopups(true);
    }

    public void OnPanelClick(GuildMenuPickNewCEO_Panel panel)
    {
        this.SetCurrentSelection(panel);
    }

    private void FillWithMembers()
    {
        this.ClearCurrentResults();
        this.members = new List<GuildMainMenu.Member>();
        GuildMainMenu mainMenu = StarGuildsMenu.Instance.MainMenu;
        for (int i = 0; i < mainMenu.MemberCount; i++)
        {
            GuildMainMenu.Member candidate = mainMenu.GetMember(i);
            // The first pass keeps other members at Officer level or above; if none exist, the
            // second pass takes every other member. A CEO with two plain members gets both from
            // the fallback.
            if (candidate.member.zenmetorId != NetworkUserProxy.Instance.ZenmetorId && candidate.level >= GuildMainMenu.Member.ELevel.Officer)
            {
                this.members.Add(mainMenu.GetMember(i));
            }
        }
        if (this.members.Count == 0)
        {
            for (int j = 0; j < mainMenu.MemberCount; j++)
            {
                if (mainMenu.GetMember(j).member.zenmetorId != NetworkUserProxy.Instance.ZenmetorId)
                {
                    this.members.Add(mainMenu.GetMember(j));
                }
            }
        }
    }

    private void ClearCurrentResults()
    {
        if (this.panels != null)
        {
            // Starts at 1 because entry 0 is the reusable template, which is hidden below instead
            // of destroyed.
            for (int i = 1; i < this.panels.Count; i++)
            {
                UnityEngine.Object.Destroy(this.panels[i].gameObject);
            }
            this.panels.Clear();
        }
        if (this.members != null)
        {
            this.members.Clear();
        }
        // The template's highlight and the template itself are hidden, so a fresh fill starts with
        // nothing selected or shown.
        Safe.SetActive(this.FirstSearchResultPanel.GetComponent<GuildMenuPickNewCEO_Panel>().SelectedGroup, false);
        Safe.SetActive(this.FirstSearchResultPanel, false);
        this.SetCurrentSelection(null);
        this.CancelButton.interactable = true;
        this.SetAsNewCEOButton.interactable = false;
    }

    private void SetCurrentSelection(GuildMenuPickNewCEO_Panel panel)
    {
        // Re-selecting the current panel is ignored; otherwise the old highlight goes off before
        // the new one comes on, and null just clears it.
        if (this.currentSelection == panel)
        {
            return;
        }
        if (this.currentSelection != null)
        {
            this.currentSelection.SelectedGroup.SetActive(false);
        }
        this.currentSelection = panel;
        if (this.currentSelection != null)
        {
            this.currentSelection.SelectedGroup.SetActive(true);
        }
    }

    private void Update()
    {
        // Recomputed every frame, so the buttons follow allowButtons and the selection rather than
        // any one-off setting.
        this.SetAsNewCEOButton.interactable = (this.allowButtons && this.currentSelection != null);
        this.CancelButton.interactable = this.allowButtons;
        if (this.members != null && this.members.Count > 0)
        {
            if (this.panels == null)
            {
                this.panels = new List<GuildMenuPickNewCEO_Panel>();
            }
            // At most one panel per frame; its index is panels.Count, so with three candidates
            // frame one reuses the template for member 0 and the next two frames clone it for
            // members 1 and 2.
            if (this.panels.Count < this.members.Count)
            {
                GuildMenuPickNewCEO_Panel guildMenuPickNewCEO_Panel;
                if (this.panels.Count == 0)
                {
                    guildMenuPickNewCEO_Panel = this.FirstSearchResultPanel.GetComponent<GuildMenuPickNewCEO_Panel>();
                }
                else
                {
                    guildMenuPickNewCEO_Panel = UnityEngine.Object.Instantiate<GameObject>(this.FirstSearchResultPanel.gameObject).GetComponent<GuildMenuPickNewCEO_Panel>();
                    // SetParent keeps world scale by default, so localScale is reset to one to
                    // match the template.
                    guildMenuPickNewCEO_Panel.transform.SetParent(this.FirstSearchResultPanel.transform.parent);
                    guildMenuPickNewCEO_Panel.transform.localScale = Vector3.one;
                }
                guildMenuPickNewCEO_Panel.gameObject.SetActive(true);
                guildMenuPickNewCEO_Panel.Owner = this;
                // Clones copy the template's state, so the highlight is cleared explicitly.
                guildMenuPickNewCEO_Panel.SelectedGroup.SetActive(false);
                GuildMainMenu.Member member = this.members[this.panels.Count];
                guildMenuPickNewCEO_Panel.Member = member;
                // OnSetNewCEOClick reads this id to build the request.
                guildMenuPickNewCEO_Panel.ZenmetorId = member.member.zenmetorId;
                guildMenuPickNewCEO_Panel.LabelNameText.text = member.member.name.Replace(":", " ");
                this.panels.Add(guildMenuPickNewCEO_Panel);
            }
        }
    }

    private void DoSetNewCEO(string zenmetorId)
    {
        this.SetAsNewCEOButton.interactable = false;
        this.CancelButton.interactable = false;
        // Buttons stay locked after the reply too; only OnEnable unlocks them.
        this.allowButtons = false;
        GuildUtilityRequest request = new GuildUtilityRequest();
        request.guildName = NetworkUserProxy.Instance.GuildId;
        // The handover is sent as a plain PROMOTE of the chosen member.
        request.type = OperateType.PROMOTE;
        request.arg0 = zenmetorId;
        int thisRequestInt = this.requestInt;
        GenericRestCall<GuildUtilityRequest, GuildUtilityResponse> restCall = new GenericRestCall<
            GuildUtilityRequest, 
            GuildUtilityResponse>(
            request, 
            "/api/guildutility", 
            delegate(GuildUtilityResponse response, bool success, Error error)
        {
            bool isCurrentRequest = thisRequestInt == this.requestInt;
            if (isCurrentRequest)
            {
                StarGuildsMenu.Instance.HidePopups(false);
            }
            if (!success || response == null || response.retVal != GuildCode.SUCCESS)
            {
                string message = "Unknown Error 1";
                if (!success)
                {
                    if (error != null)
                    {
                        message = error.message.ToString();
                    }
                }
                else if (response != null)
                {
                    // A server code becomes the key "guilds_" plus its lowercase name, with the
                    // raw name when no text is found.
                    message = pellaNo.gtVariableTable.GetString("guilds_" + response.retVal.ToString().ToLowerInvariant());
                    if (string.IsNullOrEmpty(message))
                    {
                        message = response.retVal.ToString();
                    }
                }
                else
                {
                    message = "Unknown Error 2";
                }
                if (isCurrentRequest)
                {
                    PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_error"), pellaNo.gtVariableTable.GetString("guilds_error_promoting_to_ceo") + ": " + message, null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                }
            }
            else if (isCurrentRequest)
            {
                PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_ceo_promotion_done_title"), pellaNo.gtVariableTable.GetString("guilds_ceo_promotion_done_body"), null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                // Only the member list is refreshed after a handover.
                if (StarGuildsMenu.Instance != null && StarGuildsMenu.Instance.MainMenu != null)
                {
                    StarGuildsMenu.Instance.MainMenu.TriggerMembersRefresh();
                }
            }
        });
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
    }
}
