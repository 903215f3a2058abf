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
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
	}
}
