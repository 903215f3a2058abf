/*
 * Carries one change to a group: the group's summary, the kind of change, and the old and new
 * values as strings. ToString places the group's own multi-line text on a new line under its
 * label.
 */
using System;

namespace zenmetor.Telbeto {
public class GroupStateModifiedNotification : AbstractTelbetoMessage{
	public GroupStateModifiedNotification() : base(){
	}
	
	public enum ModificationType {
        NAME_CHANGED,
        ATTRIBUTE_CHANGED,
        STATE_CHANGED,
	    MEMBER_LIST_CHANGED
	}
	
	public string currentValue { get; set;}
	
	public string oldValue { get; set;}
	
	public GroupSummary group { get; set;}
	
	public ModificationType modificationType { get; set;}
	
	public override String ToString (){
		String mString = "GroupStateModifiedNotification: " + 
				"\n  currentValue: " + currentValue + 
				"\n  oldValue: " + oldValue + 
				"\n  group: \n" + group + 
				"\n  modificationType: " + modificationType;
		return mString;
	}
}
}
