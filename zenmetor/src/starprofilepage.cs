/*
 * Profile popup for a player, with add-friend, block and report actions. InitializeProfile stores
 * the name and ID, puts the name in the variable table under "current_profile_name" and hides
 * actions that do not apply. Open shows the page with a scale tween, disables input and registers
 * with the back-key stack; Close reverses this and CloseFinished re-enables input. Each action
 * closes the page quickly and then opens a confirmation dialog whose yes handler does the work on
 * the stored ID, so InitializeProfile must run before any action.
 */
using AppProtos;
using pellaNo;
using pellaNo.UI;
using pellaNo.Objects;
using pellaNo.Manager;
using UnityEngine;
using UnityEngine.UI;

public class StarProfilePage : SingletonMonoBehaviour<StarProfilePage>
{
    public gtImage profilePage;
    public Button addFriendButton;
    public Button blockUserButton;
    public Button reportUserButton;
    public Text title;

    private string playerName;
    private string zenmetorID;

    public void InitializeProfile(string playerName, string zenmetorID)
    {
        this.playerName = playerName;
        this.zenmetorID = zenmetorID;

        Safe.SetText(this.title, playerName);

        gtVariableTable.SetString(gtHelpers.Hash("current_profile_name"), playerName);

        // Self is decided by comparing the stored ID with the local user's ID.
        bool isSelf = zenmetorID == NetworkUserProxy.Instance.ZenmetorId;

        bool isFriend = StarPlayerInfo.Instance.IsFriendPlayerId(zenmetorID);
        // Add-friend is shown only for someone who is neither a friend nor the local user; block
        // and report are hidden only for self.
        Safe.SetActive(addFriendButton, !isFriend && !isSelf);
        Safe.SetActive(blockUserButton, !isSelf);
        Safe.SetActive(reportUserButton, !isSelf);
    }

    public void Open()
    {
        Safe.SetActive(this.profilePage, true);
        StarInputHandler inputHandler = StarGameManager.Instance.GetComponent<StarInputHandler>();
        inputHandler.DisableAll();

        // Scales up to 1; Close scales back down to 0.
        gtTweener.AddTween(this.profilePage, 200.0, gtTweener.EProgressStyle.EaseIn).TweenScaleX(1f).TweenScaleY(1f);
        // The back key calls OnCloseClicked; Close removes the same ProfilePopup entry.
        BackKeyManager.Instance.AddToStack(this.transform.Find("ProfilePopup").gameObject, OnCloseClicked);
    }

    public void Close(int time = 200)
    {
        // Default duration is 200; the action handlers pass 100 so the page shrinks faster before
        // their dialog appears.
        gtTweener.AddTween(this.profilePage, time, gtTweener.EProgressStyle.EaseOut).TweenScaleX(0f).TweenScaleY(0f).WithCallback(CloseFinished);
        BackKeyManager.Instance.RemoveFromStack(this.transform.Find("ProfilePopup").gameObject);
    }

    private void CloseFinished(gtEvent data)
    {
        StarInputHandler inputHandler = StarGameManager.Instance.GetComponent<StarInputHandler>();
        // Re-enables the input that Open disabled.
        inputHandler.EnableAll();

        Safe.SetActive(this.profilePage, false);
    }

    public void OnCloseClicked()
    {
        this.Close();
    }

    public void OnBlockClicked()
    {
        this.Close(100);

        // Self is checked again here, so blocking yourself gets an explanatory dialog instead of a
        // confirmation.
        bool isSelf = zenmetorID == NetworkUserProxy.Instance.ZenmetorId;

        if (isSelf)
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(
                gtVariableTable.GetString("general_block_header"),
                gtVariableTable.GetStringWithFailedLoc("block_user_cant_block_self"));
            gtStaticComponent<StarDialogManager>.Instance.Show();
            return;
        }

        // "No" is wired to the cancel handler and "yes" to the confirm handler, in the same order
        // as the button texts.
        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(
            gtVariableTable.GetString("general_block_header"),
            gtVariableTable.FillInString("%general_block_body%"),
            gtVariableTable.GetString("general_no"),
            gtVariableTable.GetString("general_yes"),
            OnBlockCancelClicked,
            OnBlockConfirmedClicked);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    private void OnBlockCancelClicked(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private void OnBlockConfirmedClicked(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
        StarPlayerInfo.Instance.BlockPlayerId(zenmetorID);
        // A confirmed block also removes the player from the friend list.
        StarPlayerInfo.Instance.RemoveFriend(zenmetorID);
    }

    public void OnReportClicked()
    {
        this.Close(100);

        bool isSelf = zenmetorID == NetworkUserProxy.Instance.ZenmetorId;

        if (isSelf)
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog(
                gtVariableTable.GetString("general_report_header"),
                gtVariableTable.GetStringWithFailedLoc("report_user_cant_report_self"));
            gtStaticComponent<StarDialogManager>.Instance.Show();
            return;
        }

        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(
            gtVariableTable.GetString("general_report_header"),
            gtVariableTable.FillInString("%general_report_body%"),
            gtVariableTable.GetString("general_no"),
            gtVariableTable.GetString("general_yes"),
            OnReportCancelClicked,
            OnReportConfirmedClicked);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    private void OnReportCancelClicked(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private void OnReportConfirmedClicked(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();

        // A confirmed report also blocks the player before sending the report.
        StarPlayerInfo.Instance.BlockPlayerId(zenmetorID);
        StarReportProcess.ReportID(zenmetorID);
    }

    public void OnAddFriendClicked()
    {
        this.Close(100);
        gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton(
            gtVariableTable.FillInString("%general_add_friend_header%"),
            gtVariableTable.FillInString("%general_add_friend_body%"),
            gtVariableTable.GetString("general_no"),
            gtVariableTable.GetString("general_yes"),
            OnAddFriendCancelClicked,
            OnAddFriendConfirmedClicked);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    private void OnAddFriendCancelClicked(object data)
    {
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private void OnAddFriendConfirmedClicked(object data)
    {
        if (StarGameManager.Instance.friendBan)
        {
            // While friendBan is set, no invite is sent; the ban text is formatted with the
            // localized word for friends.
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(
                string.Empty,
                string.Format(gtVariableTable.FillInString("%temporary_ban_string%"),
                gtVariableTable.FillInString("%general_friends%")),
                gtVariableTable.FillInString("%general_okay%"));
            gtStaticComponent<StarDialogManager>.Instance.Show();
            return;
        }

        gtStaticComponent<StarDialogManager>.Instance.Hide();
        // The invite is tagged with the profile-page source, and a matching analytics event is
        // logged.
        StarNoticeProcess.NotificationFriendInvite(this.zenmetorID, SourceType.SRC_PROFILE_PAGE);
        StarAnalyticsEvents.FriendInviteEvent("PROFILE_PAGE");
    }
}
