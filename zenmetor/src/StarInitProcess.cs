/*
 * Runs the server Init request and applies its reply: the game-data URL, the app URL and the
 * server time. Init starts a RestInit call as a coroutine on StarGameManager, and SuccessInit or
 * FailureInit clears the shared InProgress flag when NetworkManager answers. On the load scene the
 * call is tied to loading stage 5, and success moves the loader on to the next stage. A failure
 * opens a dialog whose button retries, soft-restarts or quits.
 */
using pellaNo.Manager;
using AppProtos;
using pellaNo;
using pellaNo.Objects;
using PlayerSave;

public class StarInitProcess
{
    /// <summary>
    /// Set by Init and cleared by both callbacks, so other code can tell a request is outstanding.
    /// </summary>
    public static bool InProgress = false;

    public static void Init()
    {
        // On the load scene Init only runs at stage 5; at any other stage it returns without
        // touching InProgress.
        if (UnityEngine.Application.loadedLevelName == "loadscene" &&
            StarProjectLoadScene.m_CurrentLoadingStage != 5)
            return;


        InProgress = true;
        RestInit restInit = new RestInit(SuccessInit, FailureInit);
        StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( restInit ) );
    }


    private static void SuccessInit( RestInit restInit )
    {
        NetworkManager.Instance.gameDataUrl = restInit.PayloadReply.gamedataURL;
        // An empty or missing URL in the reply falls back to a fixed default.
        if (string.IsNullOrEmpty(NetworkManager.Instance.gameDataUrl))
            NetworkManager.Instance.gameDataUrl = "https://cdn.gamedata.example";
        StarGameManager.Instance.appUrl = restInit.PayloadReply.appURL;
        gtHelpers.SetServerTime(restInit.PayloadReply.serverTime);

		// Advances the loader only if it is still waiting at stage 5, so an Init started outside
		// the load scene changes no stage.
		if (UnityEngine.Application.loadedLevelName == "loadscene" &&
			StarProjectLoadScene.m_CurrentLoadingStage == 5)

            StarProjectLoadScene.NextLoadStage();
        InProgress = false;
    }

    private static void FailureInit( Error error, string errorTxt)
    {
        InProgress = false;

        string errorString = string.Empty;
        if(error != null)
        {
            errorString = error.message.ToString();
        }
        if(errorTxt != null)
        {
            errorString += errorTxt;
        }

        gtLogger.LogError("Error", ">>> FAIL - call to server Init returned with an error {0}", errorString);
        // InvalidChecksum is the only error that gets the quit dialog; a null error or any other
        // message gets the Retry dialog.
        if (error == null || error.message != Error.ErrorMessage.InvalidChecksum)
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog( string.Empty, "Failed to reach server for Init \n\n Details : "+errorString, "Retry", DialogOkay);
        else
            gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "You have a corrupted version of this game. Please uninstall it and install the latest version from the Google Play Store!", "OK", DialogChecksumOkay);
        gtStaticComponent<StarDialogManager>.Instance.Show();
    }

    private static void DialogChecksumOkay(object empty)
    {
        if (StarGameManager.Instance != null)
		{
            StarGameManager.Instance.StartCoroutine(BackKeyManager.Instance.CoQuit());
		}
    }

    private static void DialogOkay( object empty )
    {
        // Outside the load scene Retry fades out and soft-restarts the app; on the load scene Init
        // is simply called again.
        if(!UnityEngine.Application.loadedLevelName.Equals("loadscene"))
        {
            try
            {
                StarGameManager.Instance.FadeOutWithCallback(SoftRestartApp);
            }
            catch
            {
                throw new System.Exception();
            }
        }
        else
        {
            Init();
        }

        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private static void SoftRestartApp(gtEvent evnt)
    {
        StarGameManager.Instance.SoftRestart();
    }
}
