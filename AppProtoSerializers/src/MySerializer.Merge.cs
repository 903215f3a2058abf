/*
 * Converts five message types to and from the protobuf wire format by walking field numbers
 * directly. Each Read method loops over field headers from a ProtoReader and assigns the matching
 * members. Each Write method sends only non-default members to a ProtoWriter. Nested messages such
 * as PayloadSecurity, Error and User are handed to their own Read and Write methods between a
 * StartSubItem and an EndSubItem call, so every nested read or write depends on that pair staying
 * balanced. Readers take an existing instance to merge into, or null, in which case a fresh object
 * is made lazily and registered with the reader.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class MySerializer : TypeModel
{

    /// <summary>
    /// Reads a LongPollingResponse from the current message or sub-message, merging into instance
    /// when one is given. Fields 1 and 2 merge into the existing PayloadSecurity and Error objects,
    /// field 3 overwrites the timeout flag, fields 4 to 16 each gather a repeated notification
    /// sub-message, and any other number is kept as extension data.
    /// </summary>
    private static LongPollingResponse ReadLongPollingResponse(LongPollingResponse instance, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the stream or of the region limited by the
        // caller's StartSubItem, which ends the loop; inside a sub-message only that sub-message's
        // own fields are seen here.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            // One token serves every case; each case that opens a sub-item closes it with
            // EndSubItem before breaking, so the token is never shared by two open sub-items.
            SubItemToken token;
            switch (field)
            {
                case 1:
                    // The instance is made on first use, not up front, so a caller-supplied object
                    // is kept and merged into; NoteObject registers a new object with the reader
                    // before any nested read begins.
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // Passing the current PayloadSecurity lets a second field-1 entry merge into
                    // the object built from the first, as protobuf merge rules require, instead of
                    // replacing it.
                    PayloadSecurity tmpPayloadSecurity = instance.payloadSecurity;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so ReadPayloadSecurity's own loop stops at the sub-message end;
                    // EndSubItem must follow to restore the outer limit, or the remaining outer
                    // fields would be misread.
                    token = ProtoReader.StartSubItem(source);
                    PayloadSecurity tmpPayloadSecurity2 = MySerializer.ReadPayloadSecurity(tmpPayloadSecurity, source);
                    ProtoReader.EndSubItem(token, source);
                    PayloadSecurity newPayloadSecurity = tmpPayloadSecurity2;
                    // The member is overwritten only by a non-null result, so a value already on
                    // the instance is never cleared by this step.
                    if (newPayloadSecurity != null) instance.payloadSecurity = newPayloadSecurity;
                    break;
                case 2:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    Error tmpError = instance.error;
                    token = ProtoReader.StartSubItem(source);
                    // Same merge as field 1: an existing Error is passed in and read into, and
                    // only a non-null result is stored back.
                    Error tmpError2 = MySerializer.ReadError(tmpError, source);
                    ProtoReader.EndSubItem(token, source);
                    Error newError = tmpError2;
                    if (newError != null) instance.error = newError;
                    break;
                case 3:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // Each occurrence overwrites the flag, so if field 3 appears more than once
                    // the last value read wins.
                    bool tmpTimeout = source.ReadBoolean();
                    instance.timeout = tmpTimeout;
                    break;
                case 4:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // Fields 4 to 16 share one shape: fetch the list for that field, read one
                    // length-delimited element, then keep reading while the very next header
                    // carries the same field number.
                    List<NotificationServerGeneral> notificationServerGeneralList = instance.notificationServerGenerals;
                    if (notificationServerGeneralList == null) notificationServerGeneralList = new List<NotificationServerGeneral>();
                    // The field number is captured before the loop because TryReadFieldHeader
                    // compares the next header against it. With headers 4, 4, 5, 4 the first two
                    // are read in this run, field 5 is handled next, and this case is entered
                    // again for the last 4.
                    int notificationServerGeneralFieldNumber = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when its number matches;
                    // otherwise it leaves that header for the outer ReadFieldHeader, so no field
                    // is skipped between runs.
                    do
                    {
                        List<NotificationServerGeneral> key = notificationServerGeneralList;
                        token = ProtoReader.StartSubItem(source);
                        // Null is passed so every element starts as a new object rather than
                        // merging into the element before it.
                        NotificationServerGeneral item = ReadNotificationServerGeneral(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerGeneralFieldNumber));
                    break;
                case 5:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationServerGift> notificationServerGiftList = instance.notificationServerGifts;
                    if (notificationServerGiftList == null) notificationServerGiftList = new List<NotificationServerGift>();
                    // Field 5 repeats the field-4 pattern for NotificationServerGift elements; the
                    // same holds for each case through field 16, only the element type and reader
                    // method differ.
                    int notificationServerGiftFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationServerGift> key = notificationServerGiftList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationServerGift item = ReadNotificationServerGift(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerGiftFieldNumber));
                    break;
                case 6:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationServerEvent> notificationServerEventList = instance.notificationServerEvents;
                    if (notificationServerEventList == null) notificationServerEventList = new List<NotificationServerEvent>();
                    int notificationServerEventFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationServerEvent> key = notificationServerEventList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationServerEvent item = ReadNotificationServerEvent(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerEventFieldNumber));
                    break;
                case 7:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationServerSpecific> notificationServerSpecificList = instance.notificationServerSpecifics;
                    if (notificationServerSpecificList == null) notificationServerSpecificList = new List<NotificationServerSpecific>();
                    int notificationServerSpecificFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationServerSpecific> key = notificationServerSpecificList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationServerSpecific item = ReadNotificationServerSpecific(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerSpecificFieldNumber));
                    break;
                case 8:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationServerSpecificGift> notificationServerSpecificGiftList = instance.notificationServerSpecificGifts;
                    if (notificationServerSpecificGiftList == null) notificationServerSpecificGiftList = new List<NotificationServerSpecificGift>();
                    int notificationServerSpecificGiftFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationServerSpecificGift> key = notificationServerSpecificGiftList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationServerSpecificGift item = ReadNotificationServerSpecificGift(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerSpecificGiftFieldNumber));
                    break;
                case 9:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationServerSpecificGems> notificationServerSpecificGemsList = instance.notificationServerSpecificGemses;
                    if (notificationServerSpecificGemsList == null) notificationServerSpecificGemsList = new List<NotificationServerSpecificGems>();
                    int notificationServerSpecificGemsFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationServerSpecificGems> key = notificationServerSpecificGemsList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationServerSpecificGems item = ReadNotificationServerSpecificGems(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationServerSpecificGemsFieldNumber));
                    break;
                case 10:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserGiftGive> notificationUserGiftGiveList = instance.notificationUserGiftGives;
                    if (notificationUserGiftGiveList == null) notificationUserGiftGiveList = new List<NotificationUserGiftGive>();
                    int notificationUserGiftGiveFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserGiftGive> key = notificationUserGiftGiveList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserGiftGive item = ReadNotificationUserGiftGive(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserGiftGiveFieldNumber));
                    break;
                case 11:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserFriendInvite> notificationUserFriendInviteList = instance.notificationUserFriendInvites;
                    if (notificationUserFriendInviteList == null) notificationUserFriendInviteList = new List<NotificationUserFriendInvite>();
                    int notificationUserFriendInviteFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserFriendInvite> key = notificationUserFriendInviteList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserFriendInvite item = ReadNotificationUserFriendInvite(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserFriendInviteFieldNumber));
                    break;
                case 12:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserGuildApply> notificationUserGuildApplyList = instance.notificationUserGuildApplies;
                    if (notificationUserGuildApplyList == null) notificationUserGuildApplyList = new List<NotificationUserGuildApply>();
                    int notificationUserGuildApplyFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserGuildApply> key = notificationUserGuildApplyList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserGuildApply item = ReadNotificationUserGuildApply(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserGuildApplyFieldNumber));
                    break;
                case 13:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserGuildInvite> notificationUserGuildInviteList = instance.notificationUserGuildInvites;
                    if (notificationUserGuildInviteList == null) notificationUserGuildInviteList = new List<NotificationUserGuildInvite>();
                    int notificationUserGuildInviteFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserGuildInvite> key = notificationUserGuildInviteList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserGuildInvite item = ReadNotificationUserGuildInvite(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserGuildInviteFieldNumber));
                    break;
                case 14:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserPartyInvite> notificationUserPartyInviteList = instance.notificationUserPartyInvites;
                    if (notificationUserPartyInviteList == null) notificationUserPartyInviteList = new List<NotificationUserPartyInvite>();
                    int notificationUserPartyInviteFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserPartyInvite> key = notificationUserPartyInviteList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserPartyInvite item = ReadNotificationUserPartyInvite(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserPartyInviteFieldNumber));
                    break;
                case 15:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcastList = instance.notificationUserAlbumBroadcasts;
                    if (notificationUserAlbumBroadcastList == null) notificationUserAlbumBroadcastList = new List<NotificationUserAlbumBroadcast>();
                    int notificationUserAlbumBroadcastFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserAlbumBroadcast> key = notificationUserAlbumBroadcastList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserAlbumBroadcast item = ReadNotificationUserAlbumBroadcast(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserAlbumBroadcastFieldNumber));
                    break;
                case 16:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // Field 16 is the last known number; anything above it, or any gap, falls
                    // through to the default case below.
                    List<NotificationUserPrivateMsg> notificationUserPrivateMsgList = instance.notificationUserPrivateMsgs;
                    if (notificationUserPrivateMsgList == null) notificationUserPrivateMsgList = new List<NotificationUserPrivateMsg>();
                    int notificationUserPrivateMsgFieldNumber = source.FieldNumber;
                    do
                    {
                        List<NotificationUserPrivateMsg> key = notificationUserPrivateMsgList;
                        token = ProtoReader.StartSubItem(source);
                        NotificationUserPrivateMsg item = ReadNotificationUserPrivateMsg(null, source);
                        ProtoReader.EndSubItem(token, source);
                        key.Add(item);
                    } while (source.TryReadFieldHeader(notificationUserPrivateMsgFieldNumber));
                    break;
                // Unrecognised field numbers are not skipped: AppendExtensionData copies the raw
                // field onto the instance's extension store, so a later write can emit it again
                // unchanged.
                default:
                    if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // Reached with a null instance only when no field at all was read, for example a
        // zero-length sub-message; the caller still gets an empty, registered object instead of
        // null.
        if (instance == null) { LongPollingResponse tmp = new LongPollingResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }

    /// <summary>
    /// Writes a MapEntry's key as field 1 and its value as field 2, both length-delimited strings,
    /// leaving out null and empty ones, then any stored unknown fields. For key "a" and value ""
    /// the output is header byte 0x0A (1 &lt;&lt; 3 | wire type 2), length byte 1 and the byte for
    /// 'a', and nothing for the value.
    /// </summary>
    private static void WriteMapEntry(MapEntry instance, ProtoWriter dest)
    {
        // Only an exact MapEntry is accepted; a subclass could carry members this writer does not
        // know, so ThrowUnexpectedSubtype rejects it before any byte is written.
        if ((object)(instance.GetType()) != typeof(MapEntry)) MySerializer.ThrowUnexpectedSubtype(typeof(MapEntry), instance.GetType());
        string tmpKey = instance.key;
        // Null and empty both count as the default and produce no bytes, so a reader cannot tell
        // them apart and leaves whatever key its instance already holds.
        if (ReferenceEquals(tmpKey, null)) { }
        else if (tmpKey == "") { }
        else
        {
            // The header has to come before the payload; WriteString then writes the UTF-8 byte
            // length followed by the bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(tmpKey, dest);
        }
        string tmpValue = instance.value;
        if (ReferenceEquals(tmpValue, null)) { }
        else if (tmpValue == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(tmpValue, dest);
        }
        // Fields kept as unknown by an earlier read are appended after the known ones; protobuf
        // readers do not depend on field order, so this placement is accepted.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads key and value strings into instance, creating it lazily; if a field number repeats,
    /// the later string overwrites the earlier one.
    /// </summary>
    private static MapEntry ReadMapEntry(MapEntry instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null) { MapEntry tmp = new MapEntry(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpKey = source.ReadString();
                    if (tmpKey != null) instance.key = tmpKey;
                    break;
                case 2:
                    if (instance == null) { MapEntry tmp = new MapEntry(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpValue = source.ReadString();
                    if (tmpValue != null) instance.value = tmpValue;
                    break;
                default:
                    if (instance == null) { MapEntry tmp = new MapEntry(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // Unknown fields in an entry are kept on the entry itself, so WriteMapEntry
                    // emits them again through its final AppendExtensionData.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { MapEntry tmp = new MapEntry(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }

    /// <summary>
    /// Writes a Member: the zenmetorId string as field 1, name as field 2 and timeStamp as a varint
    /// int64 in field 3, each only when non-default, then any stored unknown fields.
    /// </summary>
    private static void WriteMember(Member instance, ProtoWriter dest)
    {
        if ((object)(instance.GetType()) != typeof(Member)) MySerializer.ThrowUnexpectedSubtype(typeof(Member), instance.GetType());
        string tmpgluId = instance.zenmetorId;
        if (ReferenceEquals(tmpgluId, null)) { }
        else if (tmpgluId == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(tmpgluId, dest);
        }
        string tmpName = instance.name;
        if (ReferenceEquals(tmpName, null)) { }
        else if (tmpName == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(tmpName, dest);
        }
        // Zero is the default and writes nothing. A timeStamp of 5 writes header 0x18 (3 << 3 |
        // wire type 0) and the single byte 0x05; a negative value is written as a 64-bit
        // two's-complement varint and takes ten bytes.
        long tmpTimeStamp = instance.timeStamp;
        if (tmpTimeStamp == 0L) { }
        else
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(tmpTimeStamp, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads the fields that WriteMember produces: field 1 into zenmetorId, field 2 into name and
    /// field 3 into timeStamp, with later occurrences overwriting earlier ones. Because the writer
    /// leaves out empty strings and a zero timeStamp, a Member read from that output keeps whatever
    /// those members already held.
    /// </summary>
    private static Member ReadMember(Member instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null) { Member tmp = new Member(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpZenmetorId = source.ReadString();
                    if (tmpZenmetorId != null) instance.zenmetorId = tmpZenmetorId;
                    break;
                case 2:
                    if (instance == null) { Member tmp = new Member(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpName = source.ReadString();
                    if (tmpName != null) instance.name = tmpName;
                    break;
                case 3:
                    if (instance == null) { Member tmp = new Member(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    // A zero read here is stored as given, even though WriteMember itself never
                    // sends zero.
                    long tmpTimeStamp = source.ReadInt64();
                    instance.timeStamp = tmpTimeStamp;
                    break;
                default:
                    if (instance == null) { Member tmp = new Member(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // Guarantees a non-null Member even for a sub-message with no fields, so callers adding it
        // to a list or member never store null from this path.
        if (instance == null) { Member tmp = new Member(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }

    /// <summary>
    /// Writes a MergeRequest: the optional PayloadSecurity sub-message as field 1, then the
    /// selected, current, first and second id strings as fields 2 to 5 in that order, each skipped
    /// when null or empty, and finally any kept unknown fields.
    /// </summary>
    private static void WriteMergeRequest(MergeRequest instance, ProtoWriter dest)
    {
        if ((object)(instance.GetType()) != typeof(MergeRequest)) MySerializer.ThrowUnexpectedSubtype(typeof(MergeRequest), instance.GetType());
        PayloadSecurity tmpPayloadSecurity = instance.payloadSecurity;
        // A null PayloadSecurity writes nothing at all, not an empty sub-message, so a reader of
        // this output keeps whatever PayloadSecurity its instance already had.
        if (ReferenceEquals(tmpPayloadSecurity, null)) { }
        else
        {
            // Sub-messages use the length-delimited wire type, which protobuf-net names String.
            // StartSubItem reserves room for the length, WritePayloadSecurity writes the body and
            // EndSubItem fills in the length; this order must hold and the token must reach its
            // own EndSubItem.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(tmpPayloadSecurity, dest);
            MySerializer.WritePayloadSecurity(tmpPayloadSecurity, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        // Each of the four ids follows the same rule as the MapEntry strings: null and empty give
        // no bytes, so the receiving side cannot tell them apart.
        string selectedZenmetorId = instance.selectedZenmetorId;
        if (ReferenceEquals(selectedZenmetorId, null)) { }
        else if (selectedZenmetorId == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(selectedZenmetorId, dest);
        }
        string currentZenmetorId = instance.currentZenmetorId;
        if (ReferenceEquals(currentZenmetorId, null)) { }
        else if (currentZenmetorId == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(currentZenmetorId, dest);
        }
        string zenmetorId1 = instance.zenmetorId1;
        if (ReferenceEquals(zenmetorId1, null)) { }
        else if (zenmetorId1 == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(zenmetorId1, dest);
        }
        string zenmetorId2 = instance.zenmetorId2;
        if (ReferenceEquals(zenmetorId2, null)) { }
        else if (zenmetorId2 == "") { }
        else
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(zenmetorId2, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads what WriteMergeRequest writes: field 1 merges into any existing PayloadSecurity,
    /// fields 2 to 5 overwrite their id strings, and other numbers are stored as extension data.
    /// </summary>
    private static MergeRequest ReadMergeRequest(MergeRequest instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    PayloadSecurity tmpPayloadSecurity = instance.payloadSecurity;
                    // The token is scoped to this case and closed before the break, so the next
                    // header is read at the outer message's level again.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    PayloadSecurity tmpPayloadSecurity2 = MySerializer.ReadPayloadSecurity(tmpPayloadSecurity, source);
                    ProtoReader.EndSubItem(token, source);
                    PayloadSecurity newPayloadSecurity = tmpPayloadSecurity2;
                    if (newPayloadSecurity != null) instance.payloadSecurity = newPayloadSecurity;
                    break;
                case 2:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpSelectedZenmetorId = source.ReadString();
                    if (tmpSelectedZenmetorId != null) instance.selectedZenmetorId = tmpSelectedZenmetorId;
                    break;
                case 3:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpCurrentZenmetorId = source.ReadString();
                    if (tmpCurrentZenmetorId != null) instance.currentZenmetorId = tmpCurrentZenmetorId;
                    break;
                case 4:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpZenmetorId1 = source.ReadString();
                    if (tmpZenmetorId1 != null) instance.zenmetorId1 = tmpZenmetorId1;
                    break;
                case 5:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    string tmpZenmetorId2 = source.ReadString();
                    if (tmpZenmetorId2 != null) instance.zenmetorId2 = tmpZenmetorId2;
                    break;
                default:
                    if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { MergeRequest tmp = new MergeRequest(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }

    /// <summary>
    /// Writes up to three sub-messages, PayloadSecurity, User and Error, as fields 1, 2 and 3, each
    /// only when non-null, then any kept unknown fields. Each sub-message is fully closed before
    /// the next one opens, which is why a single token variable can be reused.
    /// </summary>
    private static void WriteMergeResponse(MergeResponse instance, ProtoWriter dest)
    {
        if ((object)(instance.GetType()) != typeof(MergeResponse)) MySerializer.ThrowUnexpectedSubtype(typeof(MergeResponse), instance.GetType());
        PayloadSecurity tmpPayloadSecurity = instance.payloadSecurity;
        SubItemToken token;
        if (ReferenceEquals(tmpPayloadSecurity, null)) { }
        else
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            token = ProtoWriter.StartSubItem(tmpPayloadSecurity, dest);
            MySerializer.WritePayloadSecurity(tmpPayloadSecurity, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        User tmpUser = instance.user;
        if (ReferenceEquals(tmpUser, null)) { }
        else
        {
            // User is nested through WriteUser in the same way; everything WriteUser writes falls
            // inside this length prefix.
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            token = ProtoWriter.StartSubItem(tmpUser, dest);
            MySerializer.WriteUser(tmpUser, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        Error tmpError = instance.error;
        if (ReferenceEquals(tmpError, null)) { }
        else
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            token = ProtoWriter.StartSubItem(tmpError, dest);
            MySerializer.WriteError(tmpError, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads PayloadSecurity, User and Error sub-messages as fields 1 to 3, each merged into the
    /// member already on the instance, so a response whose User arrives in several field-2 entries
    /// builds a single User.
    /// </summary>
    private static MergeResponse ReadMergeResponse(MergeResponse instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (field)
            {
                case 1:
                    if (instance == null) { MergeResponse tmp = new MergeResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    PayloadSecurity tmpPayloadSecurity = instance.payloadSecurity;
                    token = ProtoReader.StartSubItem(source);
                    PayloadSecurity tmpPayloadSecurity2 = MySerializer.ReadPayloadSecurity(tmpPayloadSecurity, source);
                    ProtoReader.EndSubItem(token, source);
                    PayloadSecurity newPayloadSecurity = tmpPayloadSecurity2;
                    if (newPayloadSecurity != null) instance.payloadSecurity = newPayloadSecurity;
                    break;
                case 2:
                    if (instance == null) { MergeResponse tmp = new MergeResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    User tmpUser = instance.user;
                    token = ProtoReader.StartSubItem(source);
                    // The existing user is passed in so ReadUser can fill it in place; a new
                    // object replaces the member only if one comes back non-null.
                    User tmpUser2 = MySerializer.ReadUser(tmpUser, source);
                    ProtoReader.EndSubItem(token, source);
                    User newUser = tmpUser2;
                    if (newUser != null) instance.user = newUser;
                    break;
                case 3:
                    if (instance == null) { MergeResponse tmp = new MergeResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    Error tmpError = instance.error;
                    token = ProtoReader.StartSubItem(source);
                    Error tmpError2 = MySerializer.ReadError(tmpError, source);
                    ProtoReader.EndSubItem(token, source);
                    Error newError = tmpError2;
                    // As with the other sub-messages, a null result leaves the current Error
                    // untouched rather than clearing it.
                    if (newError != null) instance.error = newError;
                    break;
                default:
                    if (instance == null) { MergeResponse tmp = new MergeResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // Without this step, a response with no fields would return null to a caller that passed
        // null; here it always returns a registered MergeResponse.
        if (instance == null) { MergeResponse tmp = new MergeResponse(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
}
