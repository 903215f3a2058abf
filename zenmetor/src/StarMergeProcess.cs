/*
 * Sends the chosen pair of accounts to the server and restarts on success. Merge records
 * clearAlbumData and InProgress, then runs RestMerge as a coroutine. SuccessMerge applies the
 * returned security and user, then fades out to RestartApp, which wipes the game-manager save and
 * restarts. A failure shows a dialog whose button advances the load stage.
 */
using pellaNo.Manager;

using AppProtos;

using pellaNo;
using pellaNo.Objects;


public class StarMergeProcess
{
    public static bool InProgress = false;
    public static bool clearAlbumData = false;

    public static void Merge(string User1,string User2, bool SelectedUser1)
    {
    // Keeping the second user (SelectedUser1 false) makes RestartApp delete all album thumbnails.
    clearAlbumData = !SelectedUser1;
        InProgress = true;
        RestMerge restMerge = new RestMerge(User1, User2, SelectedUser1, SuccessMerge, FailureMerge);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restMerge));
    }

    public static void SuccessMerge(RestMerge restMerge)
    {
        InProgress = false;
        NetworkUserProxy user = NetworkUserProxy.Instance;

        user.AssignPayloadSecurity(restMerge.PayloadReply.payloadSecurity);
        NetworkUserProxy.Instance.ProcessLoginRespone(restMerge.PayloadReply.user);

        gtGameManager.instance.FadeOutWithCallback(RestartApp);
    }

    public static void FailureMerge(Error error)
    {
        string errorString = string.Empty;
        if(error != null)
        {
            errorString = error.message.ToString();
        }
        gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Merge Fail \n" + errorString, "Okay", DialogOkay);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    private static void DialogOkay( object empty )
    {
        // InProgress is cleared only when the failure dialog is confirmed, not in FailureMerge.
        InProgress = false;
        StarProjectLoadScene.NextLoadStage();
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private static void RestartApp( gtEvent evnt )
    {
        if(clearAlbumData)
        {
            StarAlbumRenderer.DeleteAllAlbumThumbnails();
        }
        StarGameManager.Instance.WipeGameManagerSave();
        gtGameManager.instance.Restart();
    }
}
