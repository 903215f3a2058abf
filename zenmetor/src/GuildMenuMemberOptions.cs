/*
 * Lets a guild member leave the guild. A click goes to CEO-only dialogs or straight to
 * DoOnLeaveGuild, which sends a LEAVE_GUILD request through a REST coroutine and shows a "leaving"
 * label that Update animates each frame. Each request's callback compares the captured requestInt
 * with the current one, so a late reply still updates player data but shows no UI.
 */
using AppProtos;
using UnityEngine;
using UnityEngine.UI;

public class GuildMenuMemberOptions : GuildPopupMenuBase
{
    public Button leaveGuildButton;
    public Text doingItText;

    /// <summary>
    /// Grows by 5 per second while the leaving label shows; its whole part modulo 4 gives 0 to 3
    /// trailing dots.
    /// </summary>
    private float timer;

    /// <summary>
    /// Changes on every enable and disable, so a copy captured at send time tells a reply whether
    /// the panel is still the same showing.
    /// </summary>
    private int requestInt;

    /// <summary>
    /// Gates the leave button; Update copies it onto the button every frame, so this flag decides
    /// whether clicks work.
    /// </summary>
    private bool allowButtonClick = true;

    private void Awake()
    {
    }

    private void OnEnable()
    {
        Safe.SetActive(doingItText, false);
        this.requestInt++;
    }

    private void OnDisable()
    {
        this.requestInt++;
    }

    private void Update()
    {
        if (doingItText != null && doingItText.gameObject.activeSelf)
        {
            this.timer += Time.deltaTime * 5f;
            // The cast happens before the modulo: timer 6.2 becomes 6, 6 % 4 = 2, so two dots
            // show; the cycle repeats every 0.8 seconds.
            int dotCount = (int)this.timer % 4;
            doingItText.text = string.Format("{0}{1}{2}{3}", new object[]
            {
                pellaNo.gtVariableTable.GetString("guilds_leavingguild"),
                (dotCount < 1) ? string.Empty : ".",
                (dotCount < 2) ? string.Empty : ".",
                (dotCount < 3) ? string.Empty : "."
            });
        }
        this.leaveGuildButton.interactable = this.allowButtonClick;
    }

    public void OnLeaveGuildClick()
    {
        // The CEO cannot leave directly; that path first shows a confirmation or a refusal dialog.
        if (StarGuildsMenu.Instance.MainMenu.OurLevel == GuildMainMenu.Member.ELevel.CEO)
        {
            this.OnLeaveGuildClick_CEO();
        }
        else
        {
            this.DoOnLeaveGuild();
        }
    }

    private void DoOnLeaveGuild()
    {
        // The flag is cleared too, or the next Update would re-enable the button mid-request.
        this.leaveGuildButton.interactable = false;
        this.allowButtonClick = false;
        Safe.SetActive(this.doingItText, true);
        if (this.doingItText != null)
        {
            this.doingItText.text = pellaNo.gtVariableTable.GetString("guilds_leavingguild");
        }
        this.timer = 0f;
        GuildUtilityRequest request = new GuildUtilityRequest();
        request.guildName = NetworkUserProxy.Instance.GuildId;
        request.type = OperateType.LEAVE_GUILD;

        int thisRequestInt = this.requestInt;
        GenericRestCall<GuildUtilityRequest, GuildUtilityResponse> restCall = new GenericRestCall<
            GuildUtilityRequest, 
            GuildUtilityResponse>(
            request, 
            "/api/guildutility", 
            delegate(GuildUtilityResponse response, bool success, Error error)
        {
            bool isCurrentRequest = thisRequestInt == this.requestInt;
            if (!success || response == null || response.retVal != GuildCode.SUCCESS)
            {
                // A transport failure uses the error text; a server code is looked up as "guilds_"
                // plus its lowercase name, falling back to the raw name when no text exists.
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
                // Reset even for a stale reply, because OnEnable does not reset this flag.
                this.allowButtonClick = true;
                if (isCurrentRequest)
                {
                    Safe.SetActive(this.doingItText, false);
                    PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_error"), pellaNo.gtVariableTable.GetString("guilds_errorleavingguild") + ": " + message, null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                }
            }
            else
            {
                // Guild fields are cleared and saved whatever the token says; only closing the
                // menu and the dialog depend on it.
                StarAnalyticsEvents.GuildLeaveEvent();
                StarChatManager.Instance.LeaveGuildRoom(StarPlayerInfo.Instance.m_GuildId);
                StarPlayerInfo.Instance.m_GuildId = null;
                StarPlayerInfo.Instance.m_GuildName = null;
                StarPlayerInfo.Instance.m_GuildDesc = null;
                StarGameManager.Instance.DemandSave(false);
                if (isCurrentRequest)
                {
                    StarGuildsMenu.Instance.CloseGuildsMenu();
                }
                if (isCurrentRequest)
                {
                    PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_leftguild"), pellaNo.gtVariableTable.GetString("guilds_leftguild_message"), null, delegate
                    {
                        StarGuildsMenu.OpenGuildsMenu();
                    }, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                }
            }
        });
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
    }

    private bool OnLeaveGuildClick_CEO()
    {
        // With at most one member the CEO may abandon the guild: No sits on the left, so the back
        // key also answers No, and Yes runs the normal leave request. Otherwise only an
        // informational dialog appears and nothing is sent.
        if (StarGuildsMenu.Instance.MainMenu.NumGuildMembers <= 1)
        {
            PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_ceo_about_to_abandon_title"), pellaNo.gtVariableTable.GetString("guilds_ceo_about_to_abandon_body"), pellaNo.gtVariableTable.GetString("general_no"), delegate
            {
                StarGuildsMenu.Instance.HidePopups(false);
            }, pellaNo.gtVariableTable.GetString("general_yes"), delegate
            {
                this.DoOnLeaveGuild();
            }, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
        }
        else
        {
            PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_ceo_must_promote_new_ceo_title"), pellaNo.gtVariableTable.GetString("guilds_ceo_must_promote_new_ceo_body"), null, delegate
            {
            }, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
        }
        return true;
    }
}
