/*
 * Asks to leave the group named by name and type, with an optional passthrough string that
 * ToString also prints. The two-argument constructor sets passthrough to null, and the
 * three-argument one stores it as given.
 */
using System;

namespace zenmetor.Telbeto {
public class LeaveGroupRequest : AbstractTelbetoMessage{
    public LeaveGroupRequest(String groupName, String groupType) : base() {
        this.groupName = groupName;
        this.groupType = groupType;
        this.passthrough = null;
    }

    public LeaveGroupRequest(String groupName, String groupType, String passthrough) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.passthrough = passthrough;
    }
    
	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	public override String ToString (){
		String mString = "LeaveGroupRequest: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
