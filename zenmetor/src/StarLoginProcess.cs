/*
 * Logs the device user in with a RestLogin request and acts on the reply. LogIn sets the shared
 * InProgress flag and starts the call. SuccessLogin stores payload security, reads the ban bits
 * and the first user record, then advances the load scene, unless the reply asks for an account
 * merge or shows a permanent ban. Merge replies go to MergeLogin, which picks a dialog by scene
 * and passes the choice to StarMergeProcess.Merge. Failures and the ban dialog both lead to
 * DialogOkayRestart, which logs in again.
 */
using pellaNo.Manager;
using pellaNo;
using pellaNo.Objects;
using AppProtos;


public class StarLoginProcess
{
    /// <summary>
    /// Names the bits of the user's banned field in order. Each value is a bit position, so ALBUM
    /// (1) is mask 0x2 and FEED (7) is mask 0x80.
    /// </summary>
    public enum bannedFlag
    {
        PERMANENT = 0,
        ALBUM,
        CHAT,
        FRIEND,
        PARTY,
        GIFT,
        GUILD,
        FEED
    }

    public static bool InProgress = false;

    public static void LogIn()
    {
        InProgress = true;
        NetworkUserProxy user = NetworkUserProxy.Instance;

        // Fix for bug where the clientLoginId is getting written to "".
        if(!string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("loginid_backup", string.Empty)) && user.ClientLoginId != UnityEngine.PlayerPrefs.GetString("loginid_backup", string.Empty))
        {
            // Runs when a non-empty loginid_backup pref differs from ClientLoginId; the mismatch
            // is reported and the backup becomes the login id.
            UnityEngine.Debug.LogException(new System.Exception("Missing Login for user:("+user.ZenmetorId+") client id missing"));
            user.ClientLoginId = UnityEngine.PlayerPrefs.GetString("loginid_backup", string.Empty);
        }

