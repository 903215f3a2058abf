/*
 * Shows a guild member's name with a prompt to send them a friend request. Add Friend sends the
 * invite with success and error callbacks; OnDestroy sets dialogIsGone, so callbacks that arrive
 * after the popup is destroyed do nothing.
 */
using AppProtos;
using UnityEngine;
using UnityEngine.UI;

public class GuildMenuProfilePopup : GuildPopupMenuBase
{
    public Text TitleText;
    public Text BodyText;
    public Button AddFriendButton;

    private GuildMainMenu.Member member;
    private bool dialogIsGone;

    public override void OnStartPopup(object prm)
    {
        // A missing or wrong-typed parameter leaves both texts as they were.
        this.member = (prm as GuildMainMenu.Member);
        if (this.member == null)
        {
            return;
        }
        if (this.TitleText != null)
        {
            this.TitleText.text = this.member.member.name.Replace(":", " ");
        }
        if (this.BodyText != null)
        {
            string @string = pellaNo.gtVariableTable.GetString("guilds_send_friend_request");
            // The localised text is used as a format string, with the display name as its first
            // argument.
            this.BodyText.text = string.Format(@string, this.member.member.name.Replace(":", " "));
        }
    }

    private void OnDestroy()
    {
        this.dialogIsGone = true;
    }

    public void OnCancelClick()
    {
        StarGuildsMenu.Instance.HidePopups(false);
    }

    public void OnAddFriendClick()
    {
        if (this.AddFriendButton != null)
        {
            // Disabled during the request; only the error path enables it again, while success
            // hides the popups.
            this.AddFriendButton.interactable = false;
        }
        StarNoticeProcess.NotificationFriendInvite(this.member.member.zenmetorId, SourceType.Guild, delegate (RestNotice restNotice)
        {
            if (!this.dialogIsGone)
            {
                string titleText = pellaNo.gtVariableTable.GetStringWithFailedLoc("friend_invite_has_been_sent_title");
                string mainBodyText = pellaNo.gtVariableTable.GetStringWithFailedLoc("friend_invite_has_been_sent");
                PopupDialog.DoDialog(titleText, mainBodyText, null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
                StarGuildsMenu.Instance.HidePopups(false);
            }
        }, delegate (Error error)
        {
            if (!this.dialogIsGone)
            {
                if (this.AddFriendButton != null)
                {
                    this.AddFriendButton.interactable = true;
                }
                string titleText = pellaNo.gtVariableTable.GetStringWithFailedLoc("friend_invite_failed_title");
                string mainBodyText = pellaNo.gtVariableTable.GetStringWithFailedLoc("friend_invite_failed_body");
                PopupDialog.DoDialog(titleText, mainBodyText, null, null, null, null, null, null, "HudPrefab/Guilds/PopupDialog_Guild");
            }
        }, false);
        // Sent as soon as the request starts, whatever its outcome.
        StarAnalyticsEvents.FriendInviteEvent("PROFILE_PAGE");
    }
}
