/*
 * Offers promote, demote and kick actions on one guild member. OnStartPopup receives the member
 * and stores which actions the local player's rank allows; Update combines each flag with
 * allowButtonClick every frame and animates the progress label. All three actions go through
 * DoProDeKick, which sends one guild-utility request naming the member and, on reply, shows an
 * error or success dialog and refreshes the lists.
 */
using AppProtos;
using UnityEngine;
using UnityEngine.UI;

public class GuildMenuOfficerOptions : GuildPopupMenuBase
{
    public Text userNameText;
    public Button promoteMemberButton;
    public Button demoteMemberButton;
    public Button kickMemberButton;
    public Text doingItText;

    /// <summary>
    /// Base text of the progress label; Update appends the dots to it.
    /// </summary>
    private string doingItText_text;
    private bool allowPromoteButton;
    private bool allowDemoteButton;
    private bool allowKickButton;
    private float timer;
    private int requestInt;
    /// <summary>
    /// Set only by OnStartPopup; a parameter of another type leaves it null.
    /// </summary>
    private GuildMainMenu.Member member;
    private bool allowButtonClick = true;

    private void Awake()
    {
    }

    public override void OnStartPopup(object prm)
    {
        this.member = (prm as GuildMainMenu.Member);
        Safe.SetActive(this.doingItText, false);
        this.requestInt++;
        // Only here is the click gate reopened; request callbacks leave it false.
        this.allowButtonClick = true;
        GuildMainMenu mainMenu = StarGuildsMenu.Instance.MainMenu;
        if (this.userNameText != null)
        {
            // Colons in stored names are shown as spaces; a missing member shows "Error".
            this.userNameText.text = pellaNo.gtVariableTable.GetString("guilds_membername") + ": " + ((this.member != null) ? this.member.member.name.Replace(":", " ") : "Error");
        }
        // A CEO or higher may promote anyone; an Officer only members below Officer, so an Officer
        // viewing another Officer gets false.
        this.allowPromoteButton = (this.member != null && (mainMenu.OurLevel >= GuildMainMenu.Member.ELevel.CEO || (mainMenu.OurLevel == GuildMainMenu.Member.ELevel.Officer && this.member.level < GuildMainMenu.Member.ELevel.Officer)));
        this.promoteMemberButton.interactable = this.allowPromoteButton;
        // Only a CEO may demote, and only an Officer.
        this.allowDemoteButton = (this.member != null && mainMenu.OurLevel == GuildMainMenu.Member.ELevel.CEO && this.member.level == GuildMainMenu.Member.ELevel.Officer);
        this.demoteMemberButton.interactable = this.allowDemoteButton;
        // Kick depends only on the target being below Officer, not on the viewer's level.
        this.allowKickButton = (this.member != null && this.member.level < GuildMainMenu.Member.ELevel.Officer);
        this.kickMemberButton.interactable = this.allowKickButton;
    }

    private void OnDisable()
    {
        this.requestInt++;
    }

    private void Update()
    {
        // With no member the popup asks to hide the popups every frame until it is disabled.
        if (this.member == null)
        {
            StarGuildsMenu.Instance.HidePopups(true);
            return;
        }
        if (this.doingItText != null && this.doingItText.gameObject.activeSelf)
        {
            this.timer += Time.deltaTime * 5f;
            int dotCount = (int)this.timer % 4;
            this.doingItText.text = string.Format("{0}{1}{2}{3}", new object[]
            {
                this.doingItText_text,
                (dotCount < 1) ? string.Empty : ".",
                (dotCount < 2) ? string.Empty : ".",
                (dotCount < 3) ? string.Empty : "."
            });
        }
        // Each button needs both its rank permission and no request in flight.
        this.promoteMemberButton.interactable = (this.allowPromoteButton && this.allowButtonClick);
        this.demoteMemberButton.interactable = (this.allowDemoteButton && this.allowButtonClick);
        this.kickMemberButton.interactable = (this.allowKickButton && this.allowButtonClick);
    }

