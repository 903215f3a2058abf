/*
 * Routes a numeric type key to the typed reader for one AppProtos message or enum, so that a
 * protobuf-net TypeModel can deserialize every type in this model through a single entry point.
 * Deserialize receives the key, the object being filled (if any) and the ProtoReader. It casts
 * that object to the key's type, passes both to a per-type Read method and returns that method's
 * result as object. Message keys cast directly. Enum keys go through the OrDefault helpers below,
 * which replace a null value with the enum's default before calling the enum reader. A key with no
 * case gets null back.
 */
using System;

using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel {
	/// <summary>
	/// Override of TypeModel's per-type deserialize hook: key picks the type, value is the existing
	/// instance or null, and source is positioned on that type's data. Casting null to a message
	/// class simply passes null on. A value of a different class makes the cast throw
	/// InvalidCastException before any bytes are read. Each case returns what its reader returns
	/// rather than value, so the caller takes that result as the deserialized object.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
		// Keys run from 0 to 154 with no gaps, one per type. Each number must mean the same type
		// here as wherever this model assigns keys to types. If one side is renumbered alone,
		// bytes go to another type's reader, or an unexpected cast throws. An enum nested in a
		// message takes the key right after that message: AckEntry is 0, and its enums AckType and
		// NotificationType are 1 and 2.
		switch (key) {
			// Message case, e.g. key 0 with value null: the cast yields null and
			// ReadAckEntry(null, source) decides what to return.
			case 0: return ReadAckEntry((AppProtos.AckEntry)value, source);
			// Enum case: value arrives boxed, and unboxing a null object straight to an enum would
			// throw NullReferenceException, so the helper checks for null first.
			case 1: return ReadAckTypeOrDefault(value, source);
			case 2: return ReadNotificationTypeOrDefault(value, source);
			case 3: return ReadAckRequest((AppProtos.AckRequest)value, source);
			case 4: return ReadAckResponse((AppProtos.AckResponse)value, source);
			case 5: return ReadAlbum((AppProtos.Album)value, source);
			case 6: return ReadAnalyticsDataV2((AppProtos.AnalyticsDataV2)value, source);
			case 7: return ReadAppstoreIapValidationRequest((AppProtos.AppstoreIapValidationRequest)value, source);
			case 8: return ReadAwardPlayerRequest((AppProtos.AwardPlayerRequest)value, source);
			case 9: return ReadAwardPlayerResponse((AppProtos.AwardPlayerResponse)value, source);
			case 10: return ReadAwardSubscriberRequest((AppProtos.AwardSubscriberRequest)value, source);
			case 11: return ReadAwardSubscriberResponse((AppProtos.AwardSubscriberResponse)value, source);
			case 12: return ReadCheckUserSubscrRequest((AppProtos.CheckUserSubscrRequest)value, source);
			case 13: return ReadCheckUserSubscrResponse((AppProtos.CheckUserSubscrResponse)value, source);
			case 14: return ReadCheckVotesRequest((AppProtos.CheckVotesRequest)value, source);
			case 15: return ReadCheckVotesResponse((AppProtos.CheckVotesResponse)value, source);
			case 16: return ReadCreateGuildRequest((AppProtos.CreateGuildRequest)value, source);
			case 17: return ReadCreateGuildResponse((AppProtos.CreateGuildResponse)value, source);
			case 18: return ReadCreateUserFeedRequest((AppProtos.CreateUserFeedRequest)value, source);
			case 19: return ReadCreateUserFeedResponse((AppProtos.CreateUserFeedResponse)value, source);
			case 20: return ReadCribItem((AppProtos.CribItem)value, source);
			case 21: return ReadCribRequest((AppProtos.CribRequest)value, source);
			case 22: return ReadCribResponse((AppProtos.CribResponse)value, source);
			// Messages are ordered by name, so FindAlbums takes 33 and 34 right after the
			// ErrorCode enum at 32.
			case 23: return ReadCurrency((AppProtos.Currency)value, source);
			case 24: return ReadCurrencyTypeOrDefault(value, source);
			case 25: return ReadDataMap((AppProtos.DataMap)value, source);
			case 26: return ReadDeviceTypeOrDefault(value, source);
			case 27: return ReadDisplayUserRequest((AppProtos.DisplayUserRequest)value, source);
			case 28: return ReadDisplayUserResponse((AppProtos.DisplayUserResponse)value, source);
			case 29: return ReadEnvironmentOrDefault(value, source);
			case 30: return ReadError((AppProtos.Error)value, source);
			case 31: return ReadErrorMessageOrDefault(value, source);
			case 32: return ReadErrorCodeOrDefault(value, source);
			case 33: return ReadFindAlbumsRequest((AppProtos.FindAlbumsRequest)value, source);
			case 34: return ReadFindAlbumsResponse((AppProtos.FindAlbumsResponse)value, source);
			case 35: return ReadFindClothingInfoRequest((AppProtos.FindClothingInfoRequest)value, source);
			case 36: return ReadFindClothingInfoResponse((AppProtos.FindClothingInfoResponse)value, source);
			case 37: return ReadFindCurrentClothingRequest((AppProtos.FindCurrentClothingRequest)value, source);
			case 38: return ReadFindCurrentClothingResponse((AppProtos.FindCurrentClothingResponse)value, source);
			case 39: return ReadFindZenmetorIdsRequest((AppProtos.FindZenmetorIdsRequest)value, source);
			case 40: return ReadFindZenmetorIdsResponse((AppProtos.FindZenmetorIdsResponse)value, source);
			case 41: return ReadFindUserActiveAlbumsRequest((AppProtos.FindUserActiveAlbumsRequest)value, source);
			case 42: return ReadFindUserActiveAlbumsResponse((AppProtos.FindUserActiveAlbumsResponse)value, source);
			case 43: return ReadFindUserAlbumsRequest((AppProtos.FindUserAlbumsRequest)value, source);
			case 44: return ReadFindUserAlbumsResponse((AppProtos.FindUserAlbumsResponse)value, source);
			case 45: return ReadFindUserBaseInfoRequest((AppProtos.FindUserBaseInfoRequest)value, source);
			case 46: return ReadFindUserBaseInfoResponse((AppProtos.FindUserBaseInfoResponse)value, source);
			case 47: return ReadFindUserFeedsRequest((AppProtos.FindUserFeedsRequest)value, source);
			case 48: return ReadFindUserFeedsResponse((AppProtos.FindUserFeedsResponse)value, source);
			case 49: return ReadFriendsOnlineStatus((AppProtos.FriendsOnlineStatus)value, source);
			case 50: return ReadGetRoomCribItemRequest((AppProtos.GetRoomCribItemRequest)value, source);
			case 51: return ReadGetRoomCribItemResponse((AppProtos.GetRoomCribItemResponse)value, source);
			case 52: return ReadZenmetorIdClothing((AppProtos.ZenmetorIdClothing)value, source);
			case 53: return ReadGoogleplayIapValidationRequest((AppProtos.GoogleplayIapValidationRequest)value, source);
			case 54: return ReadGuild((AppProtos.Guild)value, source);
			case 55: return ReadGuildCodeOrDefault(value, source);
			case 56: return ReadGuildUtilityRequest((AppProtos.GuildUtilityRequest)value, source);
			case 57: return ReadGuildUtilityResponse((AppProtos.GuildUtilityResponse)value, source);
			case 58: return ReadGvsValidationRequest((AppProtos.GvsValidationRequest)value, source);
			case 59: return ReadGvsValidationResponse((AppProtos.GvsValidationResponse)value, source);
			case 60: return ReadIapAttribute((AppProtos.IapAttribute)value, source);
			case 61: return ReadIdentifierV2((AppProtos.IdentifierV2)value, source);
			case 62: return ReadInitRequest((AppProtos.InitRequest)value, source);
			case 63: return ReadInitResponse((AppProtos.InitResponse)value, source);
			case 64: return ReadInventory((AppProtos.Inventory)value, source);
			case 65: return ReadItemPurchasesRequest((AppProtos.ItemPurchasesRequest)value, source);
			case 66: return ReadItemPurchasesResponse((AppProtos.ItemPurchasesResponse)value, source);
			case 67: return ReadItemQuantity((AppProtos.ItemQuantity)value, source);
			case 68: return ReadJoinGuildRequest((AppProtos.JoinGuildRequest)value, source);
			case 69: return ReadJoinGuildResponse((AppProtos.JoinGuildResponse)value, source);
			case 70: return ReadLeaderboardEntry((AppProtos.LeaderboardEntry)value, source);
			case 71: return ReadLeaderboardRequest((AppProtos.LeaderboardRequest)value, source);
			case 72: return ReadLeaderboardResponse((AppProtos.LeaderboardResponse)value, source);
			case 73: return ReadLoginRequest((AppProtos.LoginRequest)value, source);
			case 74: return ReadLoginResponse((AppProtos.LoginResponse)value, source);
			// Status is the enum nested in LoginResponse, so it sits at 75 directly after
			// LoginResponse at 74 rather than in name order.
			case 75: return ReadStatusOrDefault(value, source);
			case 76: return ReadLongPollingRequest((AppProtos.LongPollingRequest)value, source);
			case 77: return ReadLongPollingResponse((AppProtos.LongPollingResponse)value, source);
			case 78: return ReadMapEntry((AppProtos.MapEntry)value, source);
			// NotificationServerGiftType is nested in NotificationServerGift (88), hence key 89
			// just after it.
			case 79: return ReadMember((AppProtos.Member)value, source);
			case 80: return ReadMergeRequest((AppProtos.MergeRequest)value, source);
			case 81: return ReadMergeResponse((AppProtos.MergeResponse)value, source);
			case 82: return ReadNotification((AppProtos.Notification)value, source);
			case 83: return ReadNotificationEnumOrDefault(value, source);
			case 84: return ReadNotificationRequest((AppProtos.NotificationRequest)value, source);
			case 85: return ReadNotificationResponse((AppProtos.NotificationResponse)value, source);
			case 86: return ReadNotificationServerEvent((AppProtos.NotificationServerEvent)value, source);
			case 87: return ReadNotificationServerGeneral((AppProtos.NotificationServerGeneral)value, source);
			case 88: return ReadNotificationServerGift((AppProtos.NotificationServerGift)value, source);
			case 89: return ReadNotificationServerGiftTypeOrDefault(value, source);
			case 90: return ReadNotificationServerSpecific((AppProtos.NotificationServerSpecific)value, source);
			case 91: return ReadNotificationServerSpecificGems((AppProtos.NotificationServerSpecificGems)value, source);
			case 92: return ReadNotificationServerSpecificGift((AppProtos.NotificationServerSpecificGift)value, source);
			case 93: return ReadNotificationUserAlbumBroadcast((AppProtos.NotificationUserAlbumBroadcast)value, source);
			case 94: return ReadNotificationUserFriendInvite((AppProtos.NotificationUserFriendInvite)value, source);
			case 95: return ReadNotificationUserGiftGive((AppProtos.NotificationUserGiftGive)value, source);
			case 96: return ReadNotificationUserGuildApply((AppProtos.NotificationUserGuildApply)value, source);
			case 97: return ReadNotificationUserGuildInvite((AppProtos.NotificationUserGuildInvite)value, source);
			case 98: return ReadNotificationUserGuildJoined((AppProtos.NotificationUserGuildJoined)value, source);
			case 99: return ReadNotificationUserGuildLeft((AppProtos.NotificationUserGuildLeft)value, source);
			case 100: return ReadNotificationUserGuildUpdate((AppProtos.NotificationUserGuildUpdate)value, source);
			case 101: return ReadNotificationUserPartyInvite((AppProtos.NotificationUserPartyInvite)value, source);
			case 102: return ReadNotificationUserPrivateMsg((AppProtos.NotificationUserPrivateMsg)value, source);
			case 103: return ReadOnlineStatusOrDefault(value, source);
			case 104: return ReadOnlineStatusRequest((AppProtos.OnlineStatusRequest)value, source);
			case 105: return ReadOnlineStatusResponse((AppProtos.OnlineStatusResponse)value, source);
			case 106: return ReadOperateTypeOrDefault(value, source);
			case 107: return ReadOsEnumOrDefault(value, source);
			case 108: return ReadPayloadSecurity((AppProtos.PayloadSecurity)value, source);
			case 109: return ReadPriorityOrDefault(value, source);
			case 110: return ReadPublishAlbumsRequest((AppProtos.PublishAlbumsRequest)value, source);
			case 111: return ReadPublishAlbumsResponse((AppProtos.PublishAlbumsResponse)value, source);
			case 112: return ReadRankLeaderboard((AppProtos.RankLeaderboard)value, source);
			case 113: return ReadRankLeaderboardList((AppProtos.RankLeaderboardList)value, source);
			case 114: return ReadRankLeaderboardRequest((AppProtos.RankLeaderboardRequest)value, source);
			case 115: return ReadRankLeaderboardResponse((AppProtos.RankLeaderboardResponse)value, source);
			case 116: return ReadRecentAlbums((AppProtos.RecentAlbums)value, source);
			case 117: return ReadRecentAlbumsRequest((AppProtos.RecentAlbumsRequest)value, source);
			case 118: return ReadRecentAlbumsResponse((AppProtos.RecentAlbumsResponse)value, source);
			case 119: return ReadRegPushRequest((AppProtos.RegPushRequest)value, source);
			case 120: return ReadRegPushResponse((AppProtos.RegPushResponse)value, source);
			case 121: return ReadReportRequest((AppProtos.ReportRequest)value, source);
			case 122: return ReadReportResponse((AppProtos.ReportResponse)value, source);
			case 123: return ReadResetDBsRequest((AppProtos.ResetDBsRequest)value, source);
			case 124: return ReadResetDBsResponse((AppProtos.ResetDBsResponse)value, source);
			case 125: return ReadResetPlayerRequest((AppProtos.ResetPlayerRequest)value, source);
			case 126: return ReadResetPlayerResponse((AppProtos.ResetPlayerResponse)value, source);
			case 127: return ReadRoom((AppProtos.Room)value, source);
			case 128: return ReadRoomCribItem((AppProtos.RoomCribItem)value, source);
			case 129: return ReadSaveCribItemRequest((AppProtos.SaveCribItemRequest)value, source);
			case 130: return ReadSaveCribItemResponse((AppProtos.SaveCribItemResponse)value, source);
			case 131: return ReadSearchAlbumsRequest((AppProtos.SearchAlbumsRequest)value, source);
			case 132: return ReadSearchAlbumsResponse((AppProtos.SearchAlbumsResponse)value, source);
			case 133: return ReadSearchGuildRequest((AppProtos.SearchGuildRequest)value, source);
			case 134: return ReadSearchGuildResponse((AppProtos.SearchGuildResponse)value, source);
			case 135: return ReadSearchInventoryRequest((AppProtos.SearchInventoryRequest)value, source);
			case 136: return ReadSearchInventoryResponse((AppProtos.SearchInventoryResponse)value, source);
			case 137: return ReadSearchTypeOrDefault(value, source);
			case 138: return ReadSocialId((AppProtos.SocialId)value, source);
			// SocialIdTypeEnum is nested in SocialId (138) and gets 139, ahead of
			// SocialIdZenmetorId at 140.
			case 139: return ReadSocialIdTypeEnumOrDefault(value, source);
			case 140: return ReadSocialIdZenmetorId((AppProtos.SocialIdZenmetorId)value, source);
			case 141: return ReadSortTypeOrDefault(value, source);
			case 142: return ReadSourceTypeOrDefault(value, source);
			case 143: return ReadStrangerMatchRequest((AppProtos.StrangerMatchRequest)value, source);
			case 144: return ReadStrangerMatchResponse((AppProtos.StrangerMatchResponse)value, source);
			case 145: return ReadSyncRequest((AppProtos.SyncRequest)value, source);
			case 146: return ReadSyncResponse((AppProtos.SyncResponse)value, source);
			case 147: return ReadUpsertAlbumsRequest((AppProtos.UpsertAlbumsRequest)value, source);
			case 148: return ReadUpsertAlbumsResponse((AppProtos.UpsertAlbumsResponse)value, source);
			case 149: return ReadUser((AppProtos.User)value, source);
			case 150: return ReadUserBaseInfo((AppProtos.UserBaseInfo)value, source);
			case 151: return ReadUserFeed((AppProtos.UserFeed)value, source);
			case 152: return ReadFeedTypeOrDefault(value, source);
			case 153: return ReadVoteAlbumsRequest((AppProtos.VoteAlbumsRequest)value, source);
			case 154: return ReadVoteAlbumsResponse((AppProtos.VoteAlbumsResponse)value, source);
		}
		// Reached for any key outside 0 to 154, including negative ones. The method returns null
		// instead of throwing, so the caller decides what an unknown key means.
		return null;
	}

	/// <summary>
	/// All the OrDefault helpers share one pattern. A null value becomes default(T), which is the
	/// enum value with numeric 0 whether or not a member with that value is declared. A non-null
	/// value is unboxed as it is. Unboxing works only when the boxed value has the enum's
	/// underlying type; anything else, such as a boxed long for an int-based enum, throws
	/// InvalidCastException. Key 1 from Deserialize lands here.
	/// </summary>
	internal static object ReadAckTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		// Example: value null gives ReadAckType((AckType)0, source), and a boxed AckType passes
		// straight through. The reader's result comes back as object, the type Deserialize
		// returns.
		return ReadAckType(value != null ? (AppProtos.AckEntry.AckType)value : default(AppProtos.AckEntry.AckType), source);
	}

	/// <summary>
	/// Key 2. This enum is nested in AckEntry and is separate from the top-level NotificationEnum,
	/// which has its own helper for key 83.
	/// </summary>
	internal static object ReadNotificationTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadNotificationType(value != null ? (AppProtos.AckEntry.NotificationType)value : default(AppProtos.AckEntry.NotificationType), source);
	}

	/// <summary>
	/// Key 24. The enum is nested in Currency, so it is named through Currency rather than on its
	/// own.
	/// </summary>
	internal static object ReadCurrencyTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadCurrencyType(value != null ? (AppProtos.Currency.CurrencyType)value : default(AppProtos.Currency.CurrencyType), source);
	}

	/// <summary>
	/// Key 26. DeviceType is a top-level enum in AppProtos, not nested in a message.
	/// </summary>
	internal static object ReadDeviceTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadDeviceType(value != null ? (AppProtos.DeviceType)value : default(AppProtos.DeviceType), source);
	}

	/// <summary>
	/// Key 29. The name is written out as AppProtos.Environment because using System also brings in
	/// System.Environment, and the bare name would be ambiguous.
	/// </summary>
	internal static object ReadEnvironmentOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadEnvironment(value != null ? (AppProtos.Environment)value : default(AppProtos.Environment), source);
	}

	/// <summary>
	/// Key 31. ErrorMessage is nested in Error (key 30), while ErrorCode in the next helper is a
	/// separate top-level enum.
	/// </summary>
	internal static object ReadErrorMessageOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadErrorMessage(value != null ? (AppProtos.Error.ErrorMessage)value : default(AppProtos.Error.ErrorMessage), source);
	}

	/// <summary>
	/// Key 32. A null value reads as ErrorCode 0, the same default pattern as the other helpers.
	/// </summary>
	internal static object ReadErrorCodeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadErrorCode(value != null ? (AppProtos.ErrorCode)value : default(AppProtos.ErrorCode), source);
	}

	/// <summary>
	/// Key 55, which directly follows Guild at 54 even though GuildCode is a top-level enum, not
	/// nested in Guild.
	/// </summary>
	internal static object ReadGuildCodeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadGuildCode(value != null ? (AppProtos.GuildCode)value : default(AppProtos.GuildCode), source);
	}

	/// <summary>
	/// Key 75. Status is nested in LoginResponse, so this helper only serves that message's enum.
	/// </summary>
	internal static object ReadStatusOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadStatus(value != null ? (AppProtos.LoginResponse.Status)value : default(AppProtos.LoginResponse.Status), source);
	}

	/// <summary>
	/// Key 83. NotificationEnum is top-level, unlike the NotificationType enum nested in AckEntry.
	/// </summary>
	internal static object ReadNotificationEnumOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadNotificationEnum(value != null ? (AppProtos.NotificationEnum)value : default(AppProtos.NotificationEnum), source);
	}

	/// <summary>
	/// Key 89. The nested gift type enum of NotificationServerGift is read through its full nested
	/// name.
	/// </summary>
	internal static object ReadNotificationServerGiftTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadNotificationServerGiftType(value != null ? (AppProtos.NotificationServerGift.NotificationServerGiftType)value : default(AppProtos.NotificationServerGift.NotificationServerGiftType), source);
	}

	/// <summary>
	/// Key 103. OnlineStatus is a top-level enum, separate from the FriendsOnlineStatus message at
	/// key 49.
	/// </summary>
	internal static object ReadOnlineStatusOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadOnlineStatus(value != null ? (AppProtos.OnlineStatus)value : default(AppProtos.OnlineStatus), source);
	}

	/// <summary>
	/// Key 106. OperateType is a top-level enum, and a null value falls back to OperateType 0.
	/// </summary>
	internal static object ReadOperateTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadOperateType(value != null ? (AppProtos.OperateType)value : default(AppProtos.OperateType), source);
	}

	/// <summary>
	/// Key 107. OsEnum is top-level and follows the same unbox-or-default rule.
	/// </summary>
	internal static object ReadOsEnumOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadOsEnum(value != null ? (AppProtos.OsEnum)value : default(AppProtos.OsEnum), source);
	}

	/// <summary>
	/// Key 109. Priority is top-level, and a null value reads as Priority 0.
	/// </summary>
	internal static object ReadPriorityOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadPriority(value != null ? (AppProtos.Priority)value : default(AppProtos.Priority), source);
	}

	/// <summary>
	/// Key 137. SearchType is top-level, placed after SearchInventoryResponse in the key order.
	/// </summary>
	internal static object ReadSearchTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadSearchType(value != null ? (AppProtos.SearchType)value : default(AppProtos.SearchType), source);
	}

	/// <summary>
	/// Key 139. SocialIdTypeEnum is nested in SocialId and is reached only through this helper.
	/// </summary>
	internal static object ReadSocialIdTypeEnumOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadSocialIdTypeEnum(value != null ? (AppProtos.SocialId.SocialIdTypeEnum)value : default(AppProtos.SocialId.SocialIdTypeEnum), source);
	}

	/// <summary>
	/// Key 141. SortType is top-level, and a null value becomes SortType 0.
	/// </summary>
	internal static object ReadSortTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadSortType(value != null ? (AppProtos.SortType)value : default(AppProtos.SortType), source);
	}

	/// <summary>
	/// Key 142. SourceType is top-level and follows the same null-to-default rule.
	/// </summary>
	internal static object ReadSourceTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadSourceType(value != null ? (AppProtos.SourceType)value : default(AppProtos.SourceType), source);
	}

	/// <summary>
	/// Key 152, the last enum key. FeedType is nested in UserFeed (151), so it sits just after that
	/// message and before the VoteAlbums pair at 153 and 154.
	/// </summary>
	internal static object ReadFeedTypeOrDefault(object value, ProtoBuf.ProtoReader source) {
		return ReadFeedType(value != null ? (AppProtos.UserFeed.FeedType)value : default(AppProtos.UserFeed.FeedType), source);
	}
}
