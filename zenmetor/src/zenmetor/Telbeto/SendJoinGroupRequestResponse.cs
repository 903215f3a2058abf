/*
 * Reply to a join request. It names the group, gives a JoinGroupRequestStatus, and ToString
 * appends the inherited status text after that request status.
 */
using System;

namespace zenmetor.Telbeto {
public class SendJoinGroupRequestResponse : AbstractTelbetoResponseMessage{
    public SendJoinGroupRequestResponse() : base() {
    }
    
	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	public JoinGroupRequestStatus requestStatus { get; set;}
	
	public override String ToString (){
		String mString = "SendJoinGroupRequestResponse: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  requestStatus: " + requestStatus + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
