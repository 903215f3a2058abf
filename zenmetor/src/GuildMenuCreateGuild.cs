/*
 * Form popup that either creates a new guild or, when opened with an Init marked as settings,
 * edits an existing guild's description and public/private flag. OnStartPopup picks the mode and
 * pre-fills the fields. Update animates a progress label and gates the submit button every frame.
 * OnCreateClick either sends /api/createguild or passes control to OnUpdateGuildSettingsClick,
 * which sends /api/guildutility. Response callbacks can arrive after the popup is hidden, so
 * dialogIsGone decides whether any UI may still be shown. allowButtonClick keeps the button
 * disabled while a request is in flight.
 */
using System;
using UnityEngine;

public class GuildMenuCreateGuild : GuildPopupMenuBase
{
	public UnityEngine.UI.Text titleText;
	public UnityEngine.UI.InputField guildNameText;
	public UnityEngine.UI.InputField guildDescText;
	public UnityEngine.UI.Toggle publicToggle;
	public UnityEngine.UI.Toggle privateToggle;
	public UnityEngine.UI.Button createGuildButton;
	public UnityEngine.UI.Text createGuildButtonText;
	public UnityEngine.UI.Text creatingGuildText;
	/// <summary>
	/// The progress-dot accumulator, reset to zero each time a request starts.
	/// </summary>
	public float timer;
	Init init;
	/// <summary>
	/// Set by OnEnable and OnDisable so that late network callbacks skip popups once this menu is
	/// no longer active.
	/// </summary>
	bool dialogIsGone;
	int guildNameMaxLen;
	int guildDescMaxLen;
	/// <summary>
	/// Cleared while a request is pending. Update folds it into the button's interactable state, so
	/// the button stays off until the callback restores it.
	/// </summary>
	bool allowButtonClick = true;

	/// <summary>
	/// Popup parameter. A null or non-settings Init means create mode, and settings mode needs
	/// guild to be non-null.
	/// </summary>
	public class Init
	{
		public bool isSettingsMenu;
		public AppProtos.Guild guild;
	}

	void Awake()
	{
		// Length limits come from design variables, with 31 and 60 characters as fallbacks; the
		// value-changed handlers use them to truncate input.
		guildNameMaxLen = DesignVariables.GetValue<int>("GuildNameMaxLen", 31);
		guildDescMaxLen = DesignVariables.GetValue<int>("GuildDescMaxLen", 60);
	}

	/// <summary>
	/// Any parameter that is not an Init leaves init null, which keeps the form in create mode with
	/// its default texts.
	/// </summary>
	public override void OnStartPopup(object prm)
	{
		init = prm as Init;

		if (init != null && init.isSettingsMenu)
		{
			if (titleText != null)
			{
				titleText.text = pellaNo.gtVariableTable.GetString("guilds_settings_title");
			}

			if (createGuildButtonText != null)
			{
				createGuildButtonText.text = pellaNo.gtVariableTable.GetString("guilds_settings_update");
			}

			if (guildNameText != null)
			{
				guildNameText.text = init.guild.name;
				// The name is locked in settings mode because the update request uses
				// init.guild.name, not the field.
				guildNameText.interactable = false;
			}

			if (guildDescText != null)
			{
				guildDescText.text = init.guild.desc;
			}

			if (publicToggle != null)
			{
				publicToggle.isOn = init.guild.isPublic;
			}

			if (privateToggle != null)
			{
				privateToggle.isOn = !init.guild.isPublic;
			}
		}
	}

	void OnEnable()
	{
		dialogIsGone = false;
		Safe.SetActive(creatingGuildText, false);
	}

	void OnDisable()
	{
		dialogIsGone = true;
	}

