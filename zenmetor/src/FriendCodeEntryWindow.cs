/*
 * The contacts window's friend code panel. It shows the player's own code (their Zenmetor id) to
 * hand out; submitting a code typed into codeInput befriends its owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendCodeEntryWindow : MonoBehaviour
{
    public InputField codeInput;
    public Text myCodeText;

    public void OpenFriendEntryWindow()
    {
        gameObject.SetActive(true);
        if (myCodeText != null)
        {
            myCodeText.text = NetworkUserProxy.Instance.ZenmetorId;
        }
        BackKeyManager.Instance.AddToStack(gameObject, CloseFriendEntryWindow);
    }

    public void CloseFriendEntryWindow()
    {
        BackKeyManager.Instance.RemoveFromStack(gameObject);
        gameObject.SetActive(false);
    }

    // Sends the owner of the typed code a friend invite and adds them to the local friends; the
    // notice process refuses the player's own code.
    public void OnSubmitClicked()
    {
        string code = codeInput.text.Trim();
        if (code.Length > 0)
        {
            StarNoticeProcess.NotificationFriendInvite(code, AppProtos.SourceType.FRIEND_THEIR_CODE);
            if (code != NetworkUserProxy.Instance.ZenmetorId)
            {
                StarPlayerInfo.Instance.AddLocalFriendPlayerId(code);
                StarAnalyticsEvents.FriendInviteEvent("FRIEND_CODE");
            }
        }
        codeInput.text = string.Empty;
        CloseFriendEntryWindow();
    }
}
