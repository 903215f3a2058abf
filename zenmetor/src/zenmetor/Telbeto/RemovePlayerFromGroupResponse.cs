/*
 * Reply to removing a player. It names the group and gives the player's info, and ToString appends
 * the inherited status text after the nested player block.
 */
using System;

namespace zenmetor.Telbeto {
public class RemovePlayerFromGroupResponse : AbstractTelbetoResponseMessage{
    public RemovePlayerFromGroupResponse() : base() {
    }
    
	public String groupName { get; set;}
	
	public String groupType { get; set;}

	
	public PlayerInfo playerInfo { get; set;}
	
	public override String ToString (){
		String mString = "RemovePlayerFromGroupResponse: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  playerInfo: \n" + playerInfo + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
