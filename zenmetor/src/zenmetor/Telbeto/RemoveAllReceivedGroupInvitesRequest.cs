/*
 * Asks to remove received group invites for one player across a list of group ids, with an
 * optional passthrough string. ToString joins the ids with commas, so ["g1","g2"] prints as
 * "g1,g2", and a null list prints as empty.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class RemoveAllReceivedGroupInvitesRequest : AbstractTelbetoMessage{
    public RemoveAllReceivedGroupInvitesRequest(String playerId, List<String> groupIds) : base(){
        this.playerId = playerId;
        this.groupIds = groupIds;
        this.passthrough = null;
    }
    
    public RemoveAllReceivedGroupInvitesRequest(String playerId, List<String> groupIds, String passthrough) : base(){
        this.playerId = playerId;
        this.groupIds = groupIds;
        this.passthrough = passthrough;
    }
    
	public String playerId { get; set;}
	
	public List<String> groupIds { get; set;}
	
	public override String ToString (){
	    String groupIdString = string.Empty;
	    
	    if(null != groupIds){
            // ToArray copies the list into the string array passed to String.Join.
            groupIdString = String.Join(",", groupIds.ToArray());
	    }
	    
		String mString = "RemoveAllReceivedGroupInvitesRequest: " + 
				"\n  playerId: " + playerId + 
				"\n  groupIds: " + groupIdString + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
