/*
 * Asks to clear every pending join request for one player. The request can optionally carry a
 * group type and a passthrough string. Each shorter constructor explicitly sets the omitted fields
 * to null. For example, a request built with only a player id has null groupType and null
 * passthrough.
 */
using System;

namespace zenmetor.Telbeto {
public class RemoveAllPendingGroupJoinRequest : AbstractTelbetoMessage{
    public RemoveAllPendingGroupJoinRequest(String playerId) : base() {
        this.playerId = playerId;
        this.groupType = null;
        this.passthrough = null;
    }
    
    public RemoveAllPendingGroupJoinRequest(String playerId, String groupType) : base() {
        this.playerId = playerId;
        this.groupType = groupType;
        this.passthrough = null;
    }

    public RemoveAllPendingGroupJoinRequest(String playerId, String groupType, String passthrough) : base() {
        this.playerId = playerId;
        this.groupType = groupType;
        this.passthrough = passthrough;
    }
    
	public String playerId { get; set;}
	
	public String groupType { get; set;}
	
	public override String ToString (){
		String mString = "RemoveAllPendingGroupJoinRequest: " + 
				"\n  playerId: " + playerId + 
				"\n  groupType: " + groupType + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
