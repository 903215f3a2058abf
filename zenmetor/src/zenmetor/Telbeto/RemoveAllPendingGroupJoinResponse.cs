/*
 * Reply to clearing pending join requests. It adds no fields, and ToString prints only the
 * inherited status text.
 */
using System;

namespace zenmetor.Telbeto {
public class RemoveAllPendingGroupJoinResponse : AbstractTelbetoResponseMessage{
    public RemoveAllPendingGroupJoinResponse() : base() {
    }
    
	public override String ToString (){
		String mString = "RemoveAllPendingGroupJoinResponse: " + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
