/*
 * Holds descriptive data for one group as a property bag: id, name, type, owner id, size, open
 * flag, two timestamps and the owner's nickname. The eight-argument constructor forwards to the
 * nine-argument one, and the parameterless constructor sets every string to empty, size to zero
 * and open to false. ToString renders every field on an indented line for logging.
 */
using System;

namespace zenmetor.Telbeto {
public class GroupMetaData{
    /// <summary>
    /// Chains to the full constructor with string.Empty, so ownerPlayerNickName starts as empty
    /// text rather than null.
    /// </summary>
    public GroupMetaData(String groupId, String name, String type, String ownerPlayerId, 
        int groupSize, bool isOpen, DateTime lastUpdatedDate, DateTime attributeLastUpdatedDate) : 
            this(groupId, name, type, ownerPlayerId, groupSize, isOpen, lastUpdatedDate, attributeLastUpdatedDate, string.Empty){
    }
    
    public GroupMetaData(String groupId, String name, String type, String ownerPlayerId, 
        int groupSize, bool isOpen, DateTime lastUpdatedDate, DateTime attributeLastUpdatedDate, String ownerPlayerNickName){
        this.groupId = groupId;
        this.name = name;
        this.type = type;
        this.ownerPlayerId = ownerPlayerId;
        this.groupSize = groupSize;
        this.isOpen = isOpen;
        this.lastUpdatedDate = lastUpdatedDate;
        this.attributeLastUpdatedDate = attributeLastUpdatedDate;
        this.ownerPlayerNickName = ownerPlayerNickName;
    }
    
    /// <summary>
    /// Neither DateTime property is assigned here, so both keep default(DateTime), which is
    /// DateTime.MinValue.
    /// </summary>
    public GroupMetaData(){
        groupId = string.Empty;
        name = string.Empty;
        type = string.Empty;
        ownerPlayerId = string.Empty;
        groupSize = 0;
        isOpen = false;
        ownerPlayerNickName = string.Empty;
    }
	
	public String groupId { get; set;}
	
	public String name { get; set;}
	
	public String ownerPlayerId { get; set;}
	
	public String type { get; set;}
	
	public int groupSize { get; set;}
	
	public bool isOpen { get; set;}
	
	public DateTime lastUpdatedDate { get; set;}
	
	public String ownerPlayerNickName { get; set;}
	
	public DateTime attributeLastUpdatedDate { get; set;}
	
	/// <summary>
	/// A null string prints as empty text here, because string concatenation treats null as empty.
	/// </summary>
	public override String ToString (){
		String mString = "  name: " + name +
				"\n   groupId: " + groupId + 
				"\n   type: " + type + 
				"\n   ownerPlayerId: " + ownerPlayerId + 
				"\n   groupSize: " + groupSize + 
				"\n   isOpen: " + isOpen +
				"\n   lastUpdatedDate: " + lastUpdatedDate + 
				"\n   attributeLastUpdatedDate: " + attributeLastUpdatedDate + 
				"\n   ownerPlayerNickName: " + ownerPlayerNickName;
		return mString;
	}
}
}
