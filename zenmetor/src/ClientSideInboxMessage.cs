/*
 * Base for inbox messages that exist only on the client. Acknowledging makes no server call and
 * succeeds at once, and the string msgType builds both the button tags and the icon prefab name.
 */
using UnityEngine;

public class ClientSideInboxMessage : InboxMessage
{
	public string msgType;

	public ClientSideInboxMessage( string msgType, string messageID, string messageBodyLocTag, string titleLocTag, long dateCreated ) : base( messageID, messageBodyLocTag, null, titleLocTag, dateCreated)
	{
		this.msgType = msgType;
	}

	public override void AckMessage ( AppProtos.AckEntry.AckType ackType, System.Action ackResponseSuccessCallback )
	{
		base.AckMessage( ackType, ackResponseSuccessCallback );
		
		// Runs after the base stores the callback, so AckSuccess can remove the message and then
		// invoke it. restAck is null on this path.
		AckSuccess(null);
	}

	public override string LocalizedButtonText ( int index )
	{
		string buttonTextLocTag = msgType + "_button_" + index.ToString();
		return pellaNo.gtVariableTable.GetStringWithFailedLoc( buttonTextLocTag );
	}

	public override void InstantiateIcon( System.Action<GameObject> callback )
	{
		string inboxMessageType = msgType;
		StarGameManager.Instance.StartCoroutine( InstantiateIcon( inboxMessageType, callback ) );
	}
}
