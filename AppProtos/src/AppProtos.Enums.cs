/*
 * Defines the protocol-buffer enumerations used by the AppProtos messages: guild result codes,
 * notification kinds, online status, guild operations, client platforms, priority levels, search
 * and sort choices, and source kinds. Each type carries a ProtoContract attribute, and each member
 * carries a ProtoEnum attribute whose Name and Value repeat the C# name and number. protobuf-net
 * writes the Value to the wire and maps it back to the member on read. None of the types holds
 * state or logic, so their numbers are the whole contract with anything reading the same schema:
 * an existing member must keep its number, and a new member needs an unused one.
 */
using System;
using ProtoBuf;
namespace AppProtos {
	/// <summary>
	/// Numbering starts at 1, so default(GuildCode), which is 0, names no member and is never equal
	/// to SUCCESS. Values 2 through 24 each name one other outcome of a guild request, and the
	/// numbers carry no ordering, so test them by equality only.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"GuildCode")]
  public enum GuildCode
  {
		
		[ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
		SUCCESS = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"UNKNOW_REQ", Value=2)]
		UNKNOW_REQ = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"ILLEGAL", Value=3)]
		ILLEGAL = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"ALREADY_EXIST", Value=4)]
		ALREADY_EXIST = 4,
		
		[ProtoBuf.ProtoEnum(Name=@"ALREADY_IN_GUILD", Value=5)]
		ALREADY_IN_GUILD = 5,
		
		[ProtoBuf.ProtoEnum(Name=@"CAN_NOT_FIND_CUR_USER", Value=6)]
		CAN_NOT_FIND_CUR_USER = 6,
		
		[ProtoBuf.ProtoEnum(Name=@"GUILD_NOT_EXIST", Value=7)]
		GUILD_NOT_EXIST = 7,
		
		[ProtoBuf.ProtoEnum(Name=@"WAIT_FOR_APPROVED", Value=8)]
		WAIT_FOR_APPROVED = 8,
		
		[ProtoBuf.ProtoEnum(Name=@"NOT_IN_GUILD", Value=9)]
		NOT_IN_GUILD = 9,
		
		[ProtoBuf.ProtoEnum(Name=@"INVALID_GUILD_NAME", Value=10)]
		INVALID_GUILD_NAME = 10,
		
		[ProtoBuf.ProtoEnum(Name=@"CAN_NOT_FIND_TARGET_USER", Value=11)]
		CAN_NOT_FIND_TARGET_USER = 11,
		
		[ProtoBuf.ProtoEnum(Name=@"TARGET_USER_NOT_IN_GUILD", Value=12)]
		TARGET_USER_NOT_IN_GUILD = 12,
		
		[ProtoBuf.ProtoEnum(Name=@"NOT_IN_APPLICATION", Value=13)]
		NOT_IN_APPLICATION = 13,
		
		[ProtoBuf.ProtoEnum(Name=@"INVALID_APPLICATION", Value=14)]
		INVALID_APPLICATION = 14,
		
		[ProtoBuf.ProtoEnum(Name=@"ONLY_MEMBER_CAN_BE_KICKED_OUT", Value=15)]
		ONLY_MEMBER_CAN_BE_KICKED_OUT = 15,
		
		[ProtoBuf.ProtoEnum(Name=@"FOUNDER_CAN_NOT_BE_PROMOTED", Value=16)]
		FOUNDER_CAN_NOT_BE_PROMOTED = 16,
		
		[ProtoBuf.ProtoEnum(Name=@"FOUNDER_CAN_NOT_BE_DEMOTED", Value=17)]
		FOUNDER_CAN_NOT_BE_DEMOTED = 17,
		
		[ProtoBuf.ProtoEnum(Name=@"MEMBER_CAN_NOT_BE_DEMOTED", Value=18)]
		MEMBER_CAN_NOT_BE_DEMOTED = 18,
		
		[ProtoBuf.ProtoEnum(Name=@"NEED_UPDATE", Value=19)]
		NEED_UPDATE = 19,
		
		[ProtoBuf.ProtoEnum(Name=@"NO_UPDATE", Value=20)]
		NO_UPDATE = 20,
		
		[ProtoBuf.ProtoEnum(Name=@"IS_BANNED", Value=21)]
		IS_BANNED = 21,
		
		[ProtoBuf.ProtoEnum(Name=@"TARGET_USER_ALREADY_IN_GUILD", Value=22)]
		TARGET_USER_ALREADY_IN_GUILD = 22,
		
		[ProtoBuf.ProtoEnum(Name=@"GUILD_IS_FULL", Value=23)]
		GUILD_IS_FULL = 23,
		
		/// <summary>
		/// SERVER_IS_BUSY holds the highest value, so appending a new code as 25 keeps every
		/// earlier number unchanged.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name=@"SERVER_IS_BUSY", Value=24)]
		SERVER_IS_BUSY = 24
  }
	
	/// <summary>
	/// NONE is 1, not 0, so a zero-initialized NotificationEnum is not equal to NONE.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"NotificationEnum")]
  public enum NotificationEnum
  {
		
		[ProtoBuf.ProtoEnum(Name=@"NONE", Value=1)]
		NONE = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"APPLICATION", Value=2)]
		APPLICATION = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"ADD", Value=3)]
		ADD = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"REMOVE", Value=4)]
		REMOVE = 4,
		
		[ProtoBuf.ProtoEnum(Name=@"PROMOTE_TO_FOUNDER", Value=5)]
		PROMOTE_TO_FOUNDER = 5,
		
		[ProtoBuf.ProtoEnum(Name=@"PROMOTE_TO_OFFICER", Value=6)]
		PROMOTE_TO_OFFICER = 6,
		
		[ProtoBuf.ProtoEnum(Name=@"DEMOTE_TO_OFFICER", Value=7)]
		DEMOTE_TO_OFFICER = 7,
		
		[ProtoBuf.ProtoEnum(Name=@"DEMOTE_TO_MEMBER", Value=8)]
		DEMOTE_TO_MEMBER = 8
  }
	
	/// <summary>
	/// ONLINE is 0, so default(OnlineStatus) and any zero-initialized field of this type read as
	/// ONLINE rather than OFFLINE.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OnlineStatus")]
  public enum OnlineStatus
  {
		
		[ProtoBuf.ProtoEnum(Name=@"ONLINE", Value=0)]
		ONLINE = 0,
		
		[ProtoBuf.ProtoEnum(Name=@"OFFLINE", Value=1)]
		OFFLINE = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"BUSY", Value=2)]
		BUSY = 2
  }
	
	/// <summary>
	/// Values 1 through 9 put visibility changes, membership actions and the update check into one
	/// number space, so a single field of this type can carry any of them.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OperateType")]
  public enum OperateType
  {
		
		[ProtoBuf.ProtoEnum(Name=@"SET_TO_PUBLIC", Value=1)]
		SET_TO_PUBLIC = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"SET_TO_PRIVATE", Value=2)]
		SET_TO_PRIVATE = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"LEAVE_GUILD", Value=3)]
		LEAVE_GUILD = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"APPROVE_APPLICATION", Value=4)]
		APPROVE_APPLICATION = 4,
		
		[ProtoBuf.ProtoEnum(Name=@"IGNORE_APPLICATION", Value=5)]
		IGNORE_APPLICATION = 5,
		
		[ProtoBuf.ProtoEnum(Name=@"KICK_OUT", Value=6)]
		KICK_OUT = 6,
		
		[ProtoBuf.ProtoEnum(Name=@"PROMOTE", Value=7)]
		PROMOTE = 7,
		
		[ProtoBuf.ProtoEnum(Name=@"DEMOTE", Value=8)]
		DEMOTE = 8,
		
		[ProtoBuf.ProtoEnum(Name=@"CHECK_UPDATE", Value=9)]
		CHECK_UPDATE = 9
  }
	
	/// <summary>
	/// Numbering starts at 1, so 0 names no platform.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OsEnum")]
  public enum OsEnum
  {
		
		[ProtoBuf.ProtoEnum(Name=@"iOS", Value=1)]
		iOS = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"Android", Value=2)]
		Android = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"Facebook", Value=3)]
		Facebook = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"PC", Value=4)]
		PC = 4,
		
		[ProtoBuf.ProtoEnum(Name=@"Mac", Value=5)]
		Mac = 5
  }
	
	/// <summary>
	/// The numbers do not follow urgency: LOW is 4, above URGENT at 3, so a numeric comparison such
	/// as LOW &gt; URGENT is true. Compare named members, not their order.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Priority")]
  public enum Priority
  {
		
		[ProtoBuf.ProtoEnum(Name=@"MEDIUM", Value=1)]
		MEDIUM = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"HIGH", Value=2)]
		HIGH = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"URGENT", Value=3)]
		URGENT = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"LOW", Value=4)]
		LOW = 4
  }
	
	/// <summary>
	/// FriendsOnly is 0, so an unset SearchType reads as FriendsOnly.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SearchType")]
  public enum SearchType
  {
		
		[ProtoBuf.ProtoEnum(Name=@"FriendsOnly", Value=0)]
		FriendsOnly = 0,
		
		[ProtoBuf.ProtoEnum(Name=@"SubscriptionsOnly", Value=1)]
		SubscriptionsOnly = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"HotBeats", Value=2)]
		HotBeats = 2
  }
	
	/// <summary>
	/// NumOfLikes is 0, so an unset SortType reads as NumOfLikes.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SortType")]
  public enum SortType
  {
		
		[ProtoBuf.ProtoEnum(Name=@"NumOfLikes", Value=0)]
		NumOfLikes = 0,
		
		[ProtoBuf.ProtoEnum(Name=@"DateAdded", Value=1)]
		DateAdded = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"Trending", Value=2)]
		Trending = 2
  }
	
	/// <summary>
	/// Member names here mix styles (Guild, SOURCE_TYPE_FACEBOOK, kNpc), and each ProtoEnum Name
	/// repeats its C# name exactly. Binary encoding uses only the Value, so renaming a member
	/// alters nothing on the wire, but changing a Value does.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SourceType")]
  public enum SourceType
  {
		
		[ProtoBuf.ProtoEnum(Name=@"ORIGINAL", Value=1)]
		ORIGINAL = 1,
		
		[ProtoBuf.ProtoEnum(Name=@"FOLLOWUP", Value=2)]
		FOLLOWUP = 2,
		
		[ProtoBuf.ProtoEnum(Name=@"DEFAULT", Value=3)]
		DEFAULT = 3,
		
		[ProtoBuf.ProtoEnum(Name=@"Guild", Value=4)]
		Guild = 4,
		
		[ProtoBuf.ProtoEnum(Name=@"SOURCE_TYPE_FACEBOOK", Value=5)]
		SOURCE_TYPE_FACEBOOK = 5,
		
		[ProtoBuf.ProtoEnum(Name=@"SRC_PROFILE_PAGE", Value=6)]
		SRC_PROFILE_PAGE = 6,
		
		[ProtoBuf.ProtoEnum(Name=@"FRIEND_THEIR_CODE", Value=7)]
		FRIEND_THEIR_CODE = 7,
		
		[ProtoBuf.ProtoEnum(Name=@"FRIEND_REQUEST_FINISHED", Value=8)]
		FRIEND_REQUEST_FINISHED = 8,
		
		[ProtoBuf.ProtoEnum(Name=@"DELETE_REQUEST", Value=9)]
		DELETE_REQUEST = 9,
		
		[ProtoBuf.ProtoEnum(Name=@"SOURCE_USER", Value=10)]
		SOURCE_USER = 10,
		
		[ProtoBuf.ProtoEnum(Name=@"kNpc", Value=11)]
		kNpc = 11,
		
		[ProtoBuf.ProtoEnum(Name=@"kHappyfriend", Value=12)]
		kHappyfriend = 12
  }
}
