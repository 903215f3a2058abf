/*
 * Result of leaving a group. It names the group by name and type, and ToString appends the
 * inherited StatusToString text.
 */
using System;

namespace zenmetor.Telbeto {
public class LeaveGroupResponse : AbstractTelbetoResponseMessage{
    public LeaveGroupResponse() : base() {
    }
    
	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	public override String ToString (){
		String mString = "LeaveGroupResponse: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  " + StatusToString();
		return mString;
	}
}
}