	void Update()
	{
		if (creatingGuildText != null && creatingGuildText.gameObject.activeSelf)
		{
			// The timer advances 5 units per second, so cnt cycles 0 to 3 every 0.8 seconds. For
			// example, timer 2.3 gives cnt 2, which shows the label plus two dots.
			timer += Time.deltaTime * 5f;
			int cnt = (int)timer % 4;
			string key = init != null && init.isSettingsMenu ? "guilds_settings_updatingsettings" : "guilds_creatingguild";
			creatingGuildText.text = string.Format(
				"{0}{1}{2}{3}",
				pellaNo.gtVariableTable.GetString(key),
				cnt >= 1 ? "." : string.Empty,
				cnt >= 2 ? "." : string.Empty,
				cnt >= 3 ? "." : string.Empty);
		}

		// Are the current entries all valid?
		bool valid = allowButtonClick;

		if (string.IsNullOrEmpty(guildNameText.text)) 
		{
			valid = false;
		}

		if (string.IsNullOrEmpty(guildDescText.text))
		{
			valid = false;
		}

		// In settings mode the button also stays disabled until the description or the public
		// toggle differs from the loaded guild, so an unchanged form cannot be submitted.
		if (init != null && init.isSettingsMenu && guildDescText.text == init.guild.desc && publicToggle.isOn == init.guild.isPublic)
		{
			valid = false;
		}

		createGuildButton.interactable = valid;
	}

	/// <summary>
	/// The parameter is ignored and the field's own text is truncated. Writing text back re-fires
	/// this handler, but the second call finds the length within limit and stops.
	/// </summary>
	public void OnNameValueChanged(string str)
	{
		if (this.guildNameText.text.Length > guildNameMaxLen)
		{
			this.guildNameText.text = this.guildNameText.text.Substring(0, guildNameMaxLen);
		}
	}

	public void OnDescValueChanged(string str)
	{
		if (this.guildDescText.text.Length > guildDescMaxLen)
		{
			this.guildDescText.text = this.guildDescText.text.Substring(0, guildDescMaxLen);
		}
	}