    public void OnPromoteClick()
    {
        GuildMainMenu mainMenu = StarGuildsMenu.Instance.MainMenu;
        // A CEO promoting an Officer hands over the CEO role, so it needs confirmation: Cancel
        // sits left and is also the back-key answer, and Confirm sends the promotion with the
        // CEO-specific done message.
        if (mainMenu.OurLevel == GuildMainMenu.Member.ELevel.CEO && this.member != null && this.member.level == GuildMainMenu.Member.ELevel.Officer)
        {
            PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_ceo_about_to_step_down_title"), string.Format(pellaNo.gtVariableTable.GetString("guilds_ceo_about_to_step_down_body"), this.member.member.name.Replace(":", " ")), pellaNo.gtVariableTable.GetString("general_cancel"), null, pellaNo.gtVariableTable.GetString("guilds_confirm"), delegate
            {
                this.OnPromoteClick_DoIt("guilds_member_promoted_to_ceo_message");
            }, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
        }
        else
        {
            this.OnPromoteClick_DoIt("guilds_member_promoted_message");
        }
    }

    private void OnPromoteClick_DoIt(string doneMessageBody)
    {
        this.DoProDeKick(OperateType.PROMOTE, "guilds_promotingmember", "guilds_errorpromotingmember", "guilds_member_promoted", doneMessageBody);
    }

    public void OnDemoteClick()
    {
        this.DoProDeKick(OperateType.DEMOTE, "guilds_demotingmember", "guilds_errordemotingmember", "guilds_member_demoted", "guilds_member_demoted_message");
    }

    public void OnKickClick()
    {
        this.DoProDeKick(OperateType.KICK_OUT, "guilds_kickingmember", "guilds_errorkickingmember", "guilds_member_kicked", "guilds_member_kicked_message");
    }

    /// <summary>
    /// The four keys pick the progress, error-prefix, success-title and success-body texts;
    /// OnKickClick, for example, passes KICK_OUT with the kicking keys.
    /// </summary>
    public void DoProDeKick(OperateType opType, string doingItKey, string errorMessageKey, string successTitleKey, string successBodyKey)
    {
        if (this.member == null)
        {
            return;
        }
        // Only the promote button is turned off at once; demote and kick follow on the next Update
        // through the cleared flag.
        this.promoteMemberButton.interactable = false;
        this.allowButtonClick = false;
        if (this.doingItText != null)
        {
            this.doingItText_text = pellaNo.gtVariableTable.GetString(doingItKey);
            this.doingItText.text = this.doingItText_text;
            this.doingItText.gameObject.SetActive(true);
        }
        this.timer = 0f;
        GuildUtilityRequest request = new GuildUtilityRequest();
        request.guildName = NetworkUserProxy.Instance.GuildId;
        request.type = opType;
        // arg0 carries the target member's id; guildName is the local player's current guild id.
        request.arg0 = this.member.member.zenmetorId;
        // A mismatch in the callback means the popup was disabled or restarted while the request
        // ran.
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
                // A transport failure uses the error text, a server code its "guilds_" lowercase
                // localisation or raw name; a failed call with no error object keeps "Unknown
                // Error 1".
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
                if (isCurrentRequest)
                {
                    PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString("guilds_error"), pellaNo.gtVariableTable.GetString(errorMessageKey) + ": " + message, null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                }
            }
            else if (isCurrentRequest)
            {
                PopupDialog.DoDialog(pellaNo.gtVariableTable.GetString(successTitleKey), pellaNo.gtVariableTable.GetString(successBodyKey), null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                // Both member and applicant lists are refreshed; this is skipped when the guilds
                // menu is gone.
                GuildMainMenu guildMainMenu = (StarGuildsMenu.Instance != null) ? StarGuildsMenu.Instance.MainMenu : null;
                if (guildMainMenu != null)
                {
                    guildMainMenu.TriggerMembersRefresh();
                    guildMainMenu.TriggerApplicantsRefresh();
                }
            }
        });
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
    }
}
