/*
 * Describes a request to join a group as the receiving side sees it. It holds the request id, the
 * requesting player, the group's name and type, the creation time, an optional expiry in
 * milliseconds and optional extra text. Each of the three constructors adds one more field to the
 * previous one, and any field a constructor omits stays null.
 */
using System;

namespace zenmetor.Telbeto {
public class ReceivedJoinGroupRequest{
	
	public String requestId { get; set;}
	
	public PlayerInfo playerInfo { get; set;}

	public String groupName { get; set;}
	
	public String groupType { get; set;}

	public DateTime createDate { get; set;}

	/// <summary>
	/// Null means no expiry was given, and a null value prints as empty text in ToString.
	/// </summary>
	public long? expirationInMillis { get; set;}

	public String extraInfo { get; set;}

    public ReceivedJoinGroupRequest()
    {
    }

	public ReceivedJoinGroupRequest(String requestId, PlayerInfo playerInfo, String groupName, String groupType, DateTime createDate)
	{
		this.requestId = requestId;
		this.playerInfo = playerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
	}

	public ReceivedJoinGroupRequest(String requestId, PlayerInfo playerInfo, String groupName, String groupType, DateTime createDate, long expirationInMillis)
	{
		this.requestId = requestId;
		this.playerInfo = playerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
	}

	/// <summary>
	/// This is the only constructor that sets extraInfo.
	/// </summary>
	public ReceivedJoinGroupRequest(String requestId, PlayerInfo playerInfo, String groupName, String groupType, DateTime createDate, long expirationInMillis, String extraInfo)
	{
		this.requestId = requestId;
		this.playerInfo = playerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
		this.extraInfo = extraInfo;
	}
	
	/// <summary>
	/// ToString prints extraInfo before expirationInMillis, which differs from the order the
	/// properties are declared. The nested playerInfo starts on a new line.
	/// </summary>
	public override String ToString (){
		String mString = "    requestId: " + requestId + 
				"\n    playerInfo: \n" + playerInfo + 
				"\n    groupName: " + groupName + 
				"\n    groupType: " + groupType + 
				"\n    createDate: " + createDate + 
				"\n    extraInfo: " + extraInfo +
				"\n    expirationInMillis: " + expirationInMillis;
		return mString;
	}
}
}
