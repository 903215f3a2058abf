/*
 * Reports a user id to the server with a REST call run as a coroutine on the game manager. Both
 * outcomes clear InProgress straight away, and a failure also shows a dialog with the error.
 */
using UnityEngine;
using pellaNo.Objects;
using AppProtos;
using pellaNo;

public class StarReportProcess
{
	public static bool InProgress = false;
	
	
	static public void ReportID(string zenmetorID)
	{
		InProgress = true;
		
		RestReport restReport = new RestReport(zenmetorID, new RestReport.Success(SuccessReportZenmetorID), 
									 new RestReport.Failure(FailureReportZenmetorID));
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restReport));
	}
	
	static public void SuccessReportZenmetorID(RestReport restFindID)
	{
		InProgress = false;
	}
	static public void FailureReportZenmetorID(Error error)
	{
		InProgress = false;
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (gtStaticComponent<StarDialogManager>.Instance != null) {
			// This dialog is set up with only a title, text and button label, so no button handler
			// is passed.
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Report Fail \n" + failureStr, "Okay");
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
}
