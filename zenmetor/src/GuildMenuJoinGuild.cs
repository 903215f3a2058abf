/*
 * Guild search and join popup. Opening it clears old results and starts a search without a key.
 * Callbacks from /api/searchguild store the returned guilds, and Update then turns them into list
 * rows, one per frame, by reusing and cloning a template panel. Clicking a row selects it, and
 * Join sends /api/joinguild for the selected guild's id. dialogIsGone stops late callbacks from
 * touching a hidden popup, and allowJoinButton keeps Join disabled while a join request is
 * pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildMenuJoinGuild : GuildPopupMenuBase
{
	/// <summary>
	/// Template row that also serves as the first result row. It is hidden rather than destroyed
	/// when results are cleared.
	/// </summary>
	public GameObject FirstSearchResultPanel;
	public UnityEngine.UI.InputField SearchInput;
	public UnityEngine.UI.Button JoinButton;
	bool dialogIsGone;
	int searchTextMaxLen;
	int searchMaxResults;
	int maxNumGuildMembers;
	/// <summary>
	/// Latest search results. Update compares its count with panels to decide whether more rows
	/// still need building.
	/// </summary>
	List<AppProtos.Guild> guilds;
	/// <summary>
	/// Rows built so far, in the same order as guilds. Index 0 is always the template panel's
	/// component.
	/// </summary>
	List<GuildMenuJoinGuild_Panel> panels;
	GuildMenuJoinGuild_Panel currentSelection;
	bool allowJoinButton = true;

	void Awake()
	{
		searchTextMaxLen = DesignVariables.GetValue<int>("GuildSearchTextMaxLen", 31);
		searchMaxResults = DesignVariables.GetValue<int>("GuildSearchMaxResults", 50);
		maxNumGuildMembers = DesignVariables.GetValue<int>("MaxNumGuildMembers", 50);
	}

	/// <summary>
	/// Each time the popup is shown it resets the input and selection, then starts a search without
	/// a key.
	/// </summary>
	void OnEnable()
	{
		ClearCurrentResults();
		this.SearchInput.text = string.Empty;
		SearchInput.interactable = true;
		JoinButton.interactable = false;

		dialogIsGone = false;

		DoSearch(true);
	}

	void OnDisable()
	{
		dialogIsGone = true;
	}

	/// <summary>
	/// Truncates to the configured maximum, and also disables Join because the shown results no
	/// longer match the typed text.
	/// </summary>
	public void OnSearchInputChanged()
	{
		if (this.SearchInput.text.Length > searchTextMaxLen)
		{
			this.SearchInput.text = this.SearchInput.text.Substring(0, searchTextMaxLen);
		}
		JoinButton.interactable = false;
	}

	public void OnSearchInputSubmit()
	{
		DoSearch(false);
	}

	public void OnJoinClick()
	{
		// Join does nothing unless a row is selected and that row's guild has a non-empty id.
		if (this.currentSelection == null || this.currentSelection.Guild == null || string.IsNullOrEmpty(this.currentSelection.Guild.guildId))
		{
			return;
		}

		DoJoin(currentSelection.Guild);
	}

	public void OnPanelClick(GuildMenuJoinGuild_Panel panel)
	{
		SetCurrentSelection(panel);
	}

	void DoSearch(bool randomSearch)
	{
		// An empty input always becomes a search without a key, even when the caller asked for a
		// keyed search.
		if (string.IsNullOrEmpty(SearchInput.text))
		{
			randomSearch = true;
		}

		if (fdebug.guilds)
		{
		}

		// Old rows are cleared before the request, so stale results never sit next to new ones.
		ClearCurrentResults();
		SearchInput.interactable = false;
		JoinButton.interactable = false;

		AppProtos.SearchGuildRequest request = new AppProtos.SearchGuildRequest();
		request.limitCount = searchMaxResults;
		if (!randomSearch)
		{
			request.searchKey = SearchInput.text;
		}

		GenericRestCall<AppProtos.SearchGuildRequest, AppProtos.SearchGuildResponse> restCall = new GenericRestCall<AppProtos.SearchGuildRequest, AppProtos.SearchGuildResponse>(request, "/api/searchguild", (response, success, error) =>
		{
			if (fdebug.guilds)
			{
			}

			// Once the popup has closed, the response is dropped entirely, including the input
			// re-enable and the error popup.
			if (this.dialogIsGone)
			{
				return;
			}

			SearchInput.interactable = true;

			if (!success || response == null)
			{
				string message = "Search Guilds: Unknown Error 1";
				if (!success)
				{
					if (error != null)
					{
						message = error.message.ToString();
					}
				}
				else
				{
					message = "Search Guilds: Unknown Error 2: no response object.";
				}

				PopupDialog.DoDialog(
					pellaNo.gtVariableTable.GetString("guilds_error"),
					message,
					null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
			}
			else
			{
				// The list is copied, and the rows appear over the following frames through
				// Update.
				this.guilds = new List<AppProtos.Guild>(response.guilds);
			}

		});
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}

	/// <summary>
	/// The loop starts at 1 because panels[0] is the template, which is only hidden below.
	/// </summary>
	void ClearCurrentResults()
	{
		if (this.panels != null)
		{
			for (int i = 1; i < this.panels.Count; ++i)
			{
				GameObject.Destroy(this.panels[i].gameObject);
			}
			this.panels.Clear();
		}
		if (this.guilds != null)
		{
			this.guilds.Clear();
		}

		Safe.SetActive(FirstSearchResultPanel.GetComponent<GuildMenuJoinGuild_Panel>().SelectedGroup, false);
		Safe.SetActive(this.FirstSearchResultPanel, false);
		SetCurrentSelection(null);
		JoinButton.interactable = false;
	}

	/// <summary>
	/// Selecting the panel that is already current does nothing. Otherwise the old highlight is
	/// turned off and the new one turned on, and passing null clears the selection.
	/// </summary>
	void SetCurrentSelection(GuildMenuJoinGuild_Panel panel)
	{
		if (this.currentSelection == panel)
		{
			return;
		}

		if (this.currentSelection != null)
		{
			currentSelection.SelectedGroup.SetActive(false);
		}
		this.currentSelection = panel;
		if (this.currentSelection != null)
		{
			currentSelection.SelectedGroup.SetActive(true);
		}
		JoinButton.interactable = (this.currentSelection != null);
	}

	void Update()
	{
		// Set ability for this join button to be clicked
		this.JoinButton.interactable = allowJoinButton && (this.currentSelection != null);

		// Turn network results into panels
		if (this.guilds != null && this.guilds.Count > 0)
		{
			if (this.panels == null)
			{
				this.panels = new List<GuildMenuJoinGuild_Panel>();
			}

			// Builds at most one row per frame. Three results take three frames: the first uses
			// the template, and the other two are clones.
			if (this.panels.Count < this.guilds.Count)
			{
				GuildMenuJoinGuild_Panel current;

				if (this.panels.Count == 0)
				{
					current = this.FirstSearchResultPanel.GetComponent<GuildMenuJoinGuild_Panel>();					
				}
				else
				{
					current = UnityEngine.GameObject.Instantiate(this.FirstSearchResultPanel.gameObject).GetComponent<GuildMenuJoinGuild_Panel>();
					// The clone is parented beside the template, and its scale is reset to one
					// after reparenting.
					current.transform.SetParent(this.FirstSearchResultPanel.transform.parent);
					current.transform.localScale = Vector3.one;
				}

				current.gameObject.SetActive(true);
				current.Owner = this;

				// Setup this individual instance
				AppProtos.Guild guild = this.guilds[this.panels.Count];
				current.Guild = guild;
				current.LabelNameText.text = guild.name;
				current.LabelDescText.text = guild.desc;
				// For example, a guild with 12 members and a limit of 50 shows "12/50" followed by
				// the localized members word. A null member list counts as 0.
				current.NumMembersText.text = string.Format("{0}/{1} {2}", guild.members != null ? guild.members.Count : 0, this.maxNumGuildMembers, pellaNo.gtVariableTable.GetString("guilds_members"));

				Safe.SetActive(current.PublicGroup, guild.isPublic);
				Safe.SetActive(current.PrivateGroup, !guild.isPublic);

				this.panels.Add(current);
			}
		}
	}

	void DoJoin(AppProtos.Guild guild)
	{
		if (fdebug.guilds)
		{
		}

		SearchInput.interactable = false;
		JoinButton.interactable = false;
		allowJoinButton = false;

		AppProtos.JoinGuildRequest request = new AppProtos.JoinGuildRequest();
		// The request's name field carries the guild id, not the display name.
		request.name = guild.guildId;

		GenericRestCall<AppProtos.JoinGuildRequest, AppProtos.JoinGuildResponse> restCall = new GenericRestCall<AppProtos.JoinGuildRequest, AppProtos.JoinGuildResponse>(request, "/api/joinguild", (response, success, error) =>
		{
			if (fdebug.guilds)
			{
			}

			if (!dialogIsGone)
				SearchInput.interactable = true;

			allowJoinButton = true;

			// ALREADY_IN_GUILD is handled as a success, so it goes through the joined flow below.
			if (!success || response == null || ((response.retVal != AppProtos.GuildCode.SUCCESS) && (response.retVal != AppProtos.GuildCode.ALREADY_IN_GUILD)))
			{
				if (!this.dialogIsGone)
				{
					// A full guild gets its own title and message, and other failures use the
					// shared return-code lookup.
					if (response != null && response.retVal == AppProtos.GuildCode.GUILD_IS_FULL)
					{
						PopupDialog.DoDialog(
							pellaNo.gtVariableTable.GetString("guilds_errorguildfull_title"),
							pellaNo.gtVariableTable.GetString("guilds_errorguildfull_message"),
							null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
						);
					}
					else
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

						PopupDialog.DoDialog(
							pellaNo.gtVariableTable.GetString("guilds_error"),
							pellaNo.gtVariableTable.GetString("guilds_errorjoiningguild") + ": " + message,
							null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
					}
				}
			}
			else
			{
				// The branch is chosen by the locally selected guild's isPublic flag. A public
				// guild is joined immediately and stored locally, while a private one only
				// confirms that a request was sent and then closes the guilds menu.
				if (guild.isPublic)
				{
					// The member count from the response is saved in PlayerPrefs only when the
					// response includes a member list.
					if(response.guild.members != null)
					PlayerPrefs.SetInt("guild_count", response.guild.members.Count);

					StarPlayerInfo.Instance.m_GuildId = response.guild.guildId;
					StarPlayerInfo.Instance.m_GuildName = response.guild.name;
					StarPlayerInfo.Instance.m_GuildDesc = response.guild.desc;
					StarGameManager.Instance.DemandSave(false);

					pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("in_guild"), 1);

					if (!this.dialogIsGone)
					{
						string title = pellaNo.gtVariableTable.GetString("guilds_joinedguild_title");
						string message = string.Format(pellaNo.gtVariableTable.GetString("guilds_joinedguild_message"), response.guild.name);
						PopupDialog.DoDialog(
							title,
							message,
							null, () =>
							{
								if (StarGuildsMenu.Instance != null)
								{
									StarGuildsMenu.Instance.ShowMainMenu();
								}
							},
							null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
					}

					StarChatManager.Instance.JoinNewGuildRoom();
					StarAnalyticsEvents.GuildJoinEvent();
				}
				else
				{
					if (!this.dialogIsGone)
					{
						string title = pellaNo.gtVariableTable.GetString("guilds_sentrequest_title");
						string message = string.Format(pellaNo.gtVariableTable.GetString("guilds_sentrequest_message"), guild.name);
						PopupDialog.DoDialog(
							title,
							message,
							null, () =>
							{
								if (StarGuildsMenu.Instance != null)
								{
									StarGuildsMenu.Instance.CloseGuildsMenu();
								}
							},
							null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
					}
				}
			}
		});
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}
}
