/*
 * Writes and reads AckEntry messages in protobuf wire format through protobuf-net's ProtoWriter
 * and ProtoReader. It also maps the entry's two enums to and from fixed wire numbers, and holds a
 * lookup table that gives every message and enum type a consecutive integer key. WriteAckEntry
 * emits up to three fields and then any unknown fields kept on the instance. ReadAckEntry rebuilds
 * an instance field by field and keeps unrecognised fields, so a read followed by a write carries
 * them through. The standalone enum readers and writers use the same number mapping as the message
 * code, and every path throws on a value outside the named members.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Serializes one AckEntry into dest. Fields equal to their skip value are left out entirely,
    /// so a minimal entry with no id, ack Received and type UserFriendInvite writes only its
    /// extension data.
    /// </summary>
    static void WriteAckEntry(AppProtos.AckEntry instance, ProtoWriter dest)
    {
        var type = instance.GetType();
        // Only the exact AckEntry type is accepted, and any derived type is rejected through
        // ThrowUnexpectedSubtype before anything is written, because the fields below cover
        // AckEntry's own members only.
        if (type != typeof(AppProtos.AckEntry)) ThrowUnexpectedSubtype(typeof(AppProtos.AckEntry), type);
        
        // notification_id
        if (instance.notificationId != null && instance.notificationId != "")
        {
            // Field 1 uses the length-delimited wire type, so the header byte is (1 << 3) | 2 =
            // 0x0A, followed by a length prefix and the string bytes. Null and empty ids both
            // produce nothing here, so after a round trip they cannot be told apart.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.notificationId, dest);
        }
        
        // ack
        if (instance.ack != AppProtos.AckEntry.AckType.ACCEPTED)
        {
            // The header for field 2 as a varint is (2 << 3) | 0 = 0x10, so ack Opened goes out as
            // the two bytes 0x10 0x02. The field is written only when ack is not Received, which
            // means a reader that sees no field 2 keeps whatever ack the target instance already
            // holds.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            // Each member is mapped to an explicit wire number instead of casting the enum to int,
            // so the bytes stay the same even if the C# numeric values of the members differ or
            // change.
            switch(instance.ack)
            {
                case AppProtos.AckEntry.AckType.ACCEPTED:
                    ProtoWriter.WriteInt32(1, dest); // AckEntry.AckType.ACCEPTED
                    break;
                case AppProtos.AckEntry.AckType.REJECTED:
                    ProtoWriter.WriteInt32(2, dest); // AckEntry.AckType.REJECTED
                    break;
                default:
                    // A value that is not a named member, such as an arbitrary int cast to
                    // AckType, ends the write with an exception instead of emitting an unknown
                    // number.
                    ProtoWriter.ThrowEnumException(dest, instance.ack);
                    break;
            }
        }

        // type
        if (instance.type != AppProtos.AckEntry.NotificationType.NotificationUserFriendInvite)
        {
            // Field 3 as a varint has header (3 << 3) | 0 = 0x18. For example, ServerGeneral is
            // written as 0x18 0x0F. The field is left out when type is UserFriendInvite.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            // Wire numbers 1 to 15 follow the member order listed here. ReadAckEntry and
            // ReadNotificationType must use the same table, or a value written as one kind would
            // read back as another.
            switch(instance.type)
            {
                case AppProtos.AckEntry.NotificationType.NotificationUserFriendInvite:
                    ProtoWriter.WriteInt32(1, dest); // AckEntry.NotificationType.NotificationUserFriendInvite
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGiftGive:
                    ProtoWriter.WriteInt32(2, dest); // AckEntry.NotificationType.NotificationUserGiftGive
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGuildApply:
                    ProtoWriter.WriteInt32(3, dest); // AckEntry.NotificationType.NotificationUserGuildApply
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGuildInvite:
                    ProtoWriter.WriteInt32(4, dest); // AckEntry.NotificationType.NotificationUserGuildInvite
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserPartyInvite:
                    ProtoWriter.WriteInt32(5, dest); // AckEntry.NotificationType.NotificationUserPartyInvite
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerSpecific:
                    ProtoWriter.WriteInt32(6, dest); // AckEntry.NotificationType.NotificationServerSpecific
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerSpecificGift:
                    ProtoWriter.WriteInt32(7, dest); // AckEntry.NotificationType.NotificationServerSpecificGift
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerSpecificGems:
                    ProtoWriter.WriteInt32(8, dest); // AckEntry.NotificationType.NotificationServerSpecificGems
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserAlbumBroadcast:
                    ProtoWriter.WriteInt32(9, dest); // AckEntry.NotificationType.NotificationUserAlbumBroadcast
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerGeneral:
                    ProtoWriter.WriteInt32(10, dest); // AckEntry.NotificationType.NotificationServerGeneral
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerGift:
                    ProtoWriter.WriteInt32(11, dest); // AckEntry.NotificationType.NotificationServerGift
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationServerEvent:
                    ProtoWriter.WriteInt32(12, dest); // AckEntry.NotificationType.NotificationServerEvent
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGuildJoined:
                    ProtoWriter.WriteInt32(13, dest); // AckEntry.NotificationType.NotificationUserGuildJoined
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGuildLeft:
                    ProtoWriter.WriteInt32(14, dest); // AckEntry.NotificationType.NotificationUserGuildLeft
                    break;
                case AppProtos.AckEntry.NotificationType.NotificationUserGuildUpdate:
                    ProtoWriter.WriteInt32(15, dest); // AckEntry.NotificationType.NotificationUserGuildUpdate
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, instance.type);
                    break;
            }
        }
        // Writes back the fields that ReadAckEntry stored as extension data, so fields unknown to
        // this code survive a read then write cycle. Because this comes last, those fields follow
        // fields 1 to 3 in the output.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Deserializes an AckEntry from source. If instance is not null, fields read from the stream
    /// are merged into it and its other values are kept. If instance is null, a new object is
    /// created once the first field arrives, or at the end.
    /// </summary>
    static AppProtos.AckEntry ReadAckEntry(AppProtos.AckEntry instance, ProtoReader source)
    {
        AppProtos.AckEntry.AckType tmp2;
        AppProtos.AckEntry.NotificationType tmp3;
        int fieldNumber;
        // ReadFieldHeader returns 0 when the current message or stream ends, which stops the loop.
        // A field number that appears more than once is handled each time, so the last occurrence
        // wins for fields 1 to 3.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    // The same lazy creation appears in every case, so the object exists before
                    // its first field is assigned, whichever field comes first in the stream.
                    if (instance == null)
                    {
                        instance = new AppProtos.AckEntry();
                        // The new object is registered with the reader right after it is built and
                        // before its fields are filled, so the reader's object tracking refers to
                        // this same instance.
                        ProtoReader.NoteObject(instance, source);
                    }
                    string tmp = source.ReadString();
                    // A null result leaves the existing id unchanged instead of clearing it.
                    if (tmp != null) instance.notificationId = tmp;
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new AppProtos.AckEntry();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // The raw varint is cast first and then checked against the wire numbers. A
                    // stream value of 3 for field 2 reaches the default case and throws, and
                    // instance.ack is not changed.
                    tmp2 = (AppProtos.AckEntry.AckType)source.ReadInt32();
                        switch((int)tmp2)
                        {
                            case 1:
                                tmp2 = AckEntry.AckType.ACCEPTED;
                                break;
                            case 2:
                                tmp2 = AckEntry.AckType.REJECTED;
                                break;
                            default:
                                source.ThrowEnumException(typeof(AppProtos.AckEntry.AckType), (int)tmp2);
                                break;
                        }
                        // The assignment happens only after the number is validated, so an invalid
                        // value never lands in the instance.
                        instance.ack = tmp2;
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new AppProtos.AckEntry();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Uses the same checking pattern as field 2 against the 1 to 15 table. For
                    // example, a wire value of 9 becomes UserAlbumBroadcast, and 0 or 16 throws.
                    tmp3 = (AppProtos.AckEntry.NotificationType)source.ReadInt32();
                        switch((int)tmp3)
                        {
                            case 1:
                                tmp3 = AckEntry.NotificationType.NotificationUserFriendInvite;
                                break;
                            case 2:
                                tmp3 = AckEntry.NotificationType.NotificationUserGiftGive;
                                break;
                            case 3:
                                tmp3 = AckEntry.NotificationType.NotificationUserGuildApply;
                                break;
                            case 4:
                                tmp3 = AckEntry.NotificationType.NotificationUserGuildInvite;
                                break;
                            case 5:
                                tmp3 = AckEntry.NotificationType.NotificationUserPartyInvite;
                                break;
                            case 6:
                                tmp3 = AckEntry.NotificationType.NotificationServerSpecific;
                                break;
                            case 7:
                                tmp3 = AckEntry.NotificationType.NotificationServerSpecificGift;
                                break;
                            case 8:
                                tmp3 = AckEntry.NotificationType.NotificationServerSpecificGems;
                                break;
                            case 9:
                                tmp3 = AckEntry.NotificationType.NotificationUserAlbumBroadcast;
                                break;
                            case 10:
                                tmp3 = AckEntry.NotificationType.NotificationServerGeneral;
                                break;
                            case 11:
                                tmp3 = AckEntry.NotificationType.NotificationServerGift;
                                break;
                            case 12:
                                tmp3 = AckEntry.NotificationType.NotificationServerEvent;
                                break;
                            case 13:
                                tmp3 = AckEntry.NotificationType.NotificationUserGuildJoined;
                                break;
                            case 14:
                                tmp3 = AckEntry.NotificationType.NotificationUserGuildLeft;
                                break;
                            case 15:
                                tmp3 = AckEntry.NotificationType.NotificationUserGuildUpdate;
                                break;
                            default:
                                source.ThrowEnumException(typeof(AppProtos.AckEntry.NotificationType), (int)tmp3);
                                break;
                        }
                        // Like ack, type is assigned only after validation. A type field missing
                        // from the stream leaves the instance's current type in place.
                        instance.type = tmp3;
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new AppProtos.AckEntry();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // A field number other than 1, 2 or 3 is stored as extension data on the
                    // instance instead of being skipped, and WriteAckEntry emits it again later.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // Empty input, where the first header read is already 0, still produces a fresh registered
        // AckEntry, so the method never returns null.
        if (instance == null)
        {
            instance = new AppProtos.AckEntry();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes a standalone AckType as field 1 with a varint, giving 0x08 0x01 for Received and 0x08
    /// 0x02 for Opened. It uses the same numbers as field 2 of AckEntry.
    /// </summary>
    static void WriteAckType(AppProtos.AckEntry.AckType enumValue, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch(enumValue)
        {
            case AppProtos.AckEntry.AckType.ACCEPTED:
                ProtoWriter.WriteInt32(1, dest); // AckEntry.AckType.ACCEPTED
                break;
            case AppProtos.AckEntry.AckType.REJECTED:
                ProtoWriter.WriteInt32(2, dest); // AckEntry.AckType.REJECTED
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, enumValue);
                break;
        }
    }
    /// <summary>
    /// Reads one varint at the reader's current position and turns it into an AckType. The result
    /// comes only from the stream and does not depend on the value passed in as enumValue.
    /// </summary>
    static AppProtos.AckEntry.AckType ReadAckType(AppProtos.AckEntry.AckType enumValue, ProtoReader source)
    {
        AppProtos.AckEntry.AckType result;
        int value = source.ReadInt32();
        switch(value)
        {
            case 1:
                result = AckEntry.AckType.ACCEPTED;
                break;
            case 2:
                result = AckEntry.AckType.REJECTED;
                break;
            default:
                source.ThrowEnumException(typeof(AppProtos.AckEntry.AckType), value);
                // This line is never reached at runtime because the call above throws. The
                // assignment only satisfies C#'s definite assignment rule for result.
                result = 0;
                break;
        }
        return result;
    }
    /// <summary>
    /// Writes a standalone NotificationType as field 1 with a varint, using the same 1 to 15 table
    /// as field 3 of AckEntry. For example, ServerEvent becomes 0x08 0x0A.
    /// </summary>
    static void WriteNotificationType(AppProtos.AckEntry.NotificationType enumValue, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch(enumValue)
        {
            case AppProtos.AckEntry.NotificationType.NotificationUserFriendInvite:
                ProtoWriter.WriteInt32(1, dest); // AckEntry.NotificationType.NotificationUserFriendInvite
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGiftGive:
                ProtoWriter.WriteInt32(2, dest); // AckEntry.NotificationType.NotificationUserGiftGive
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGuildApply:
                ProtoWriter.WriteInt32(3, dest); // AckEntry.NotificationType.NotificationUserGuildApply
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGuildInvite:
                ProtoWriter.WriteInt32(4, dest); // AckEntry.NotificationType.NotificationUserGuildInvite
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserPartyInvite:
                ProtoWriter.WriteInt32(5, dest); // AckEntry.NotificationType.NotificationUserPartyInvite
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerSpecific:
                ProtoWriter.WriteInt32(6, dest); // AckEntry.NotificationType.NotificationServerSpecific
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerSpecificGift:
                ProtoWriter.WriteInt32(7, dest); // AckEntry.NotificationType.NotificationServerSpecificGift
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerSpecificGems:
                ProtoWriter.WriteInt32(8, dest); // AckEntry.NotificationType.NotificationServerSpecificGems
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserAlbumBroadcast:
                ProtoWriter.WriteInt32(9, dest); // AckEntry.NotificationType.NotificationUserAlbumBroadcast
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerGeneral:
                ProtoWriter.WriteInt32(10, dest); // AckEntry.NotificationType.NotificationServerGeneral
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerGift:
                ProtoWriter.WriteInt32(11, dest); // AckEntry.NotificationType.NotificationServerGift
                break;
            case AppProtos.AckEntry.NotificationType.NotificationServerEvent:
                ProtoWriter.WriteInt32(12, dest); // AckEntry.NotificationType.NotificationServerEvent
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGuildJoined:
                ProtoWriter.WriteInt32(13, dest); // AckEntry.NotificationType.NotificationUserGuildJoined
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGuildLeft:
                ProtoWriter.WriteInt32(14, dest); // AckEntry.NotificationType.NotificationUserGuildLeft
                break;
            case AppProtos.AckEntry.NotificationType.NotificationUserGuildUpdate:
                ProtoWriter.WriteInt32(15, dest); // AckEntry.NotificationType.NotificationUserGuildUpdate
                break;
            default:
                ProtoWriter.ThrowEnumException(dest, enumValue);
                break;
        }
    }
    /// <summary>
    /// Reads one varint and maps 1 to 15 back to NotificationType members. Any other number,
    /// including 0 or a negative value, throws.
    /// </summary>
    static AppProtos.AckEntry.NotificationType ReadNotificationType(AppProtos.AckEntry.NotificationType enumValue, ProtoReader source)
    {
        AppProtos.AckEntry.NotificationType result;
        int value = source.ReadInt32();
        switch(value)
        {
            case 1:
                result = AckEntry.NotificationType.NotificationUserFriendInvite;
                break;
            case 2:
                result = AckEntry.NotificationType.NotificationUserGiftGive;
                break;
            case 3:
                result = AckEntry.NotificationType.NotificationUserGuildApply;
                break;
            case 4:
                result = AckEntry.NotificationType.NotificationUserGuildInvite;
                break;
            case 5:
                result = AckEntry.NotificationType.NotificationUserPartyInvite;
                break;
            case 6:
                result = AckEntry.NotificationType.NotificationServerSpecific;
                break;
            case 7:
                result = AckEntry.NotificationType.NotificationServerSpecificGift;
                break;
            case 8:
                result = AckEntry.NotificationType.NotificationServerSpecificGems;
                break;
            case 9:
                result = AckEntry.NotificationType.NotificationUserAlbumBroadcast;
                break;
            case 10:
                result = AckEntry.NotificationType.NotificationServerGeneral;
                break;
            case 11:
                result = AckEntry.NotificationType.NotificationServerGift;
                break;
            case 12:
                result = AckEntry.NotificationType.NotificationServerEvent;
                break;
            case 13:
                result = AckEntry.NotificationType.NotificationUserGuildJoined;
                break;
            case 14:
                result = AckEntry.NotificationType.NotificationUserGuildLeft;
                break;
            case 15:
                result = AckEntry.NotificationType.NotificationUserGuildUpdate;
                break;
            default:
                source.ThrowEnumException(typeof(AppProtos.AckEntry.NotificationType), value);
                // The value is never used because the call above throws. It exists only so that
                // result is definitely assigned on every path.
                result = 0;
                break;
        }
        return result;
    }
    /// <summary>
    /// Maps each message and enum type, including nested enums such as AckEntry.AckType, to a
    /// unique key from 0 to 154 in listing order. The initial capacity of 155 equals the number of
    /// entries, so filling the table never triggers a resize. Adding a type means choosing an
    /// unused key and increasing the capacity to match.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(155)
    {
        
    [typeof(AppProtos.AckEntry)] = 0,
    [typeof(AppProtos.AckEntry.AckType)] = 1,
    [typeof(AppProtos.AckEntry.NotificationType)] = 2,
    [typeof(AppProtos.AckRequest)] = 3,
    [typeof(AppProtos.AckResponse)] = 4,
    [typeof(AppProtos.Album)] = 5,
    [typeof(AppProtos.AnalyticsDataV2)] = 6,
    [typeof(AppProtos.AppstoreIapValidationRequest)] = 7,
    [typeof(AppProtos.AwardPlayerRequest)] = 8,
    [typeof(AppProtos.AwardPlayerResponse)] = 9,
    [typeof(AppProtos.AwardSubscriberRequest)] = 10,
    [typeof(AppProtos.AwardSubscriberResponse)] = 11,
    [typeof(AppProtos.CheckUserSubscrRequest)] = 12,
    [typeof(AppProtos.CheckUserSubscrResponse)] = 13,
    [typeof(AppProtos.CheckVotesRequest)] = 14,
    [typeof(AppProtos.CheckVotesResponse)] = 15,
    [typeof(AppProtos.CreateGuildRequest)] = 16,
    [typeof(AppProtos.CreateGuildResponse)] = 17,
    [typeof(AppProtos.CreateUserFeedRequest)] = 18,
    [typeof(AppProtos.CreateUserFeedResponse)] = 19,
    [typeof(AppProtos.CribItem)] = 20,
    [typeof(AppProtos.CribRequest)] = 21,
    [typeof(AppProtos.CribResponse)] = 22,
    [typeof(AppProtos.Currency)] = 23,
    [typeof(AppProtos.Currency.CurrencyType)] = 24,
    [typeof(AppProtos.DataMap)] = 25,
    [typeof(AppProtos.DeviceType)] = 26,
    [typeof(AppProtos.DisplayUserRequest)] = 27,
    [typeof(AppProtos.DisplayUserResponse)] = 28,
    [typeof(AppProtos.Environment)] = 29,
    [typeof(AppProtos.Error)] = 30,
    [typeof(AppProtos.Error.ErrorMessage)] = 31,
    [typeof(AppProtos.ErrorCode)] = 32,
    [typeof(AppProtos.FindAlbumsRequest)] = 33,
    [typeof(AppProtos.FindAlbumsResponse)] = 34,
    [typeof(AppProtos.FindClothingInfoRequest)] = 35,
    [typeof(AppProtos.FindClothingInfoResponse)] = 36,
    [typeof(AppProtos.FindCurrentClothingRequest)] = 37,
    [typeof(AppProtos.FindCurrentClothingResponse)] = 38,
    [typeof(AppProtos.FindZenmetorIdsRequest)] = 39,
    [typeof(AppProtos.FindZenmetorIdsResponse)] = 40,
    [typeof(AppProtos.FindUserActiveAlbumsRequest)] = 41,
    [typeof(AppProtos.FindUserActiveAlbumsResponse)] = 42,
    [typeof(AppProtos.FindUserAlbumsRequest)] = 43,
    [typeof(AppProtos.FindUserAlbumsResponse)] = 44,
    [typeof(AppProtos.FindUserBaseInfoRequest)] = 45,
    [typeof(AppProtos.FindUserBaseInfoResponse)] = 46,
    [typeof(AppProtos.FindUserFeedsRequest)] = 47,
    [typeof(AppProtos.FindUserFeedsResponse)] = 48,
    [typeof(AppProtos.FriendsOnlineStatus)] = 49,
    [typeof(AppProtos.GetRoomCribItemRequest)] = 50,
    [typeof(AppProtos.GetRoomCribItemResponse)] = 51,
    [typeof(AppProtos.ZenmetorIdClothing)] = 52,
    [typeof(AppProtos.GoogleplayIapValidationRequest)] = 53,
    [typeof(AppProtos.Guild)] = 54,
    [typeof(AppProtos.GuildCode)] = 55,
    [typeof(AppProtos.GuildUtilityRequest)] = 56,
    [typeof(AppProtos.GuildUtilityResponse)] = 57,
    [typeof(AppProtos.GvsValidationRequest)] = 58,
    [typeof(AppProtos.GvsValidationResponse)] = 59,
    [typeof(AppProtos.IapAttribute)] = 60,
    [typeof(AppProtos.IdentifierV2)] = 61,
    [typeof(AppProtos.InitRequest)] = 62,
    [typeof(AppProtos.InitResponse)] = 63,
    [typeof(AppProtos.Inventory)] = 64,
    [typeof(AppProtos.ItemPurchasesRequest)] = 65,
    [typeof(AppProtos.ItemPurchasesResponse)] = 66,
    [typeof(AppProtos.ItemQuantity)] = 67,
    [typeof(AppProtos.JoinGuildRequest)] = 68,
    [typeof(AppProtos.JoinGuildResponse)] = 69,
    [typeof(AppProtos.LeaderboardEntry)] = 70,
    [typeof(AppProtos.LeaderboardRequest)] = 71,
    [typeof(AppProtos.LeaderboardResponse)] = 72,
    [typeof(AppProtos.LoginRequest)] = 73,
    [typeof(AppProtos.LoginResponse)] = 74,
    [typeof(AppProtos.LoginResponse.Status)] = 75,
    [typeof(AppProtos.LongPollingRequest)] = 76,
    [typeof(AppProtos.LongPollingResponse)] = 77,
    [typeof(AppProtos.MapEntry)] = 78,
    [typeof(AppProtos.Member)] = 79,
    [typeof(AppProtos.MergeRequest)] = 80,
    [typeof(AppProtos.MergeResponse)] = 81,
    [typeof(AppProtos.Notification)] = 82,
    [typeof(AppProtos.NotificationEnum)] = 83,
    [typeof(AppProtos.NotificationRequest)] = 84,
    [typeof(AppProtos.NotificationResponse)] = 85,
    [typeof(AppProtos.NotificationServerEvent)] = 86,
    [typeof(AppProtos.NotificationServerGeneral)] = 87,
    [typeof(AppProtos.NotificationServerGift)] = 88,
    [typeof(AppProtos.NotificationServerGift.NotificationServerGiftType)] = 89,
    [typeof(AppProtos.NotificationServerSpecific)] = 90,
    [typeof(AppProtos.NotificationServerSpecificGems)] = 91,
    [typeof(AppProtos.NotificationServerSpecificGift)] = 92,
    [typeof(AppProtos.NotificationUserAlbumBroadcast)] = 93,
    [typeof(AppProtos.NotificationUserFriendInvite)] = 94,
    [typeof(AppProtos.NotificationUserGiftGive)] = 95,
    [typeof(AppProtos.NotificationUserGuildApply)] = 96,
    [typeof(AppProtos.NotificationUserGuildInvite)] = 97,
    [typeof(AppProtos.NotificationUserGuildJoined)] = 98,
    [typeof(AppProtos.NotificationUserGuildLeft)] = 99,
    [typeof(AppProtos.NotificationUserGuildUpdate)] = 100,
    [typeof(AppProtos.NotificationUserPartyInvite)] = 101,
    [typeof(AppProtos.NotificationUserPrivateMsg)] = 102,
    [typeof(AppProtos.OnlineStatus)] = 103,
    [typeof(AppProtos.OnlineStatusRequest)] = 104,
    [typeof(AppProtos.OnlineStatusResponse)] = 105,
    [typeof(AppProtos.OperateType)] = 106,
    [typeof(AppProtos.OsEnum)] = 107,
    [typeof(AppProtos.PayloadSecurity)] = 108,
    [typeof(AppProtos.Priority)] = 109,
    [typeof(AppProtos.PublishAlbumsRequest)] = 110,
    [typeof(AppProtos.PublishAlbumsResponse)] = 111,
    [typeof(AppProtos.RankLeaderboard)] = 112,
    [typeof(AppProtos.RankLeaderboardList)] = 113,
    [typeof(AppProtos.RankLeaderboardRequest)] = 114,
    [typeof(AppProtos.RankLeaderboardResponse)] = 115,
    [typeof(AppProtos.RecentAlbums)] = 116,
    [typeof(AppProtos.RecentAlbumsRequest)] = 117,
    [typeof(AppProtos.RecentAlbumsResponse)] = 118,
    [typeof(AppProtos.RegPushRequest)] = 119,
    [typeof(AppProtos.RegPushResponse)] = 120,
    [typeof(AppProtos.ReportRequest)] = 121,
    [typeof(AppProtos.ReportResponse)] = 122,
    [typeof(AppProtos.ResetDBsRequest)] = 123,
    [typeof(AppProtos.ResetDBsResponse)] = 124,
    [typeof(AppProtos.ResetPlayerRequest)] = 125,
    [typeof(AppProtos.ResetPlayerResponse)] = 126,
    [typeof(AppProtos.Room)] = 127,
    [typeof(AppProtos.RoomCribItem)] = 128,
    [typeof(AppProtos.SaveCribItemRequest)] = 129,
    [typeof(AppProtos.SaveCribItemResponse)] = 130,
    [typeof(AppProtos.SearchAlbumsRequest)] = 131,
    [typeof(AppProtos.SearchAlbumsResponse)] = 132,
    [typeof(AppProtos.SearchGuildRequest)] = 133,
    [typeof(AppProtos.SearchGuildResponse)] = 134,
    [typeof(AppProtos.SearchInventoryRequest)] = 135,
    [typeof(AppProtos.SearchInventoryResponse)] = 136,
    [typeof(AppProtos.SearchType)] = 137,
    [typeof(AppProtos.SocialId)] = 138,
    [typeof(AppProtos.SocialId.SocialIdTypeEnum)] = 139,
    [typeof(AppProtos.SocialIdZenmetorId)] = 140,
    [typeof(AppProtos.SortType)] = 141,
    [typeof(AppProtos.SourceType)] = 142,
    [typeof(AppProtos.StrangerMatchRequest)] = 143,
    [typeof(AppProtos.StrangerMatchResponse)] = 144,
    [typeof(AppProtos.SyncRequest)] = 145,
    [typeof(AppProtos.SyncResponse)] = 146,
    [typeof(AppProtos.UpsertAlbumsRequest)] = 147,
    [typeof(AppProtos.UpsertAlbumsResponse)] = 148,
    [typeof(AppProtos.User)] = 149,
    [typeof(AppProtos.UserBaseInfo)] = 150,
    [typeof(AppProtos.UserFeed)] = 151,
    [typeof(AppProtos.UserFeed.FeedType)] = 152,
    [typeof(AppProtos.VoteAlbumsRequest)] = 153,
    [typeof(AppProtos.VoteAlbumsResponse)] = 154
};
    /// <summary>
    /// Has no work of its own. All state used here is the static knownTypes table, and the read and
    /// write methods are static, so every instance shares the same mappings.
    /// </summary>
    public MySerializer()
    {
    }
}
