/*
 * Sends acknowledgement entries for inbox notifications over REST. On success, it removes from the
 * user inbox every message whose id matches an entry that was sent. RejectMessage marks its entry
 * as rejected, while AckMessage leaves the ack field at its default. A failure shows a dialog
 * whose button clears InProgress, or clears it directly when no dialog manager exists.
 */
using AppProtos;


public class StarAckProcess
{
	public static bool InProgress = false;
	
	
	static public void RejectMessage(string messageID, AckEntry.NotificationType notificationType)
	{
		AckEntry entry = new AckEntry();
		entry.ack = AckEntry.AckType.REJECTED;
		entry.notificationId = messageID;
		entry.type = notificationType;
		
		RestAck restAck = new RestAck(entry, new RestAck.Success(SuccessAck), 
			  								 new RestAck.Failure(FailureAck));
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restAck));
	}
	
	static public void AckMessage(string messageID, AckEntry.NotificationType notificationType)
	{
		AckEntry entry = new AckEntry();
		entry.notificationId = messageID;
		entry.type = notificationType;
		
		RestAck restAck = new RestAck(entry, new RestAck.Success(SuccessAck), 
			  								 new RestAck.Failure(FailureAck));
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restAck));
	}
	
	static public void SuccessAck(RestAck restAck)
	{
		InProgress = false;
		
		// Matching uses the entries that were sent rather than the reply, so which messages are
		// removed depends only on the request succeeding.
		foreach (AckEntry ackEntry in restAck.PayloadSent.ackEntries) {
			// RemoveAll drops every inbox item with that id, so duplicate messages are removed
			// together.
			NetworkManager.Instance.userInfo.userInbox.RemoveAll(x => {return x.msgID == ackEntry.notificationId;});
		}
	}
	static public void FailureAck(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance != null) {
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Ack Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Show();
		} else {
			InProgress = false;
		}
	}
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
}
