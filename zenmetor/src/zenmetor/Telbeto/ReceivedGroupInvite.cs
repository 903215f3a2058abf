/*
 * Describes an invitation a player has received to join a group. It holds the invitation id, the
 * sender, the group's name and type, the creation time and an optional expiry in milliseconds.
 */
using System;

namespace zenmetor.Telbeto {
public class ReceivedGroupInvite{
	
	public String invitationId { get; set;}
	
	public PlayerInfo senderPlayerInfo { get; set;}

	public String groupName { get; set;}
	
	public String groupType { get; set;}

	public DateTime createDate { get; set;}

	/// <summary>
	/// Nullable, so a missing expiry is distinct from zero. The five-argument constructor leaves it
	/// null, and ToString then prints nothing after the label.
	/// </summary>
	public long? expirationInMillis { get; set;}

    public ReceivedGroupInvite()
    {
    }

	public ReceivedGroupInvite(String invitationId, PlayerInfo senderPlayerInfo, String groupName, String groupType, DateTime createDate)
	{
		this.invitationId = invitationId;
		this.senderPlayerInfo = senderPlayerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
	}

	/// <summary>
	/// The long argument is stored in the nullable property, so an invite built here always has an
	/// expiry value, even when it is 0.
	/// </summary>
	public ReceivedGroupInvite(String invitationId, PlayerInfo senderPlayerInfo, String groupName, String groupType, DateTime createDate, long expirationInMillis)
	{
		this.invitationId = invitationId;
		this.senderPlayerInfo = senderPlayerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
	}
	
	public override String ToString (){
		String mString = "    invitationId: " + invitationId + 
				"\n    senderPlayerInfo: \n" + senderPlayerInfo + 
				"\n    groupName: " + groupName + 
				"\n    groupType: " + groupType + 
				"\n    createDate: " + createDate + 
				"\n    expirationInMillis: " + expirationInMillis;
		return mString;
	}
}
}
