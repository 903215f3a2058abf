/*
 * A friend invite sent by the server, whose body and title tags end in the source type. On success
 * it checks whether the acknowledgement it sent was an acceptance. For an accepted
 * FRIEND_THEIR_CODE invite it adds the friend locally and raises a finished-request notice; then
 * the base removes the message.
 */
using UnityEngine;
using System.Collections.Generic;

public class WebMsgFriendInvite : WebInboxMessage
{
	public WebMsgFriendInvite( AppProtos.SourceType sourceType, string messageID, string friendZenmetorID, string friendUserName, long dateCreated) : base ( AppProtos.AckEntry.NotificationType.NotificationUserFriendInvite, messageID, "inbox_body_user_friend_invite_" + sourceType.ToString(), null, "inbox_title_user_friend_invite_" + sourceType.ToString(), dateCreated )
	{
		SourceType = sourceType;
		FriendZenmetorID = friendZenmetorID;
		FriendUserName = friendUserName;
	}
	
	protected override void AckSuccess ( RestAck restAck )
	{
		// Reads the ack type from the first entry of the request that was sent, so that request
		// must carry this message's entry first.
		AppProtos.AckEntry.AckType ackType = restAck.PayloadSent.ackEntries[0].ack;
		if ( ackType == AppProtos.AckEntry.AckType.ACCEPTED )
		{
			// An acceptance from any other source type does nothing here beyond the base removal;
			// every non-accept counts as a decline.
			if ( SourceType == AppProtos.SourceType.FRIEND_THEIR_CODE )
			{
				StarPlayerInfo.Instance.AddLocalFriendPlayerId( FriendZenmetorID );
				StarNoticeProcess.NotificationFriendInvite(FriendZenmetorID, AppProtos.SourceType.FRIEND_REQUEST_FINISHED, null, null, false);
				// The ID is removed from m_Unfriends after the friend is added, so a re-added
				// friend no longer appears there.
				StarPlayerInfo.Instance.m_Unfriends.Remove( FriendZenmetorID );
				
				StarAnalyticsEvents.FriendAcceptEvent();
			}
		}
		else
		{
			StarAnalyticsEvents.FriendDeclineEvent();
		}
		
		base.AckSuccess ( restAck );
	}
	
	public AppProtos.SourceType SourceType
	{
		get;
		private set;
	}
	
	public string FriendZenmetorID
	{
		get;
		private set;
	}
	
	public string FriendUserName
	{
		get;
		private set;
	}
	
	public override string LocalizedButtonText ( int index )
	{
		// For example, source FRIEND_THEIR_CODE with index 0 gives the enum name followed by
		// "_button_FRIEND_THEIR_CODE_0".
		string buttonTextLocTag = msgType.ToString() + "_button_" + SourceType.ToString() + "_" + index.ToString();
		return pellaNo.gtVariableTable.GetStringWithFailedLoc( buttonTextLocTag );
	}
	
	public override string LocalizedBody
	{
		get
		{
			string localizedString = base.LocalizedBody;
			if( !string.IsNullOrEmpty( localizedString ) )
			{
				localizedString = localizedString.Replace( "%friend_user_name%", FriendUserName );
			}
			return localizedString;
		}
	}
}
