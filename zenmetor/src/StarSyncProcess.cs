/*
 * Uploads dirty state with a RestSync request and records when it last succeeded. Sync ignores
 * calls while a request is in flight. SuccessSync clears the NPC dirty mark, stores a save time in
 * the lastWebSave_string pref and passes the reply to the user inbox. FailureSync clears
 * InProgress, resets that time on a sequence error and offers a Retry that soft-restarts the app
 * after a fade.
 */
using System.Collections;
using System.Collections.Generic;
using pellaNo.Manager;

using AppProtos;

using pellaNo;
using pellaNo.Objects;

public class StarSyncProcess
{
    public static bool InProgress = false;

    public static void Sync( int dirtyIndicator )
    {
        // Calls made while InProgress is true are dropped, not queued.
        if (InProgress == true)
            return;
        InProgress = true;
        ZenmetorCrittercism.BeginTransaction("sync_process");
        RestSync restSync = new RestSync(dirtyIndicator, SuccessSync, FailureSync);
        StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( restSync ) );
    }

    public static void SuccessSync(RestSync restSync)
    {
        // StarNPCManager must be a component on the StarGameManager object.
        StarNPCManager npcManager = StarGameManager.Instance.GetComponent< StarNPCManager >( );
        npcManager.dirtyNPC = false;
        InProgress = false;
        ZenmetorCrittercism.EndTransaction("sync_process");
        long result = gtHelpers.GetCurrentTimeMilliSeconds();
        // The saved time is the current milliseconds plus 1000, so 5000 is stored as "6000".
        result += 1000;
        
        UnityEngine.PlayerPrefs.SetString("lastWebSave_string", result.ToString());

        long checkSavetime = long.Parse(UnityEngine.PlayerPrefs.GetString("lastWebSave_string", "0"));

        NetworkManager.Instance.userInfo.RecieveMsgs(restSync.PayloadReply);
    }

    public static void FailureSync(Error error, string errorTxt)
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

        // A message containing WrongSyncSeq resets the saved time to "0".
        if (errorString.Contains("WrongSyncSeq"))
            UnityEngine.PlayerPrefs.SetString("lastWebSave_string", "0");

        ZenmetorCrittercism.FailTransaction("sync_process");

        // The dialog is shown only when the dialog manager instance exists.
        if (gtStaticComponent<StarDialogManager>.Instance != null)
        {
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog( string.Empty, "Connection lost.", "Retry", DialogOkay);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
    }

    private static IEnumerator SaveRetry()
    {
        yield return new UnityEngine.WaitForSeconds(5);
        StarGameManager.Instance.DemandSave();
    }

    private static void DialogOkay( object empty )
    {
        try
        {
            StarGameManager.Instance.FadeOutWithCallback(SoftRestartApp);
        }
        catch
        {
            throw new System.Exception();
        }

        gtStaticComponent<StarDialogManager>.Instance.Hide();
    }

    private static void SoftRestartApp(gtEvent evnt)
    {
        StarGameManager.Instance.SoftRestart();
    }
}