	public void OnCreateClick()
	{
		if (init != null && init.isSettingsMenu)
		{
			OnUpdateGuildSettingsClick();
			return;
		}

		// Names and descriptions are rejected when empty or when StarTextFilter flags them, and
		// both cases show the same "provide a name or description" message.
		if (string.IsNullOrEmpty(guildNameText.text) || StarTextFilter.containsFilterText(guildNameText.text))
		{
			PopupDialog.DoDialog(
					pellaNo.gtVariableTable.GetString("guilds_error"),
					pellaNo.gtVariableTable.GetString("guilds_needtoprovideguildname"),
					null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
				);
			return;
		}
		if (string.IsNullOrEmpty(guildDescText.text) || StarTextFilter.containsFilterText(guildDescText.text))
		{
			PopupDialog.DoDialog(
					pellaNo.gtVariableTable.GetString("guilds_error"),
					pellaNo.gtVariableTable.GetString("guilds_needtoprovideguilddesc"),
					null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild"
				);
			return;
		}

		// The button is disabled here and also through allowButtonClick, so Update does not
		// re-enable it on the next frame.
		createGuildButton.interactable = false;
		allowButtonClick = false;
		Safe.SetActive(creatingGuildText, true);
		if (creatingGuildText != null)
		{
			creatingGuildText.text = pellaNo.gtVariableTable.GetString("guilds_creatingguild");
		}

		timer = 0f;

		AppProtos.CreateGuildRequest request = new AppProtos.CreateGuildRequest();
		request.name = guildNameText.text;
		request.desc = guildDescText.text;
		request.isPublic = publicToggle.isOn;
		
		if (fdebug.guilds)
		{
		}

		GenericRestCall<AppProtos.CreateGuildRequest, AppProtos.CreateGuildResponse> restCall = new GenericRestCall<AppProtos.CreateGuildRequest, AppProtos.CreateGuildResponse>(request, "/api/createguild", (response, success, error) =>
		{
			if (fdebug.guilds)
			{
			}

			Safe.SetActive(this.creatingGuildText, false);
			this.allowButtonClick = true;

			// A transport failure, a missing response and a non-SUCCESS code all fall into the
			// error path. The progress label and click flag are restored first, whether or not the
			// popup is still open.
			if (!success || response == null || response.retVal != AppProtos.GuildCode.SUCCESS)
			{
				if (!this.dialogIsGone)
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
						// The return code becomes a localization key. For example, GUILD_IS_FULL
						// becomes "guilds_guild_is_full", and if the lookup comes back empty the
						// raw enum name is shown.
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
						pellaNo.gtVariableTable.GetString("guilds_errorcreatingguild") + ": " + message,
						null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
				}
			}
			else
			{
			    StarAnalyticsEvents.GuildCreateEvent();

                // On success the local player record takes the new guild's id, name and
                // description, the game saves, and the in_guild variable is set to 1. This happens
                // even if the popup has already closed.
                StarPlayerInfo.Instance.m_GuildId = response.guild.guildId;
				StarPlayerInfo.Instance.m_GuildName = response.guild.name;
				StarPlayerInfo.Instance.m_GuildDesc = response.guild.desc;
				StarGameManager.Instance.DemandSave(false);

				pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("in_guild"), 1);

				if (!this.dialogIsGone)
				{
					StarGuildsMenu.Instance.ShowPopup("MenuGuildCreated", null);
				}

				// The guild chat room is joined whether or not the popup is still open.
				StarChatManager.Instance.JoinNewGuildRoom();
			}
		});
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}

	/// <summary>
	/// Settings-mode submit. It shares the progress-label and allowButtonClick handling with
	/// creation but takes no name or description validation path.
	/// </summary>
	public void OnUpdateGuildSettingsClick()
	{
		createGuildButton.interactable = false;
		allowButtonClick = false;
		Safe.SetActive(creatingGuildText, true);
		if (creatingGuildText != null)
		{
			creatingGuildText.text = pellaNo.gtVariableTable.GetString("guilds_settings_updatingsettings");
		}

		timer = 0f;

		AppProtos.GuildUtilityRequest request = new AppProtos.GuildUtilityRequest();
		// One utility request carries both changes: the operation type encodes public or private,
		// and arg0 carries the new description.
		request.type = publicToggle.isOn ? AppProtos.OperateType.SET_TO_PUBLIC : AppProtos.OperateType.SET_TO_PRIVATE;
		request.guildName = init.guild.name;
		request.arg0 = guildDescText.text;

		if (fdebug.guilds)
		{
		}

		GenericRestCall<AppProtos.GuildUtilityRequest, AppProtos.GuildUtilityResponse> restCall = new GenericRestCall<AppProtos.GuildUtilityRequest, AppProtos.GuildUtilityResponse>(request, "/api/guildutility", (response, success, error) =>
		{
			if (fdebug.guilds)
			{
			}

			Safe.SetActive(this.creatingGuildText, false);
			this.allowButtonClick = true;

			if (!success || response == null || response.retVal != AppProtos.GuildCode.SUCCESS)
			{
				if (!this.dialogIsGone)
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
						pellaNo.gtVariableTable.GetString("guilds_errorcreatingguild") + ": " + message,
						null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
				}
			}
			else
			{
				// Only the description is copied locally, and the main menu is told about it when
				// it exists.
				StarPlayerInfo.Instance.m_GuildDesc = response.guild.desc;
				StarGameManager.Instance.DemandSave(false);

				if (StarGuildsMenu.Instance != null && StarGuildsMenu.Instance.MainMenu != null)
				{
					StarGuildsMenu.Instance.MainMenu.OnDescriptionChanged(response.guild.desc);
				}

				// Close the popup and navigate to the main menu
				if (!this.dialogIsGone)
				{
					// Hiding popups and refreshing members is skipped if the form was already
					// closed when the response arrived.
					StarGuildsMenu.Instance.HidePopups(false);
					if (StarGuildsMenu.Instance.MainMenu != null)
					{
						StarGuildsMenu.Instance.MainMenu.TriggerMembersRefresh();
					}
				}
			}
		});
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}
}