        ZenmetorCrittercism.BeginTransaction("login_process");
        RestLogin restLogin = new RestLogin(user.ClientLoginId, user.ThirdPartyKey, SuccessLogin, FailureLogin);
        StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restLogin));
    }


    private static void SuccessLogin(RestLogin restLogin)
    {
        ZenmetorCrittercism.EndTransaction("login_process");
        InProgress = false;
        NetworkUserProxy user = NetworkUserProxy.Instance;

        // Payload security from the reply is applied before any other reply data is used.
        user.AssignPayloadSecurity(restLogin.PayloadReply.payloadSecurity);


        NetworkManager.Instance.userInfo.ClearInbox();

        // A merge is offered only for MultipleAccountsToMerge, and not on the load scene when a
        // ZenmetorId is already known; that case falls through to a normal login.
        if (restLogin.PayloadReply.error != null &&
            restLogin.PayloadReply.error.message == AppProtos.Error.ErrorMessage.MultipleAccountsToMerge )
        {
            if (!(UnityEngine.Application.loadedLevelName == "loadscene" && NetworkUserProxy.Instance.ZenmetorId != ""))
            {
                gtLogger.LogWarning(">>> Warning - Merge request sent");
                // firstStartDeviceMerge is set to 1 before the dialog. No ban, user data or load
                // stage is processed on this path.
                UnityEngine.PlayerPrefs.SetInt("firstStartDeviceMerge", 1);
                MergeLogin(restLogin);
                return;
            }
        }

        // dateCreated is divided by 1000 and cast to int, so 1500000000000 becomes 1500000000.
        UnityEngine.PlayerPrefs.SetInt("userCreated",(int)(restLogin.PayloadReply.users[0].dateCreated / 1000));

        int banned = restLogin.PayloadReply.users[0].banned;

        // Each ban flag tests one bit; banned = 6 (0x2 | 0x4) sets albumBan and chatBan and leaves
        // the others false.
        StarGameManager.Instance.permanentBan = (banned & 0x1) == 0x1;
        StarGameManager.Instance.albumBan = (banned & 0x2) == 0x2;
        StarGameManager.Instance.chatBan = (banned & 0x4) == 0x4;
        StarGameManager.Instance.friendBan = (banned & 0x8) == 0x8;
        StarGameManager.Instance.partyBan = (banned & 0x10) == 0x10;
        StarGameManager.Instance.giftBan = (banned & 0x20) == 0x20;
        StarGameManager.Instance.guildBan = (banned & 0x40) == 0x40;
        StarGameManager.Instance.feedBan = (banned & 0x80) == 0x80;


        ZenmetorCrittercism.SetUsername(restLogin.PayloadReply.users[0].zenmetorId);
        user.ProcessLoginRespone(restLogin.PayloadReply.users[0]);

        // A permanent ban stops here: the load stage is not advanced, and the dialog's button runs
        // DialogOkayRestart, which logs in again.
        if (StarGameManager.Instance.permanentBan)
        {

            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "There appears to be activity on this account that is against the Terms of Use. If you feel this is in error, please submit a ticket for review with Support.", "Okay", DialogOkayRestart);
            gtStaticComponent<StarDialogManager>.Instance.Show();
            return;
        }

        StarProjectLoadScene.NextLoadStage();
    }

    private static void FailureLogin( Error error, string errorText)
    {
        ZenmetorCrittercism.FailTransaction("login_process");

        string errorString = string.Empty;
        if(error != null)
        {
            errorString = error.message.ToString();
        }
        if(errorText != null)
        {
            errorString += errorText;
        }

        // The error object is passed as the dialog argument, so DialogOkayRestart receives it.
        gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Failed to login \n Details: \nUser ID:\"" + NetworkUserProxy.Instance.ClientLoginId + "\"\n error: \"" + errorString + "\"", "Retry", DialogOkayRestart, error);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    /// <summary>
    /// Clears InProgress, hides the dialog and calls LogIn again, whether or not error is null.
    /// </summary>
    private static void DialogOkayRestart( object error )
    {
        InProgress = false;
        if (error == null)
        {
            gtStaticComponent<StarDialogManager>.Instance.Hide();
            LogIn();
            return;
        }

        gtStaticComponent<StarDialogManager>.Instance.Hide();
        LogIn();
    }

    /// <summary>
    /// Chooses the merge dialog by scene name. character_creation gets a single Okay button that
    /// keeps the second user through DialogUser2. loadscene and every other scene show two buttons
    /// and read users[0] and users[1], so the reply must hold at least two records there.
    /// </summary>
    private static void MergeLogin( RestLogin restLogin)
    {
        if (UnityEngine.Application.loadedLevelName.Contains("character_creation"))
        {
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog("Account Found", " Previous save found! Now restoring your progress.", "Okay", DialogUser2, restLogin.PayloadReply);
            gtStaticComponent<StarDialogManager>.Instance.Show();
        }
        else
        {
            if (UnityEngine.Application.loadedLevelName.Contains("loadscene"))
            {
                // The Facebook login id is stashed in facebook_temp so DialogUser1 can put it
                // back.
                UnityEngine.PlayerPrefs.SetString("facebook_temp", NetworkUserProxy.Instance.FacebookLoginId);
                string dialogString;

                System.DateTime timeJoined = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[0].dateLastUpdated);
                System.DateTime timejoinedConverted = timeJoined.ToLocalTime();

                System.DateTime oldtimeJoined = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[1].dateLastUpdated);
                System.DateTime oldtimejoinedConverted = oldtimeJoined.ToLocalTime();

                dialogString = "We found a previous save on your device!\n";
                dialogString += "Name - " + restLogin.PayloadReply.users[1].username.Replace(":", " ") + "\n";
                dialogString += "Last Played - " + oldtimejoinedConverted.ToString();
                gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Previous save found", dialogString, "New Game", "Old Save", DialogUser1, DialogUser2, restLogin.PayloadReply);
                gtStaticComponent<StarDialogManager>.Instance.Show();
            }
            else
            {
                UnityEngine.PlayerPrefs.SetString("facebook_temp", NetworkUserProxy.Instance.FacebookLoginId);
                // Outside the load scene the id is also cleared. Only DialogUser1 restores it;
                // DialogUser2 leaves it empty.
                NetworkUserProxy.Instance.FacebookLoginId = string.Empty;
                string dialogString;

                System.DateTime timeJoined = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[0].dateLastUpdated);
                System.DateTime timejoinedConverted = timeJoined.ToLocalTime();

                System.DateTime oldtimeJoined = gtHelpers.FromUnixTime(restLogin.PayloadReply.users[1].dateLastUpdated);
                System.DateTime oldtimejoinedConverted = oldtimeJoined.ToLocalTime();


                // fame is divided by 100 before GetNumFans, so fame 2500 is passed as 25.
                dialogString = "Current Save - Name " + restLogin.PayloadReply.users[0].username.Replace(":", " ") + ", " + StarUtilities.GetNumFans(restLogin.PayloadReply.users[0].fame / 100f)+"fans\n";
                dialogString += "Last Played - " + timejoinedConverted.ToString() + "\n\n";
                dialogString += "Old Save - Name " + restLogin.PayloadReply.users[1].username.Replace(":", " ") +", " + StarUtilities.GetNumFans(restLogin.PayloadReply.users[1].fame / 100f) + "fans\n";
                dialogString += "Last Played - " + oldtimejoinedConverted.ToString();
                gtStaticComponent<StarDialogManager>.Instance.SetupDialogDoubleButton("Multiple accounts found", dialogString, "Current Save", "Old Save", DialogUser1, DialogUser2, restLogin.PayloadReply);
                gtStaticComponent<StarDialogManager>.Instance.Show();
            }
        }
    }

    /// <summary>
    /// Restores the stashed Facebook id, then merges with the first user selected (true).
    /// </summary>
    private static void DialogUser1(object p_LoginResponse)
    {
        NetworkUserProxy.Instance.FacebookLoginId = UnityEngine.PlayerPrefs.GetString("facebook_temp");
        LoginResponse LoginResponse = (LoginResponse)p_LoginResponse;
        StarMergeProcess.Merge(LoginResponse.users[0].zenmetorId, LoginResponse.users[1].zenmetorId, true);
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    /// <summary>
    /// Merges with the second user selected (false), which also makes StarMergeProcess delete album
    /// thumbnails on restart.
    /// </summary>
    private static void DialogUser2(object p_LoginResponse)
    {
        LoginResponse LoginResponse = (LoginResponse)p_LoginResponse;
        StarMergeProcess.Merge(LoginResponse.users[0].zenmetorId, LoginResponse.users[1].zenmetorId, false);
        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }


    public void TestBadUser()
    {
    }
}
