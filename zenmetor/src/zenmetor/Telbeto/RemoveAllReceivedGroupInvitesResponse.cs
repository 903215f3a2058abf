/*
 * Reply to removing received invites. It carries no data beyond the inherited status, which
 * ToString prints.
 */
using System;

namespace zenmetor.Telbeto {
public class RemoveAllReceivedGroupInvitesResponse : AbstractTelbetoResponseMessage{
    public RemoveAllReceivedGroupInvitesResponse() {
    }
    
	public override String ToString (){
		String mString = "RemoveAllReceivedGroupInvitesResponse: " + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
