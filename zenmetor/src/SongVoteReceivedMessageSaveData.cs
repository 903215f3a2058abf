/*
 * Holds a message that a song received votes: the album, the current and newly added vote counts,
 * server sales earned from votes, whether the song has expired, and the creation time. A new
 * record is timestamped with the current time in milliseconds and starts unacknowledged. The proto
 * constructor and ToProtoForm copy the same seven fields in opposite directions.
 */
using System;

public class SongVoteReceivedMessageSaveData {

  public SongVoteReceivedMessageSaveData(string albumID, int currentVotes,
                                         int newVotesSinceLastMessage,
                                         long currentServerSalesFromVotes,
                                         bool songExpired) {
    AlbumID = albumID;
    DateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
    NewVotesSinceLastMessage = newVotesSinceLastMessage;
    CurrentVotes = currentVotes;
    Acknowledged = false;
    CurrentServerSalesFromVotes = currentServerSalesFromVotes;
    SongExpired = songExpired;
  }


  public SongVoteReceivedMessageSaveData(PlayerSave.SongVoteReceivedMessage protoSave) {
    AlbumID = protoSave.albumID;
    DateCreated = protoSave.dateCreated;
    // The proto field newVotes maps to NewVotesSinceLastMessage here and back again in
    // ToProtoForm.
    NewVotesSinceLastMessage = protoSave.newVotes;
    CurrentVotes = protoSave.currentVotes;
    Acknowledged = protoSave.acknowledged;
    CurrentServerSalesFromVotes = protoSave.currentServerSalesFromVotes;
    SongExpired = protoSave.songExpired;
  }

  public string AlbumID { get; private set; }
  public int NewVotesSinceLastMessage { get; private set; }
  public int CurrentVotes { get; private set; }
  public Int64 DateCreated { get; private set; }
  public Int64 CurrentServerSalesFromVotes { get; private set; }
  public bool SongExpired { get; private set; }

  /// <summary>
  /// A public field, so it is the only value that can change after construction.
  /// </summary>
  public bool Acknowledged;

  public PlayerSave.SongVoteReceivedMessage ToProtoForm() {
    return new PlayerSave.SongVoteReceivedMessage {
      albumID = AlbumID, dateCreated = DateCreated,
      newVotes = NewVotesSinceLastMessage, currentVotes = CurrentVotes,
      acknowledged = Acknowledged,
      currentServerSalesFromVotes = CurrentServerSalesFromVotes,
      songExpired = SongExpired,
    };
  }
}
