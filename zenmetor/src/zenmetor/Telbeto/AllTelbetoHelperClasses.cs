using System;

namespace zenmetor.Telbeto
{
	/**
	 * Represents an invitation sent by this player to another player to join a group.
	 */
	public class SentGroupInvite {
	///<summary>Constructor for the SentGroupInvite class.</summary>
	public SentGroupInvite(string invitationId, PlayerInfo recipientPlayerInfo, string groupName, string groupType, System.DateTime createDate) {
		this.invitationId = invitationId;
		this.recipientPlayerInfo = recipientPlayerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
	}
	///<summary>Constructor for the SentGroupInvite class.</summary>
	public SentGroupInvite(string invitationId, PlayerInfo recipientPlayerInfo, string groupName, string groupType, System.DateTime createDate, long expirationInMillis) {
		this.invitationId = invitationId;
		this.recipientPlayerInfo = recipientPlayerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
	}
	///<summary>Constructor for the SentGroupInvite class.</summary>
	public SentGroupInvite(string invitationId, PlayerInfo recipientPlayerInfo, string groupName, string groupType, System.DateTime createDate, long expirationInMillis, string extraInfo) {
		this.invitationId = invitationId;
		this.recipientPlayerInfo = recipientPlayerInfo;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
		this.extraInfo = extraInfo;
	}
	/// <summary>Default constructor</summary>
	public SentGroupInvite() {
	}
		/// <summary> Auto-property for Telbeto's invitationId. </summary>
		public string invitationId { get; set; }
		/// <summary> Auto-property for this invite's recipient info. </summary>
		public PlayerInfo recipientPlayerInfo { get; set; }
		/// <summary> Auto-property for Telbeto's groupName. </summary>
		public string groupName { get; set; }
		/// <summary> Auto-property for Telbeto's groupType. </summary>
		public string groupType { get; set; }
		/// <summary> Auto-property for when the invite was created. </summary>
		public System.DateTime createDate { get; set; }
		/// <summary> Auto-property for Telbeto's expirationInMillis. </summary>
		public System.Nullable<long> expirationInMillis { get; set; }
		/// <summary> Auto-property for Telbeto's extraInfo. </summary>
		public string extraInfo { get; set; }
    public override string ToString() {
return "    invitationId: " + invitationId + 
       "\n    recipientPlayerInfo: \n" + recipientPlayerInfo + 
       "\n    groupName: " + groupName + 
       "\n    groupType: " + groupType + 
       "\n    createDate: " + createDate + 
       "\n    expirationInMillis: " + expirationInMillis + 
       "\n    extraInfo: " + extraInfo;
}
	}

	/**
	 * Represents a request sent by this player to join a group.
	 */
	public class SentJoinGroupRequest {
	///<summary>Constructor for the SentJoinGroupRequest class.</summary>
	public SentJoinGroupRequest(string requestId, string groupName, string groupType, System.DateTime createDate) {
		this.requestId = requestId;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
	}
	///<summary>Constructor for the SentJoinGroupRequest class.</summary>
	public SentJoinGroupRequest(string requestId, string groupName, string groupType, System.DateTime createDate, long expirationInMillis) {
		this.requestId = requestId;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
	}
	///<summary>Constructor for the SentJoinGroupRequest class.</summary>
	public SentJoinGroupRequest(string requestId, string groupName, string groupType, System.DateTime createDate, long expirationInMillis, string extraInfo) {
		this.requestId = requestId;
		this.groupName = groupName;
		this.groupType = groupType;
		this.createDate = createDate;
		this.expirationInMillis = expirationInMillis;
		this.extraInfo = extraInfo;
	}
	/// <summary>Default constructor</summary>
	public SentJoinGroupRequest() {
	}
		/// <summary> Auto-property for Telbeto's requestId. </summary>
		public string requestId { get; set; }
		/// <summary> Auto-property for Telbeto's groupName. </summary>
		public string groupName { get; set; }
		/// <summary> Auto-property for Telbeto's groupType. </summary>
		public string groupType { get; set; }
		/// <summary> Auto-property for when the request was created. </summary>
		public System.DateTime createDate { get; set; }
		/// <summary> Auto-property for Telbeto's expirationInMillis. </summary>
		public System.Nullable<long> expirationInMillis { get; set; }
		/// <summary> Auto-property for Telbeto's extraInfo. </summary>
		public string extraInfo { get; set; }
    public override string ToString() {
return "    requestId: " + requestId + 
       "\n    groupName: " + groupName + 
       "\n    groupType: " + groupType + 
       "\n    createDate: " + createDate + 
       "\n    extraInfo: " + extraInfo + 
       "\n    expirationInMillis: " + expirationInMillis;
}
	}
}
