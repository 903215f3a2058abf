/*
 * Asks to invite the player with the given id into the group named by name and type. The request
 * can carry an optional expiry in milliseconds, optional extra text and an optional passthrough
 * string. The five constructors cover passthrough without expiry, expiry alone, expiry with
 * extraInfo, and all three together. No constructor sets extraInfo without also setting an expiry.
 */
using System;

namespace zenmetor.Telbeto {
public class SendJoinGroupInviteRequest : AbstractTelbetoMessage{
    
    /// <summary>
    /// Overloads without an expiry store null in the nullable property, not 0.
    /// </summary>
    public SendJoinGroupInviteRequest(String groupName, String groupType, String playerId) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.expirationInMillis = null;
        this.passthrough = null;
    }
    
    public SendJoinGroupInviteRequest(String groupName, String groupType, String playerId, String passthrough) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.expirationInMillis = null;
        this.passthrough = passthrough;
    }
    
    /// <summary>
    /// The long argument converts implicitly to long?, so a 0 passed here is stored as a real
    /// value, distinct from null.
    /// </summary>
    public SendJoinGroupInviteRequest(String groupName, String groupType, String playerId, long expirationInMillis) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.expirationInMillis = expirationInMillis;
        this.passthrough = null;
    }

    /// <summary>
    /// Only the constructors that take extraInfo set it; the others leave it at its default of
    /// null.
    /// </summary>
    public SendJoinGroupInviteRequest(String groupName, String groupType, String playerId, long expirationInMillis, String extraInfo) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.expirationInMillis = expirationInMillis;
        this.extraInfo = extraInfo;
        this.passthrough = null;
    }
    
    public SendJoinGroupInviteRequest(String groupName, String groupType, String playerId, long expirationInMillis, String extraInfo, String passthrough) : base(){
        this.groupName = groupName;
        this.groupType = groupType;
        this.playerId = playerId;
        this.expirationInMillis = expirationInMillis;
        this.extraInfo = extraInfo;
        this.passthrough = passthrough;
    }

	public String groupName { get; set;}
	
	public String groupType { get; set;}
	
	public String playerId { get; set;}
	
	public long? expirationInMillis { get; set;}

	public String extraInfo { get; set;}
	
	public override String ToString (){
		String mString = "SendJoinGroupInviteRequest: " + 
				"\n  groupName: " + groupName + 
				"\n  groupType: " + groupType + 
				"\n  playerId: " + playerId + 
				"\n  expirationInMillis: " + expirationInMillis + 
				"\n  extraInfo: " + extraInfo + 
				"\n  passthrough: " + passthrough;
		return mString;
	}
}
}
