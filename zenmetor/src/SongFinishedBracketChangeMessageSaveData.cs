/*
 * Stores a message about a song's final rank in its bracket, along with its global rank and the
 * bracket's song count. A new record is stamped with the current time in milliseconds and starts
 * unacknowledged. A record can also be rebuilt field by field from a PlayerSave proto, and
 * ToProtoForm writes it back. The bracket weight change is never stored: NewBracketWeight and
 * BracketChange recompute it from the player's current weight for that album each time they are
 * read.
 */
using System;
using UnityEngine;

public class SongFinishedBracketChangeMessageSaveData {

  public SongFinishedBracketChangeMessageSaveData(string albumID, int finalbracketRank, int finalGlobalRank, int bracketSongCount) {
    AlbumID = albumID;
    DateCreated = gtHelpers.GetCurrentTimeMilliSeconds();
    FinalBracketRank = finalbracketRank;
    FinalGlobalRank = finalGlobalRank;
    BracketSongCount = bracketSongCount;
    Acknowledged = false;
  }


  /// <summary>
  /// Restores every stored field, including Acknowledged, so a reloaded message keeps its
  /// acknowledged state.
  /// </summary>
  public SongFinishedBracketChangeMessageSaveData(PlayerSave.SongFinishedBracketChangeMessageSaveData protoSave) {
    AlbumID = protoSave.albumID;
    DateCreated = protoSave.dateCreated;
    FinalBracketRank = protoSave.finalBracketRank;
    FinalGlobalRank = protoSave.finalGlobalRank;
    BracketSongCount = protoSave.bracketSongCount;
    Acknowledged = protoSave.acknowledged;
  }

  public string AlbumID { get; private set; }
  public Int64 DateCreated { get; private set; }
  public int FinalBracketRank { get; private set; }
  public int FinalGlobalRank { get; private set; }
  public int BracketSongCount { get; private set; }

  // Not saved as part of proto since show changes when it's applied.  Useful for tracking.
  //  If no song (e.g. song deleted from player), returns -1
  public int NewBracketWeight {
    get {
      StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(AlbumID);
      if (song == null) {
        return -1;
      }
      int oldBracketWeight = song.m_BracketWeight;
      int newBracketWeight = oldBracketWeight;
      // The top tenth rounds up. For example, 25 songs gives 2.5, so 3 songs are top and
      // bottomTenSongCount is 22. Ranks 1 to 3 gain one weight, ranks 23 to 25 lose one, and ranks
      // 4 to 22 keep the old weight.
      int topTenSongCount = Mathf.CeilToInt(BracketSongCount / 10f);
      int bottomTenSongCount = BracketSongCount - topTenSongCount;

      if (FinalBracketRank <= topTenSongCount) {
        newBracketWeight = oldBracketWeight + 1;
      }
      else if (FinalBracketRank > bottomTenSongCount) {
        newBracketWeight = oldBracketWeight - 1;
      }
      // Weight stays within 0..8. A song already at 8 that ranks in the top tenth stays at 8, so
      // BracketChange reports Same.
      return Mathf.Clamp(newBracketWeight, 0, 8);
    }
  }

  public enum BracketChangeType {
    Promotion,
    Demotion,
    Same
  }

  public BracketChangeType BracketChange { 
    get {
      StarPlayerInfo.SongInfo song = StarGameManager.Instance.m_Player.FindSongByAlbumID(AlbumID);
      if (song == null) {
        return BracketChangeType.Same;
      }
      int oldBracketWeight = song.m_BracketWeight;
      // NewBracketWeight repeats the album lookup, and -1 means that lookup found no song.
      if (NewBracketWeight == -1) {
        return BracketChangeType.Same;
      }
      if (NewBracketWeight > oldBracketWeight) {
        return BracketChangeType.Promotion;
      }
      if (NewBracketWeight < oldBracketWeight) {
        return BracketChangeType.Demotion;
      }
      return BracketChangeType.Same;
    }
  }

  public bool Acknowledged;

  public PlayerSave.SongFinishedBracketChangeMessageSaveData ToProtoForm() {
    // Only these six fields are persisted; the weight change is derived again on load.
    return new PlayerSave.SongFinishedBracketChangeMessageSaveData {
      albumID = AlbumID, dateCreated=DateCreated, finalBracketRank=FinalBracketRank, finalGlobalRank=FinalGlobalRank, acknowledged=Acknowledged,
      bracketSongCount=BracketSongCount,
    };
  }
}
