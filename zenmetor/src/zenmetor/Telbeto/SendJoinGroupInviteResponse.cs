/*
 * Reply to sending an invite. It carries an invitation id, and ToString prints it followed by the
 * inherited status text.
 */
using System;

namespace zenmetor.Telbeto {
public class SendJoinGroupInviteResponse : AbstractTelbetoResponseMessage{
    public SendJoinGroupInviteResponse() : base() {
    }
    
	public String invitationId { get; set;}
	
	public override String ToString (){
		String mString = "SendJoinGroupInviteResponse: " + 
				"\n  invitationId: " + invitationId + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
