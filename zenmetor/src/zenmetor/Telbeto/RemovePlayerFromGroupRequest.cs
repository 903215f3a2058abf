/*
 * Asks to remove the player with the given id from the group named by name and type, with an
 * optional passthrough string. The three-argument constructor sets passthrough to null, and the
 * four-argument one stores it as given. ToString lists all four fields on indented lines.
 */
using System;

namespace zenmetor.Telbeto {
public class RemovePlayerFromGroupRequest : AbstractTelbetoMessage{
    public RemovePlayerFromGroupRequest(String groupName, String groupType, String playerId) : base() {
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.passthrough = null;
    }

    public RemovePlayerFromGroupRequest(String groupName, String groupType, String playerId, String passthrough) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.passthrough = passthrough;
    }
  
	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	public String playerId { get; set;}
	
	public override String ToString (){
		String mString = "RemovePlayerFromGroupRequest: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  playerId: " + playerId + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
