/*
 * Registers a platform name and push token with the server through a REST call run as a coroutine
 * on the game manager. InProgress is set when the call starts and cleared on success. A failure
 * shows a dialog whose button clears it.
 */
using AppProtos;
using PlayerSave;


//--------------------------------------------------------------
//	StarRegPushProcess
//--------------------------------------------------------------
public class StarRegPushProcess
{
	public static bool InProgress = false;
	
	
	static public void RegPushNotification(string platform, string pushToken)
	{
		InProgress = true;
		
		RestRegPush restRegPush = new RestRegPush(platform, pushToken, 
			  												new RestRegPush.Success(SuccessRegPush), 
			  												new RestRegPush.Failure(FailureRegPush));
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restRegPush));
	}
	
	static public void SuccessRegPush(RestRegPush restRegPush)
	{
		InProgress = false;
	}
	static public void FailureRegPush(Error error)
	{
		// The message stays empty when error is null, so the dialog then shows only its heading
		// line.
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null) {
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Reg Push Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
