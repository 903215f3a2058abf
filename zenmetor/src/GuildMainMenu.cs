/*
 * Shows the player's current guild: its name, description, member list and, for officers and the
 * CEO, pending applications. RefreshMembers fetches the guild and then chains into
 * DoUserInfoQuery, which fetches each member's profile stats. The doingRefreshMembers flag stays
 * set across both requests so that Update does not build panels from a half-filled list. Update
 * does the per-frame work: it runs deferred refreshes, builds one member panel and one applicant
 * panel per frame, and expires old saved applicants. The saved applicant list in GuildData is
 * shared with the accept and reject handlers and is kept in step with the server's member and
 * application lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using AppProtos;
using UnityEngine.UI;
using PlayerSave;

public class GuildMainMenu : MonoBehaviour
{
    /// <summary>
    /// Reports 0 until the first successful guild fetch creates guildMembers.
    /// </summary>
    public int NumGuildMembers
    {
        get { return guildMembers != null ? guildMembers.Count : 0; }
    }
    public bool HasBeenDestroyed { get; private set; }

    public UnityEngine.UI.Text GuildNameText;
    public UnityEngine.UI.Text GuildDescText;
    public UnityEngine.UI.Text NumMembersText;
    public UnityEngine.UI.Button EditButton;
    public UnityEngine.GameObject OneTabGroup;
    public UnityEngine.GameObject TwoTabsGroup;
    public UnityEngine.GameObject NewApplicantsIcon;
    public UnityEngine.UI.Image MembersButtonInTwoTabsGroup;
    public UnityEngine.UI.Image ApplicantsButtonInTwoTabsGroup;
    /// <summary>
    /// The selected and not-selected tab colours are captured in OnEnable from the two tab buttons'
    /// starting colours, so those prefab colours define the tab styling.
    /// </summary>
    private Color selectedButtonColor;
    private Color notSelectedButtonColor;
    public UnityEngine.GameObject MembersGroup;
    public UnityEngine.GameObject FirstMemberPanel;
    public UnityEngine.GameObject LoadingSpinner;
    public UnityEngine.GameObject ApplicantsGroup;
    public UnityEngine.GameObject FirstMemberPanel_applicants;

    Guild guild;
    /// <summary>
    /// Set by every members-refresh response, including failed ones.
    /// </summary>
    bool didFirstRefresh;
    /// <summary>
    /// Used by Update to delay the loading spinner until a refresh has run for more than two
    /// seconds.
    /// </summary>
    DateTime startRefreshTime;
    /// <summary>
    /// Set while a refresh is in flight so that Update runs one more refresh once the current one
    /// finishes.
    /// </summary>
    bool doMembersRefresh;
    /// <summary>
    /// Stays true from the start of RefreshMembers until DoUserInfoQuery's response arrives or that
    /// method returns early.
    /// </summary>
    bool doingRefreshMembers;
    bool doApplicantsRefresh;
    const double serverUpdatePeriod_seconds = 30;
    List<Member> guildMembers;
    bool guildMembersIsDirty;
    List<GuildMainMenu_MemberPanel> memberPanels = new List<GuildMainMenu_MemberPanel>();
    /// <summary>
    /// Cursor for Update's one-panel-per-frame pass over guildMembers; it is reset to 0 after each
    /// guild fetch so every panel is revisited.
    /// </summary>
    int updatingPanels_currentGuildMemberIndex;
    DateTime lastCheckForNotificationsTime = DateTime.MinValue;
    List<Applicant> applicants;    
    List<GuildMainMenu_ApplicantPanel> applicantPanels = new List<GuildMainMenu_ApplicantPanel>();
    /// <summary>
    /// MinValue marks "not yet read from design variables"; Update loads the real value lazily.
    /// </summary>
    TimeSpan applicantsExpireTime = TimeSpan.MinValue;
    /// <summary>
    /// Cleared while an accept or reject request is pending, so repeated clicks cannot send a
    /// second request.
    /// </summary>
    bool allowAcceptJoinButtonClicks = true;

    public int MemberCount { get { return guildMembers != null ? guildMembers.Count : 0; } }

    /// <summary>
    /// Returns null for out-of-range indices or before members have loaded, rather than throwing.
    /// </summary>
    public Member GetMember(int i)
    {
        if (guildMembers != null && i >= 0 && i < guildMembers.Count)
        {
            return guildMembers[i];
        }
        return null;
    }

    public Member.ELevel OurLevel { get; private set; }

    /// <summary>
    /// Resets the view to the members tab with the templates hidden and editing disabled, then
    /// starts a fetch; the real tab layout and edit rights are applied when the response arrives.
    /// </summary>
    public void OnEnable()
    {
        HasBeenDestroyed = false;
        GuildNameText.text = StarPlayerInfo.Instance.m_GuildName;
        GuildDescText.text = StarPlayerInfo.Instance.m_GuildDesc;
        OneTabGroup.SetActive(true);
        TwoTabsGroup.SetActive(false);
        if (MembersButtonInTwoTabsGroup != null)
        {
            selectedButtonColor = MembersButtonInTwoTabsGroup.color;
        }
        if(ApplicantsButtonInTwoTabsGroup != null)
        {
            notSelectedButtonColor = ApplicantsButtonInTwoTabsGroup.color;
        }
        MembersGroup.SetActive(true);
        FirstMemberPanel.gameObject.SetActive(false);
        ApplicantsGroup.SetActive(false);
        FirstMemberPanel_applicants.SetActive(false);
        Safe.SetActive(EditButton, false);
        // Pushing onto the back-key stack lets the device back button call OnCloseClick; OnDisable
        // pops it again.
        RefreshMembers();

		// Back.
		BackKeyManager.Instance.AddToStack(this.gameObject, this.OnCloseClick);
	}

    /// <summary>
    /// HasBeenDestroyed is set on disable, not only on destroy, so responses arriving while the
    /// menu is hidden are ignored.
    /// </summary>
    public void OnDisable()
    {
        HasBeenDestroyed = true;

		// Back.
		BackKeyManager.Instance.RemoveFromStack(this.gameObject);
	}

    public void OnCloseClick()
    {
        StarGuildsMenu.Instance.CloseGuildsMenu();
	}

    public void OnMembersClick()
    {
        MembersGroup.SetActive(true);
        if (MembersButtonInTwoTabsGroup != null)
        {
            MembersButtonInTwoTabsGroup.color = selectedButtonColor;
        }
        ApplicantsGroup.SetActive(false);
        if (ApplicantsButtonInTwoTabsGroup != null)
        {
            ApplicantsButtonInTwoTabsGroup.color = notSelectedButtonColor;
        }
    }

    /// <summary>
    /// Switching to the applicants tab also rebuilds the applicant list from saved data, so it
    /// reflects any changes made since the last refresh.
    /// </summary>
    public void OnApplicationsClick()
    {
        MembersGroup.SetActive(false);
        if (MembersButtonInTwoTabsGroup != null)
        {
            MembersButtonInTwoTabsGroup.color = notSelectedButtonColor;
        }
        ApplicantsGroup.SetActive(true);
        if (ApplicantsButtonInTwoTabsGroup != null)
        {
            ApplicantsButtonInTwoTabsGroup.color = selectedButtonColor;
        }
        RefreshApplicants();
    }

    public void OnDescriptionChanged(string desc)
    {
        GuildDescText.text = desc;
    }

    /// <summary>
    /// These only set flags; Update performs the refresh, so several triggers in one frame collapse
    /// into one request.
    /// </summary>
    public void TriggerMembersRefresh()
    {
        doMembersRefresh = true;
    }
    public void TriggerApplicantsRefresh()
    {
        doApplicantsRefresh = true;
    }

    /// <summary>
    /// Asks the server for the current guild state and rebuilds guildMembers, the caller's rank,
    /// the saved applicants and the tab layout from it.
    /// </summary>
    void RefreshMembers()
    {
        string guildId = StarPlayerInfo.Instance.m_GuildId;
        if (string.IsNullOrEmpty(guildId))
        {
            return;
        }

        // A call made while a refresh is running is deferred, not dropped; Update re-calls this
        // once doingRefreshMembers clears.
        if (doingRefreshMembers)
        {
            doMembersRefresh = true;
            return;
        }

        startRefreshTime = gtHelpers.GetCurrentTimeDateTime();
        doingRefreshMembers = true;
        GuildUtilityRequest request = new AppProtos.GuildUtilityRequest();
        request.type = AppProtos.OperateType.CHECK_UPDATE;
        request.guildName = guildId;
        GenericRestCall<GuildUtilityRequest, GuildUtilityResponse> call = new GenericRestCall<GuildUtilityRequest, GuildUtilityResponse>(request, "/api/guildutility", delegate (GuildUtilityResponse response, bool success, Error error)
		{
			// The in-flight flag is cleared here on early exits; on success it stays set until
			// DoUserInfoQuery finishes.
			didFirstRefresh = true;
			if (HasBeenDestroyed)
			{
				doingRefreshMembers = false;
				return;
			}
			// NEED_UPDATE and NO_UPDATE count as success alongside SUCCESS; any other code clears
			// the member view.
			if (!success || response == null || (
				response.retVal != GuildCode.SUCCESS
				&& response.retVal != GuildCode.NEED_UPDATE
				&& response.retVal != GuildCode.NO_UPDATE))
			{
				doingRefreshMembers = false;

				DestroyMemberPanels();
				if (guildMembers != null)
				{
					guildMembers.Clear();
				}
				if (NumMembersText != null)
				{
					NumMembersText.text = "0/0";
				}

				// These codes mean the player no longer belongs to this guild, so the menu closes
				// and the join-or-create screen opens instead of an error.
				if (response != null && (response.retVal == GuildCode.NOT_IN_GUILD || response.retVal == GuildCode.CAN_NOT_FIND_CUR_USER))
				{
					// You are not currently in a guild. The guild must have deleted it.
					NetworkUserProxy.Instance.GuildId = null; // We want to be able to join new guilds.
					this.gameObject.SetActive(false);
					StarGuildsMenu.Instance.ShowPopup("MenuJoinOrCreate", null);
				}
				else
				{
					string error_code = "Unknown Error 1";
					if (!success)
					{
						if (error != null)
						{
							error_code = error.message.ToString();
						}
					}
					else if (response != null)
					{
						// Looks up a localized message keyed by the lowercased code, for example
						// "guilds_" plus the lowercased NOT_IN_GUILD name, and falls back to the
						// raw enum name when the lookup is empty.
						error_code = pellaNo.gtVariableTable.GetString("guilds_" + response.retVal.ToString().ToLowerInvariant());
						if (string.IsNullOrEmpty(error_code))
						{
							error_code = response.retVal.ToString();
						}
					}
					else
					{
						error_code = "Unknown Error 2";
					}

					PopupDialog.DoDialog(
						pellaNo.gtVariableTable.GetString("guilds_error"),
						pellaNo.gtVariableTable.GetString("guilds_errorgettingguildinfo") + ": " + error_code,
						null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
					);
				}

				return;
			}

			PlayerSave.GuildData guildData = StarPlayerInfo.Instance.GuildData;

			string previousGuildId = guild != null ? guild.guildId : null;
			this.guild = response.guild;

			// When the guild identity changes, every existing panel belongs to the old guild and
			// is discarded; for the same guild, panels are kept and only stale ones are removed
			// below.
			if (guild.guildId != previousGuildId)
			{
				DestroyMemberPanels();
			}

			if (guildMembers == null)
			{
				guildMembers = new List<Member>();
			}
			else
			{
				guildMembers.Clear();
			}

			// The rank defaults to plain member and is raised below only if the founder or
			// officers list names the local player.
			OurLevel = Member.ELevel.Member;
			if (guild != null && guild.members != null)
			{
				// make guildMembers
				foreach (var protoMember in guild.members)
				{
					Member member = new Member();

					guildMembers.Add(member);
					member.member = protoMember;
					member.IsMyEntry = protoMember.zenmetorId == NetworkUserProxy.Instance.ZenmetorId;

					// Remove our applications if they're now actual members.
					if (guildData != null && guildData.applicants != null)
					{
						// j advances only when nothing is removed, because RemoveAt shifts the
						// next entry into slot j.
						for (int j = 0; j < guildData.applicants.Count; )
						{
							GuildApplicant guildApplicant = guildData.applicants[j];
							if (guildApplicant.zenmetorId == protoMember.zenmetorId)
							{
								guildData.applicants.RemoveAt(j);
								StarGameManager.Instance.DemandSave(false);
							}
							else
							{
								j++;
							}
						}
					}
				}
				if (guild.founder.zenmetorId == NetworkUserProxy.Instance.ZenmetorId)
				{
					OurLevel = Member.ELevel.CEO;
				}
				else if (guild.officers != null)
				{
					if (guild.officers.Find(m => m.zenmetorId == NetworkUserProxy.Instance.ZenmetorId) != null)
					{
						OurLevel = Member.ELevel.Officer;
					}
				}
			}

			// remove any MemberPanels for members who left the guild
			updatingPanels_currentGuildMemberIndex = 0;
			// Panels whose member is no longer in the fresh list are destroyed; surviving panels
			// are reused by Update.
			if (memberPanels != null)
			{
				for (int i = 0; i < memberPanels.Count; )
				{
					GuildMainMenu_MemberPanel panel = memberPanels[i];
					if (panel != null && guildMembers.Find(m => m.member.zenmetorId == panel.Member.member.zenmetorId) == null)
					{
						Destroy(panel.gameObject);
						memberPanels.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			int maxNumGuildMembers = DesignVariables.GetValue<int>("MaxNumGuildMembers", 50);
			if (NumMembersText != null)
			{
				// For example, 12 members with the default cap shows "12/50".
				NumMembersText.text = string.Format("{0}/{1}", guildMembers.Count, maxNumGuildMembers);
			}

			// Add applicants to the saved applicants list.
			if (guild.applications != null)
			{
				// Each server-side application not already saved is recorded with the current
				// time, which later drives expiry in Update.
				for (int i = 0; i < guild.applications.Count; i++)
				{
					AppProtos.Member applicant = guild.applications[i].member;
					GuildApplicant existingApplicant = guildData.applicants.Find(a => a.zenmetorId == applicant.zenmetorId);
					if (existingApplicant == null)
					{
						GuildApplicant newApplicant = new GuildApplicant();
						// Colons in names are replaced with spaces here, and again in
						// RefreshApplicants and the applicant panel.
						newApplicant.userName = applicant.name.Replace (":", " ");
						newApplicant.zenmetorId = applicant.zenmetorId;
						newApplicant.addTimeUtc = gtHelpers.GetCurrentTimeDateTime().Ticks;
						guildData.applicants.Add(newApplicant);
						StarGameManager.Instance.DemandSave(false);
					}
				}
			}
			TriggerApplicantsRefresh();

			// if public, everyone has guild_member level
			bool isOneTab = guild.isPublic || OurLevel == Member.ELevel.Member;
			OneTabGroup.SetActive(isOneTab);
			TwoTabsGroup.SetActive(!isOneTab);

			// Relies on ELevel ordering, so only CEO passes this check.
			Safe.SetActive(EditButton, OurLevel >= Member.ELevel.CEO);

			// update desc?
			StarPlayerInfo.Instance.m_GuildDesc = response.guild.desc;
			StarPlayerInfo.Instance.m_GuildName = response.guild.name;
			GuildDescText.text = response.guild.desc;

			// Chains the profile query while doingRefreshMembers is still true.
			DoUserInfoQuery();

		});
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(call));
    }


    /// <summary>
    /// Rebuilds the applicants list from saved GuildData; Update then creates the panels one per
    /// frame.
    /// </summary>
    void RefreshApplicants()
    {
        // Destroy old applicant panels.
        if (applicantPanels != null)
        {
            for (int i = 0; i < applicantPanels.Count; ++i)
            {
                Destroy(applicantPanels[i].gameObject);
            }
            applicantPanels.Clear();
        }

        // Store old applicant list so we can retain existing entries.
        List<Applicant> oldApplicants = this.applicants;
        this.applicants = new List<Applicant>();

        // Create new Applicant objects based on the saved applicant data.
        GuildData guildData = StarPlayerInfo.Instance.GuildData;
        // If nothing applies, this returns with applicants already replaced by an empty list and
        // the panels destroyed, so the tab and the new-applicants icon clear.
        if (guild == null || guildData == null || guildData.applicants == null || guildData.applicants.Count == 0)
        {
            return;
        }
        for (int i = 0; i < guildData.applicants.Count;)
        {
            GuildApplicant guildApplicant = guildData.applicants[i];
            if(guildMembers != null && guildMembers.Find(m => m.member.zenmetorId == guildApplicant.zenmetorId) != null)
            {
                // already a member
                // Remove from applicant List
                guildData.applicants.RemoveAt(i);
                StarGameManager.Instance.DemandSave(false);
            }
            else
            {
                // Duplicate saved entries for the same id yield only one Applicant.
                if (applicants.Find(a => a.applicant.zenmetorId == guildApplicant.zenmetorId) != null)
                {
                    i++;
                    continue;
                }

                Applicant existingApplicant = oldApplicants != null ? oldApplicants.Find(a => a.applicant.zenmetorId == guildApplicant.zenmetorId) : null;
                if (existingApplicant == null)
                {
                    existingApplicant = new Applicant();
                    existingApplicant.applicant = new AppProtos.Member();
                    existingApplicant.applicant.zenmetorId = guildApplicant.zenmetorId;
                    existingApplicant.applicant.name = guildApplicant.userName.Replace (":", " ");
                }
                applicants.Add(existingApplicant);
                ++i;
            }
        }

        if (applicants.Count > 0)
        {
            DoApplicantInfoQuery();
        }
    }

    void DestroyMemberPanels()
    {
        // destroy all Member Panels
        if (memberPanels != null)
        {
            for (int i = 0; i < memberPanels.Count; ++i)
            {
                Destroy(memberPanels[i].gameObject);
            }
            memberPanels.Clear();
        }
    }

    /// <summary>
    /// Both deferred refreshes wait for any members refresh to finish; the applicants refresh needs
    /// the fresh guildMembers to drop applicants who have already joined.
    /// </summary>
    void Update()
    {
        if (doMembersRefresh && !doingRefreshMembers)
        {
            doMembersRefresh = false;
            RefreshMembers();
        }
        if (doApplicantsRefresh && !doingRefreshMembers)
        {
            doApplicantsRefresh = false;
            RefreshApplicants();
        }
        // The spinner appears only if loading or the list is empty for over two seconds since the
        // last refresh started; for example, a response after one second never shows it.
        Safe.SetActive(LoadingSpinner, (doingRefreshMembers || guildMembers == null || guildMembers.Count == 0) && ((gtHelpers.GetCurrentTimeDateTime() - startRefreshTime).TotalSeconds > 2));

        // Panel work is held back while a refresh is in flight, so panels are built after
        // DoUserInfoQuery has sorted the members.
        if (!doingRefreshMembers && guild != null && guildMembers != null && guildMembers.Count > 0)
        {
            if (memberPanels == null)
            {
                memberPanels = new List<GuildMainMenu_MemberPanel>();
            }

            // Handles one member per frame: 20 members take 20 frames to fully populate or update.
            if (updatingPanels_currentGuildMemberIndex < guildMembers.Count)
            {
                Member member = guildMembers[updatingPanels_currentGuildMemberIndex];

                GuildMainMenu_MemberPanel panel = memberPanels.Find(p => p.Member.member.zenmetorId == member.member.zenmetorId);
                if (panel != null)
                {
                    // already got one, it just needs its info updated
                }
                else
                {
                    // New panels are clones of the hidden template under the same parent; the
                    // scale is reset to one after reparenting.
                    panel = UnityEngine.GameObject.Instantiate(FirstMemberPanel.gameObject).GetComponent<GuildMainMenu_MemberPanel>();
                    panel.transform.SetParent(FirstMemberPanel.transform.parent);
                    panel.transform.localScale = Vector3.one;
                    panel.gameObject.SetActive(true);
                    panel.Owner = this;
                    memberPanels.Add(panel);
                }

                // The rank is recomputed from the current guild on each pass, so promotions show
                // up after the next refresh.
                member.level = Member.ELevel.Member;
                if(guild.founder != null && guild.founder.zenmetorId == member.member.zenmetorId)
                {
                    member.level = Member.ELevel.CEO;
                }
                else if(guild.officers != null && guild.officers.Find(m => m.zenmetorId == member.member.zenmetorId) != null)
                {
                    member.level = Member.ELevel.Officer;
                }
                member.positionInList = updatingPanels_currentGuildMemberIndex;
                panel.Member = member;
                panel.UpdateVisuals();
                updatingPanels_currentGuildMemberIndex++;
            }
        }

        // Check if the panel count doesnt match the applicant count.
        if (OurLevel >= Member.ELevel.Officer)
        {
            // applicantPanels.Count doubles as the next index, so one panel per frame is appended
            // in applicants order until the counts match.
            if (applicants != null && applicantPanels.Count < applicants.Count)
            {
                int nextApplicantIndex = applicantPanels.Count;
                Applicant currentApplicant = applicants[nextApplicantIndex];

                // Create new panel object.
                GuildMainMenu_ApplicantPanel applicantPanel = UnityEngine.GameObject.Instantiate(FirstMemberPanel_applicants.gameObject).GetComponent<GuildMainMenu_ApplicantPanel>();
                applicantPanel.transform.SetParent(FirstMemberPanel_applicants.transform.parent);
                applicantPanel.transform.localScale = Vector3.one;
                applicantPanel.gameObject.SetActive(true);
                applicantPanel.Owner = this;
                applicantPanel.Applicant = currentApplicant;
                applicantPanel.ZenmetorId = currentApplicant.applicant.zenmetorId;

                applicantPanel.UpdateVisuals();
                applicantPanels.Add(applicantPanel);
            }

            Safe.SetActive(NewApplicantsIcon, applicants != null && applicants.Count > 0);
        }

        if (applicantsExpireTime == TimeSpan.MinValue)
        {
            // Reads the expiry design value, 60 minutes by default.
            applicantsExpireTime = TimeSpan.FromMinutes(DesignVariables.GetValue<float>("GuildApplicantExpireTime_Minutes", 60));
        }
        DateTime currentTime = gtHelpers.GetCurrentTimeDateTime();
		PlayerSave.GuildData guildData = StarPlayerInfo.Instance.GuildData;
		if (guildData != null && guildData.applicants != null)
        {
            for (int i = 0; i < guildData.applicants.Count; ++i)
            {
                GuildApplicant guildApplicant = guildData.applicants[i];
                // Saved applicants older than the expiry window are dropped from local save data.
                if(currentTime - DateTime.FromBinary(guildApplicant.addTimeUtc) > applicantsExpireTime)
                {
                    // Remove!
                    guildData.applicants.RemoveAt(i);
                    StarGameManager.Instance.DemandSave(false);
                    // At most one entry is removed per frame; stopping here avoids skipping the
                    // entry that shifts into slot i.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Fetches profile stats for every member and sorts the list by fans; its response ends the
    /// refresh that RefreshMembers started.
    /// </summary>
    void DoUserInfoQuery()
    {
        if (guild == null || guildMembers == null || guildMembers.Count == 0)
        {
            // With no members there is nothing to query, so the refresh ends here.
            doingRefreshMembers = false;
            return;
        }

        FindUserBaseInfoRequest request = new FindUserBaseInfoRequest();
        foreach (var member in guildMembers)
        {
            request.zenmetorIds.Add(member.member.zenmetorId);
        }
        GenericRestCall<FindUserBaseInfoRequest, FindUserBaseInfoResponse> call = new GenericRestCall<FindUserBaseInfoRequest, FindUserBaseInfoResponse>(request, "/api/finduserbase", delegate (FindUserBaseInfoResponse response, bool success, Error error)
        {
            // Cleared before the destroyed check so a later enable is not blocked by a stale
            // in-flight flag.
            doingRefreshMembers = false;
            if (HasBeenDestroyed)
            {
                return;
            }
            if (!success || response == null)
            {
                string error_code = error != null ? error.message.ToString() : "no-error";
                PopupDialog.DoDialog(
                    pellaNo.gtVariableTable.GetString("guilds_error"),
                    pellaNo.gtVariableTable.GetString("guilds_errorgettingguildmemberinfo") + ": " + error_code,
                    null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
                );
                return;
            }

            foreach (UserBaseInfo userInfo in response.userBaseInfos)
            {
                Member member = guildMembers.Find(m => m.member.zenmetorId == userInfo.zenmetorId);
                if (member == null)
                {
                    continue;
                }
                // Fans are derived from fame scaled down by 100 and stored on the info object for
                // sorting and display.
                userInfo.fans = StarUtilities.GetNumFans(userInfo.fame / 100f);
                member.userInfo = userInfo;
            }

            // sort the members by fans, highest first
            guildMembers.Sort((a, b) => b.userInfo.fans.CompareTo(a.userInfo.fans));

            // reset positions and update the visuals
            for (int i = 0; i < memberPanels.Count; ++i)
            {
                guildMembers[i].positionInList = i;
                GuildMainMenu_MemberPanel panel = memberPanels[i];
                panel.Member = guildMembers[i];
                panel.UpdateVisuals();
            }
        }
        );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(call));
    }

    /// <summary>
    /// Fetches profile stats for the current applicants; failures are silent and leave the panels
    /// showing names only.
    /// </summary>
    void DoApplicantInfoQuery()
    {
        if (guild == null || applicants == null || applicants.Count == 0)
        {
            return;
        }


        FindUserBaseInfoRequest request = new FindUserBaseInfoRequest();
        foreach (var applicant in applicants)
        {
            request.zenmetorIds.Add(applicant.applicant.zenmetorId);
        }
        GenericRestCall<FindUserBaseInfoRequest, FindUserBaseInfoResponse> call = new GenericRestCall<FindUserBaseInfoRequest, FindUserBaseInfoResponse>(request, "/api/finduserbase", delegate (FindUserBaseInfoResponse response, bool success, Error error)
		{
			if (HasBeenDestroyed)
			{
				return;
			}
			if (!success || response == null)
			{
				return;
			}

			foreach (UserBaseInfo userInfo in response.userBaseInfos)
			{
				Applicant applicant = applicants.Find(a => a.applicant.zenmetorId == userInfo.zenmetorId);
				if (applicant == null)
				{
					continue;
				}
				applicant.userBaseInfo = userInfo;
			}

			// Only panels that already exist are refreshed; panels that Update creates later read
			// userBaseInfo when they are built.
			foreach (GuildMainMenu_ApplicantPanel panel in applicantPanels)
			{
				panel.UpdateVisuals();
			}
		}
        );
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(call));
    }

    public void OnEditButtonClick()
    {
        GuildMenuCreateGuild.Init init = new GuildMenuCreateGuild.Init();
        init.isSettingsMenu = true;
        init.guild = this.guild;
        StarGuildsMenu.Instance.ShowPopup("MenuCreateGuild", init);
    }
    public void OnInfoButtonClick()
    {
        PopupDialog.DoDialog(
            pellaNo.gtVariableTable.GetString("guilds_info_text_popup_title"),
            pellaNo.gtVariableTable.GetString("guilds_info_text"),
            null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
        );
    }
    /// <summary>
    /// The local player's own entry opens self options; any other member opens officer options for
    /// that member.
    /// </summary>
    public void OnEditMemberButtonClick(Member member)
    {
        if (member.IsMyEntry)
        {
            StarGuildsMenu.Instance.ShowPopup("MenuMemberOptions", null);
        }
        else
        {
            StarGuildsMenu.Instance.ShowPopup("MenuOfficerOptions", member);
        }
    }
    public void OnMemberProfileButtonClick(Member member)
    {
        StarGuildsMenu.Instance.ShowPopup("MenuProfilePopup", member);
    }

    /// <summary>
    /// Sends an approve or ignore request for one applicant id; the id comes from the applicant
    /// panel's ZenmetorId.
    /// </summary>
    public void OnAcceptRejectApplicationClick_(string applicantGluid, bool isAccept)
    {
        if (string.IsNullOrEmpty(applicantGluid))
        {
            return;
        }

        if (!allowAcceptJoinButtonClicks)
        {
            return;
        }
        allowAcceptJoinButtonClicks = false;

        GuildUtilityRequest request = new GuildUtilityRequest();
        request.guildName = NetworkUserProxy.Instance.GuildId;
        request.type = isAccept ? OperateType.APPROVE_APPLICATION : OperateType.IGNORE_APPLICATION;
        request.arg0 = applicantGluid;
        GenericRestCall<GuildUtilityRequest, GuildUtilityResponse> call = new GenericRestCall<GuildUtilityRequest, GuildUtilityResponse>(request, "/api/guildutility", delegate (GuildUtilityResponse response, bool success, Error error)
		{
			// Re-enabled on every response, success or failure, so the buttons work again.
			allowAcceptJoinButtonClicks = true;
			if (!success || response == null || (
				response.retVal != GuildCode.SUCCESS))
			{
				string error_code = "Unknown Error 1";
				if (!success)
				{
					if (error != null)
					{
						error_code = error.message.ToString();
					}
				}
				else if (response != null)
				{
					error_code = pellaNo.gtVariableTable.GetString("guilds_" + response.retVal.ToString().ToLowerInvariant());
					if (string.IsNullOrEmpty(error_code))
					{
						error_code = response.retVal.ToString();
					}
				}
				else
				{
					error_code = "Unknown Error 2";
				}

				if (!HasBeenDestroyed)
				{
					string errorStringID = (request.type == OperateType.APPROVE_APPLICATION ? "guilds_erroracceptingapplicant" : "guilds_errorrejectingapplicant");
					PopupDialog.DoDialog(
						pellaNo.gtVariableTable.GetString("guilds_error"),
						pellaNo.gtVariableTable.GetString(errorStringID) + ": " + error_code,
						null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
					);
				}

				return;
			}

			PlayerSave.GuildData guildData = StarPlayerInfo.Instance.GuildData;

			// Remove from applicant List.
			if (guildData != null && guildData.applicants != null)
			{
				int i = 0;
				// Every saved entry with this id is removed; the index advances only when nothing
				// was removed.
				while (i < guildData.applicants.Count)
				{
					GuildApplicant guildApplicant = guildData.applicants[i];
					if (guildApplicant.zenmetorId == applicantGluid)
					{
						guildData.applicants.RemoveAt(i);
						StarGameManager.Instance.DemandSave(false);
					}
					else
					{
						i++;
					}
				}
			}

			if (!HasBeenDestroyed)
			{
				string titleStringID = (request.type == OperateType.APPROVE_APPLICATION ? "guilds_applicantaccepted" : "guilds_applicantrejected");
				string messageStringID = (request.type == OperateType.APPROVE_APPLICATION ? "guilds_applicantaccepted_message" : "guilds_applicantrejected_message");
				PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString(titleStringID), pellaNo.gtVariableTable.GetString(messageStringID), null,
					delegate {
						// Checked when the dialog delegate runs; if the last applicant was
						// handled, the view returns to the members tab.
						if (guildData != null && guildData.applicants != null && guildData.applicants.Count == 0)
						{
							this.OnMembersClick();
						}
					},
					null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
				);
				// Both refreshes are deferred to Update; the applicants refresh runs only after
				// the members refresh completes.
				TriggerMembersRefresh();
				TriggerApplicantsRefresh();
			}

		});
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(call));
    }


    /// <summary>
    /// Combines the server's member record with view state: the fetched profile, the computed rank
    /// and the panel index.
    /// </summary>
    public class Member
    {
        /// <summary>
        /// The declaration order matters because rank checks use &gt;= comparisons.
        /// </summary>
        public enum ELevel
        {
            Member,
            Officer,
            CEO
        }
        public int positionInList;
        public ELevel level;
        public AppProtos.Member member;
        public UserBaseInfo userInfo;
        /// <summary>
        /// True for the entry whose id matches the local player's id.
        /// </summary>
        public bool IsMyEntry;
    }

    /// <summary>
    /// userBaseInfo is null until DoApplicantInfoQuery's response fills it.
    /// </summary>
    public class Applicant
    {
        public AppProtos.Member applicant;
        public UserBaseInfo userBaseInfo;
    }
}
