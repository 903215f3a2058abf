/*
 * Base for inbox messages that come from the server. Acknowledging sends an AckEntry through a
 * REST call whose result runs AckSuccess or AckFailure. The NotificationType names the button,
 * header and icon tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WebInboxMessage : InboxMessage
{
	public AppProtos.AckEntry.NotificationType msgType;

	public WebInboxMessage( AppProtos.AckEntry.NotificationType p_msgType, string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, long dateCreated ) : base( messageID, messageBodyLocTag, messageBodyParams, titleLocTag, dateCreated )
	{
		msgType = p_msgType;
	}

	public override void AckMessage ( AppProtos.AckEntry.AckType ackType, System.Action ackResponseSuccessCallback )
	{
		// Called first so the stored callback is in place before the request can complete.
		base.AckMessage( ackType, ackResponseSuccessCallback );

		AppProtos.AckEntry ackEntry = new AppProtos.AckEntry();
		ackEntry.ack = ackType;
		ackEntry.notificationId = msgID;
		ackEntry.type = msgType;

		RestAck restAck = new RestAck( ackEntry, AckSuccess, AckFailure );
		StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( restAck ) );
	}

    public override string LocalizedButtonText ( int index )
	{
		// For example, index 1 gives the enum name followed by "_button_1".
		string buttonTextLocTag = msgType.ToString() + "_button_" + index.ToString();
		return pellaNo.gtVariableTable.GetStringWithFailedLoc( buttonTextLocTag );
	}

	public override string LocalizedTitle
	{
		get
		{
			string localizedTitle = base.LocalizedTitle;
			if ( string.IsNullOrEmpty( localizedTitle ) )
			{
				// Falls back to the enum name plus "_header" when no title tag was given or the
				// tag resolved to empty text.
				localizedTitle = pellaNo.gtVariableTable.GetStringWithFailedLoc( msgType.ToString() + "_header" );
			}
			return localizedTitle;
		}
	}

	public override void InstantiateIcon( System.Action<GameObject> callback )
	{
		string inboxMessageType = msgType.ToString();
		StarGameManager.Instance.StartCoroutine( InstantiateIcon( inboxMessageType, callback ) );
	}
}
