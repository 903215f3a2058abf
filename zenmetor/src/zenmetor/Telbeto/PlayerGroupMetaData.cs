/*
 * Answers a query for one player's groups. It holds the player's info, a list of group metadata,
 * and a QueryStatus that is either SUCCESS or one of several failure outcomes. The parameterless
 * constructor starts with null player and groups and status UNKNOWN, the first enum member.
 * ToString appends each group followed by a newline and skips a null list.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class PlayerGroupMetaData{
	public enum QueryStatus { UNKNOWN, INVALID_PLAYER_ID, GROUP_META_DATA_LIMIT_EXCEEDED, PLAYER_LIMIT_EXCEEDED, SUCCESS };

	
	public PlayerInfo playerInfo { get; set;}
	
	public List<GroupMetaData> groups { get; set;}
	
	public QueryStatus status { get; set;}

	public PlayerGroupMetaData(){
	    this.playerInfo = null;
	    this.groups = null;
	    this.status = QueryStatus.UNKNOWN;
	}
	
	public PlayerGroupMetaData(PlayerInfo playerInfo, List<GroupMetaData> groups, QueryStatus status){
	    this.playerInfo = playerInfo;
	    this.groups = groups;
	    this.status = status;
	}
	
	public override String ToString (){
	    String groupString = string.Empty;
	    if(null != groups){
            foreach(GroupMetaData curGroup in groups){
                groupString += curGroup + "\n"; 
            }
	    }
	    
		String mString = "  playerInfo: " + playerInfo + "\n" + 
		                "   groups: " + groupString +
		                "   status: " + status.ToString();
		return mString;
	}
}
}
