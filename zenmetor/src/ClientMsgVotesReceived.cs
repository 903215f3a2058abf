/*
 * Wraps one saved song-vote record as an inbox message handled on the client. The constructor
 * picks the body tag from the record. LocalizedBody fills placeholders from this record and from
 * the player's earlier vote message. Acknowledging marks the record and saves before the base
 * class removes the message from the inbox.
 */
using UnityEngine;

public class ClientMsgVotesReceived : ClientSideInboxMessage
{
	private SongVoteReceivedMessageSaveData messageSaveData;
	
	/// <summary>
	/// The message ID joins the album ID and the creation date, so two records for the same album
	/// differ only by date.
	/// </summary>
	public ClientMsgVotesReceived( SongVoteReceivedMessageSaveData message ) : base("votes_received", "votes_receivedMSGID: " + message.AlbumID + "" + message.DateCreated.ToString() , "inbox_body_votes_received", "inbox_title_votes_received", message.DateCreated)
	{
		// An expired song swaps the default body tag: the finalized text if it has votes, the
		// zero-votes variant if not. An unexpired song keeps "inbox_body_votes_received".
		if( message.SongExpired )
		{
			if( message.CurrentVotes > 0 )
			{
				messageBodyLocTag = "inbox_body_votes_received_songFinalized";
			}
			else
			{
				messageBodyLocTag = "inbox_body_votes_received_songFinalized_zero_votes";
			}
		}
		messageSaveData = message;
	}
	
	public override string LocalizedButtonText( int index )
	{
		// Gives the same text for every button index, unlike the per-index tags built by the base
		// class.
		return pellaNo.gtVariableTable.GetStringWithFailedLoc( "votes_recieved_button" );
	}
	
	public override string LocalizedBody
	{
		get
		{
			string localizedString = base.LocalizedBody;
			string songName = StarGameManager.Instance.m_Player.FindAlbumName( messageSaveData.AlbumID );
			localizedString = localizedString.Replace( "%single_song_title%", songName );
			localizedString = localizedString.Replace( "%num_new_votes%", messageSaveData.NewVotesSinceLastMessage.ToString() );
			// This is the change since the previous vote message, not the running total that
			// %total_song_sales_from_votes% shows.
			localizedString = localizedString.Replace( "%song_sales_from_votes%", CalculateNewSalesFromVotes().ToString() );
			localizedString = localizedString.Replace( "%total_song_sales_from_votes%", messageSaveData.CurrentServerSalesFromVotes.ToString() );
			localizedString = localizedString.Replace( "%total_num_votes%", messageSaveData.CurrentVotes.ToString() );
			return localizedString;
		}
	}
	
	protected override void AckSuccess ( RestAck restAck )
	{
		messageSaveData.Acknowledged = true;
		StarGameManager.Instance.DemandSave( false );
		base.AckSuccess ( restAck );
	}
	
	private long CalculateNewSalesFromVotes()
	{
		if ( messageSaveData == null )
		{
			return -1;
		}
		long previousTotalSalesFromVotesFromServer = 0;
		SongVoteReceivedMessageSaveData previousMessage = StarGameManager.Instance.m_Player.PreviousVoteReceivedMessage( messageSaveData );
		if ( previousMessage != null )
		{
			previousTotalSalesFromVotesFromServer = previousMessage.CurrentServerSalesFromVotes;
		}
		// Example: this record at 500 and the previous one at 320 give 180. With no previous
		// message the whole 500 counts as new, and a null record yields -1.
		long newSalesFromVotes = messageSaveData.CurrentServerSalesFromVotes - previousTotalSalesFromVotesFromServer;
		return newSalesFromVotes;
	}
}
