/*
 * A client-side inbox entry for an album's final bracket change. It is built from saved data,
 * takes its title, body and button tags from the BracketChange value, and fills the body
 * placeholders with song and leaderboard details. When the server acknowledges it, the entry marks
 * its save data acknowledged and forces a save, so it is not added to the inbox again.
 */
using UnityEngine;

/// <summary>
/// 
/// Client's message for bracket change (final album placement change from bronze to silver etc ) ...added to inbox messages if not acknowledged...
/// 
/// </summary>
public class ClientMsgChangeBracket : ClientSideInboxMessage
{
    SongFinishedBracketChangeMessageSaveData messageSaveData;

    /// <summary>
    /// The base constructor receives "_na" tags, which are then replaced with tags ending in the
    /// bracket change value.
    /// </summary>
    public ClientMsgChangeBracket(SongFinishedBracketChangeMessageSaveData message) : base("change_bracket",
        "change_bracketMSGID: " + message.AlbumID + message.DateCreated,
        "inbox_body_bracket_change_na", "inbox_title_bracket_change_na", message.DateCreated)
    {
        messageSaveData = message;
        messageBodyLocTag = "inbox_body_bracket_change_" + message.BracketChange.ToString();
        titleLocTag = "inbox_title_bracket_change_" + message.BracketChange.ToString();
    }

    public override string LocalizedButtonText(int index)
    {
        return pellaNo.gtVariableTable.GetStringWithFailedLoc("inbox_bracket_change_button_" + messageSaveData.BracketChange.ToString());
    }

    public override string LocalizedBody
    {
        get
        {
            // When the album has no local song, the unfilled template is returned with
            // "_songInfo_null" appended.
            string unfinishedBodyTemplate = base.LocalizedBody;

            StarPlayerInfo.SongInfo foundLocalSong = StarGameManager.Instance.m_Player.FindSongByAlbumID(messageSaveData.AlbumID);
            if (foundLocalSong == null)
            {
                return unfinishedBodyTemplate + "_songInfo_null";
            }

            int newBracketValue = messageSaveData.NewBracketWeight;
            // The leaderboard record is looked up by the new bracket weight as a string key; its
            // localized name fills the bracket-name placeholder.
            LeaderboardDataSchema leaderboardData = pellaNo.gtVariableTable.ListManager.GetRecord<LeaderboardDataSchema>("leaderboard", "key", newBracketValue.ToString());

            string finishedBodyMessage = unfinishedBodyTemplate;
            finishedBodyMessage = finishedBodyMessage.Replace("%single_song_title%", foundLocalSong.m_SongName);
            finishedBodyMessage = finishedBodyMessage.Replace("%final_rank%", messageSaveData.FinalBracketRank.ToString());
            finishedBodyMessage = finishedBodyMessage.Replace("%new_bracket_name%", leaderboardData.LocalizedName);
            return finishedBodyMessage;
        }
    }

    protected override void AckSuccess(RestAck restAck)
    {
        // Acknowledged is set and a save is forced before the base handler runs, so
        // RefreshClientSideInboxMessages skips this entry from then on.
        messageSaveData.Acknowledged = true;
        StarGameManager.Instance.DemandSave();
        base.AckSuccess(restAck);
    }
}
