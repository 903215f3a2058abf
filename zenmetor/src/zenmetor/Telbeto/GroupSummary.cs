/*
 * Describes a group by name, owner, type, size, open flag and attribute list. Two summaries are
 * equal when their name and type match, whatever their owner, size or attributes. ToString prints
 * each attribute on its own line and skips a null list.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto {
public class GroupSummary{
	
    public GroupSummary(String name, PlayerInfo ownerPlayerInfo, String type, int groupSize, bool isOpen, List<GroupAttribute> attributes) {
        this.name = name;
        this.ownerPlayerInfo = ownerPlayerInfo;
        this.type = type;
        this.groupSize = groupSize;
        this.isOpen = isOpen;
        this.attributes = attributes;
    }
    
    public GroupSummary() {
    }
    
    
	public String name { get; set;}
	
	public PlayerInfo ownerPlayerInfo { get; set;}
	
	public String type { get; set;}
	
	public int groupSize { get; set;}
	
	public bool isOpen { get; set;}
	
	[Obsolete("The Telbeto server code no longer returns information in this field.")]
	public List<PlayerInfo> members { get; set;}
	
	public List<GroupAttribute> attributes { get; set;}
	
	/// <summary>
	/// The string == operator compares by value and treats two null names as equal. Any object that
	/// is not a GroupSummary, including null, gives false.
	/// </summary>
	public override bool Equals(Object obj){
	    
	    if(obj is GroupSummary){
	        GroupSummary otherGroup = (GroupSummary)obj;
	        return otherGroup.name == name
	                && otherGroup.type == type;
	    }
	    
	    return false;
	}
	
	/// <summary>
	/// A constant hash keeps the contract with Equals, since any two summaries equal by name and
	/// type already share the value 0.
	/// </summary>
	public override int GetHashCode(){
	    return 0; 
	}
	
	public override String ToString (){
		
		String attributeString = String.Empty;
		
	    if(null != attributes){
            foreach(GroupAttribute curAttribute in attributes){
                attributeString += curAttribute + "\n";
            }
        }
	    
		String mString = 
		        "    name: " + name + 
                "\n    ownerPlayerInfo: \n" + ownerPlayerInfo + 
                "\n    type: " + type + 
                "\n    groupSize: " + groupSize +
                "\n    isOpen: " + isOpen + 
                "\n    attributes: \n" + attributeString;
		return mString;
	}
}
}
