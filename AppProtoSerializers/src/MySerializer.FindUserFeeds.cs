/*
 * Hand-written protobuf-net read and write routines convert several AppProtos message types
 * between objects and the protocol-buffers wire format, as part of the MySerializer type model.
 * Each Write method first rejects subclasses. It then emits present fields in ascending
 * field-number order, leaving out nulls and default values, and finally re-emits any unknown
 * fields kept as extension data. Each Read method loops over field headers until the reader
 * reports none and creates the target object lazily on the first field. It reads nested messages
 * through the matching Read helper inside a StartSubItem/EndSubItem pair and stores unrecognised
 * fields as extension data. Read and Write for the same type must agree on field numbers and wire
 * types, so a change to one side needs the same change on the other.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel
{
/// <summary>
/// Fills obj, or a newly created response when obj is null, from the reader. Field 1 is a
/// PayloadSecurity, field 2 an Error and field 3 repeated UserBaseInfo entries; anything else is
/// kept as extension data. The method never returns null, even for an empty message.
/// </summary>
private static AppProtos.FindUserBaseInfoResponse ReadFindUserBaseInfoResponse(AppProtos.FindUserBaseInfoResponse obj, ProtoReader reader)
{
int num;
            int fieldNumber;
                // ReadFieldHeader returns 0 once the current message or sub-item has no more
                // fields, which ends the loop; a positive value is the field number of the next
                // record.
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                // The object is created on the first field seen rather than up front, so a
                // caller-supplied obj is merged into rather than replaced. NoteObject registers
                // the new instance with the reader before any of its fields are read.
                if ((object)obj == null) {
            AppProtos.FindUserBaseInfoResponse newObj = new AppProtos.FindUserBaseInfoResponse();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
            // The token from StartSubItem bounds the nested message by its length prefix, so
            // ReadPayloadSecurity sees only its own bytes. EndSubItem must be called with the same
            // token before the next header is read.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // The current payloadSecurity is passed in, so if field 1 appears twice the second
            // read receives the first result instead of null.
            AppProtos.PayloadSecurity newObj2 = ReadPayloadSecurity(obj.payloadSecurity, reader);
        ProtoReader.EndSubItem(token, reader);
        AppProtos.PayloadSecurity security = newObj2;
        // A null result leaves any existing value in place rather than clearing it.
        if (security != null) obj.payloadSecurity = security;
                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.FindUserBaseInfoResponse newObj3 = new AppProtos.FindUserBaseInfoResponse();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
            SubItemToken token2 = ProtoReader.StartSubItem(reader);
            AppProtos.Error newObj4 = ReadError(obj.error, reader);
        ProtoReader.EndSubItem(token2, reader);
        AppProtos.Error error = newObj4;
        if (error != null) obj.error = error;
                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.FindUserBaseInfoResponse newObj5 = new AppProtos.FindUserBaseInfoResponse();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
                        List<AppProtos.UserBaseInfo> list = obj.userBaseInfos;
                        if (list == null) list = new List<AppProtos.UserBaseInfo>();
                    // The field number is saved so the loop below keeps consuming consecutive
                    // field 3 records; the header of the first one has already been read by the
                    // outer loop.
                    fieldNumber = reader.FieldNumber;
                        // A do-while is used because the first entry's header is already consumed.
                        // TryReadFieldHeader reads the next header only if it carries the same
                        // field number, so field 3 records separated by other fields are handled
                        // when the outer loop enters case 3 again.
                        do{
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            // Each entry starts from null, so every UserBaseInfo is a fresh object and separate
            // records are never merged together.
            AppProtos.UserBaseInfo newObj6 = ReadUserBaseInfo(null, reader);
        ProtoReader.EndSubItem(token3, reader);
        list.Add(newObj6);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                                            break;
                                default:
                if ((object)obj == null) {
            AppProtos.FindUserBaseInfoResponse newObj7 = new AppProtos.FindUserBaseInfoResponse();
            ProtoReader.NoteObject(newObj7, reader);
            obj = newObj7;
        }
            // Unrecognised field numbers are copied into the object's extension data, which the
            // Write methods re-emit through ProtoWriter.AppendExtensionData, so unknown fields
            // survive a read and write round trip.
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        // Reached when the message had no fields at all, for example a zero-length sub-item; the
        // caller still gets an object whose members keep their initial values.
        if ((object)obj == null) {
            AppProtos.FindUserBaseInfoResponse newObj8 = new AppProtos.FindUserBaseInfoResponse();
            ProtoReader.NoteObject(newObj8, reader);
            obj = newObj8;
        }
return obj;
}

  
    /// <summary>
    /// Writes a FindUserFeedsRequest as fields 1 to 5, skipping each one that holds its default, so
    /// an all-default request produces only its extension data. The field numbers and wire types
    /// match ReadFindUserFeedsRequest.
    /// </summary>
    private static void WriteFindUserFeedsRequest(AppProtos.FindUserFeedsRequest obj, ProtoWriter writer) {
        // Only the exact type is accepted: for any subclass, ThrowUnexpectedSubtype throws before
        // anything is written.
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.FindUserFeedsRequest))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindUserFeedsRequest), obj.GetType());
        }
                            AppProtos.PayloadSecurity prop;
                if ((prop = obj.payloadSecurity) == null) {
            
        }
        else {
        // WireType.String is the length-delimited wire type, used for nested messages as well as
        // text; for field 1 the header byte is (1 << 3) | 2 = 0x0A.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem reserves room for the length prefix and EndSubItem fills it in once
        // WritePayloadSecurity has finished, so the two calls must stay paired around the nested
        // write.
        SubItemToken token = ProtoWriter.StartSubItem(prop, writer);
        WritePayloadSecurity(prop, writer);
        ProtoWriter.EndSubItem(token, writer);

        }
                        string prop2;
                // Null and empty strings are both omitted, so a reader cannot tell them apart: in
                // both cases field 2 is absent and zenmetorId keeps whatever the receiving object
                // starts with.
                if ((prop2 = obj.zenmetorId) == null) {
            
        }
        else if (!prop2.Equals("")) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(prop2, writer);

        }
        else {
        
        }
            
        
        // Only true is written, because false is the wire default; desc = true emits header 0x18
        // followed by the byte 1.
        if (obj.desc)
        {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(obj.desc, writer);

        }
        
                        string prop4;
                if ((prop4 = obj.lastFeedId) == null) {
            
        }
        else if (!prop4.Equals("")) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(prop4, writer);

        }
        else {
        
        }
            
        
        // Zero is omitted as the default, and pageSize = 20 emits header 0x28 followed by the
        // varint 20. A negative value is written by WriteInt32 as a ten-byte varint.
        if (obj.pageSize != 0)
        {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.pageSize, writer);

        }
        
        // Unknown fields captured by the Read method are appended after all known fields, so they
        // round-trip unchanged.
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Counterpart of WriteFindUserFeedsRequest: field 1 is a nested PayloadSecurity, fields 2 and 4
/// are strings, field 3 is a boolean and field 5 is a 32-bit integer. A scalar field that appears
/// twice on the wire simply overwrites the earlier value.
/// </summary>
private static AppProtos.FindUserFeedsRequest ReadFindUserFeedsRequest(AppProtos.FindUserFeedsRequest obj, ProtoReader reader)
{
int num;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
            SubItemToken token = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newObj2 = ReadPayloadSecurity(obj.payloadSecurity, reader);
        ProtoReader.EndSubItem(token, reader);
        AppProtos.PayloadSecurity security = newObj2;
        if (security != null) obj.payloadSecurity = security;
                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj3 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
                    // A null string leaves zenmetorId unchanged. An absent field 2 also leaves it
                    // unchanged, which is how an empty zenmetorId written by the Write method
                    // comes back.
                    string databound = reader.ReadString();
                    if (databound != null) obj.zenmetorId = databound;
                                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj5 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
                            // No null check is needed because a boolean read always yields a
                            // value; if field 3 appears again, the later record wins.
                            obj.desc = reader.ReadBoolean();
                                break;
                case 4:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj6 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj6, reader);
            obj = newObj6;
        }
                    string databound2 = reader.ReadString();
                    if (databound2 != null) obj.lastFeedId = databound2;
                                break;
                case 5:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj8 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj8, reader);
            obj = newObj8;
        }
                            // ReadInt32 decodes the varint written by WriteInt32; if field 5 is
                            // missing, pageSize keeps the value the object already had.
                            obj.pageSize = reader.ReadInt32();
                                break;
                                default:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj9 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj9, reader);
            obj = newObj9;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.FindUserFeedsRequest newObj10 = new AppProtos.FindUserFeedsRequest();
            ProtoReader.NoteObject(newObj10, reader);
            obj = newObj10;
        }
return obj;
}

  
    /// <summary>
    /// Writes payloadSecurity as field 1 and error as field 2, then each feed as its own field 3
    /// record in list order.
    /// </summary>
    private static void WriteFindUserFeedsResponse(AppProtos.FindUserFeedsResponse obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.FindUserFeedsResponse))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindUserFeedsResponse), obj.GetType());
        }
                            AppProtos.PayloadSecurity prop;
                if ((prop = obj.payloadSecurity) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(prop, writer);
        WritePayloadSecurity(prop, writer);
        ProtoWriter.EndSubItem(token, writer);

        }
                        AppProtos.Error prop2;
                if ((prop2 = obj.error) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token2 = ProtoWriter.StartSubItem(prop2, writer);
        WriteError(prop2, writer);
        ProtoWriter.EndSubItem(token2, writer);

        }
                        // A null list and an empty list both write nothing. Otherwise each element
                        // is a separate length-delimited field 3 record, so three feeds produce
                        // three headers, each followed by its own length prefix.
                        List<AppProtos.UserFeed> data;
                if ((data = obj.feeds) != null) {
        foreach (AppProtos.UserFeed prop4 in data)
        {
            AppProtos.UserFeed value = prop4;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token4 = ProtoWriter.StartSubItem(value, writer);
            WriteUserFeed(value, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Follows the same pattern as ReadFindUserBaseInfoResponse, with field 3 holding UserFeed entries
/// read through ReadUserFeed.
/// </summary>
private static AppProtos.FindUserFeedsResponse ReadFindUserFeedsResponse(AppProtos.FindUserFeedsResponse obj, ProtoReader reader)
{
int num;
            int fieldNumber;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsResponse newObj = new AppProtos.FindUserFeedsResponse();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
            SubItemToken token = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newObj2 = ReadPayloadSecurity(obj.payloadSecurity, reader);
        ProtoReader.EndSubItem(token, reader);
        AppProtos.PayloadSecurity security = newObj2;
        if (security != null) obj.payloadSecurity = security;
                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsResponse newObj3 = new AppProtos.FindUserFeedsResponse();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
            SubItemToken token2 = ProtoReader.StartSubItem(reader);
            AppProtos.Error newObj4 = ReadError(obj.error, reader);
        ProtoReader.EndSubItem(token2, reader);
        AppProtos.Error error = newObj4;
        if (error != null) obj.error = error;
                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsResponse newObj5 = new AppProtos.FindUserFeedsResponse();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
                        List<AppProtos.UserFeed> list = obj.feeds;
                        if (list == null) list = new List<AppProtos.UserFeed>();
                    fieldNumber = reader.FieldNumber;
                        do{
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            // ReadUserFeed is handed null, so each record builds a new UserFeed that is appended
            // in wire order.
            AppProtos.UserFeed newObj6 = ReadUserFeed(null, reader);
        ProtoReader.EndSubItem(token3, reader);
        list.Add(newObj6);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                                            break;
                                default:
                if ((object)obj == null) {
            AppProtos.FindUserFeedsResponse newObj7 = new AppProtos.FindUserFeedsResponse();
            ProtoReader.NoteObject(newObj7, reader);
            obj = newObj7;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.FindUserFeedsResponse newObj8 = new AppProtos.FindUserFeedsResponse();
            ProtoReader.NoteObject(newObj8, reader);
            obj = newObj8;
        }
return obj;
}

  
    /// <summary>
    /// Writes zenmetorId as field 1 and status as field 2. The enum is mapped to explicit wire
    /// numbers through a switch on its members, so the encoding depends on the names and not on the
    /// enum's underlying values.
    /// </summary>
    private static void WriteFriendsOnlineStatus(AppProtos.FriendsOnlineStatus obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.FriendsOnlineStatus))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FriendsOnlineStatus), obj.GetType());
        }
                        string prop;
                if ((prop = obj.zenmetorId) == null) {
            
        }
        else if (!prop.Equals("")) {
        // The header 0x0A is followed by the UTF-8 byte length and bytes; "ab" becomes 0A 02 61
        // 62.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(prop, writer);

        }
        else {
        
        }
            
        
        // Offline maps to 0, the wire default, so it is left out; Online writes header 0x10 then
        // 1, and Away writes 0x10 then 2.
        if (obj.status != AppProtos.OnlineStatus.ONLINE)
        {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        switch (obj.status)
    {
        case AppProtos.OnlineStatus.ONLINE:
        ProtoWriter.WriteInt32(0, writer);
            break;
            case AppProtos.OnlineStatus.OFFLINE:
        ProtoWriter.WriteInt32(1, writer);
            break;
            case AppProtos.OnlineStatus.BUSY:
        ProtoWriter.WriteInt32(2, writer);
            break;
            default:
        // A status outside the three named members, for example (OnlineStatus)7, makes
        // ThrowEnumException throw.
        ProtoWriter.ThrowEnumException(writer, obj.status);
            break;
    }
        }
        
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Reads zenmetorId from field 1 and the status enum from field 2, accepting only the wire values
/// 0, 1 and 2.
/// </summary>
private static AppProtos.FriendsOnlineStatus ReadFriendsOnlineStatus(AppProtos.FriendsOnlineStatus obj, ProtoReader reader)
{
// The decoded enum is held in this local, which starts at the enum's default, and is copied into
// obj only after the switch has mapped a known value.
AppProtos.OnlineStatus status = default(AppProtos.OnlineStatus);
int num;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.FriendsOnlineStatus newObj = new AppProtos.FriendsOnlineStatus();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
                    string databound = reader.ReadString();
                    if (databound != null) obj.zenmetorId = databound;
                                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.FriendsOnlineStatus newObj3 = new AppProtos.FriendsOnlineStatus();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
                    int value = reader.ReadInt32();
                    switch (value)
                    {
                case 0: status = AppProtos.OnlineStatus.ONLINE; break;
                case 1: status = AppProtos.OnlineStatus.OFFLINE; break;
                case 2: status = AppProtos.OnlineStatus.BUSY; break;
                // Any other number, for example 3, throws instead of being stored or kept as
                // extension data.
                default: reader.ThrowEnumException(typeof(AppProtos.OnlineStatus), value); break;
                            }
        // The assignment happens only after a valid mapping, so a throwing value never reaches
        // obj.status.
        obj.status = status;
                                break;
                                default:
                if ((object)obj == null) {
            AppProtos.FriendsOnlineStatus newObj5 = new AppProtos.FriendsOnlineStatus();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.FriendsOnlineStatus newObj6 = new AppProtos.FriendsOnlineStatus();
            ProtoReader.NoteObject(newObj6, reader);
            obj = newObj6;
        }
return obj;
}

  
    /// <summary>
    /// Writes payloadSecurity as field 1 and playerId as field 2, then every roomId string as a
    /// separate field 3 record.
    /// </summary>
    private static void WriteGetRoomCribItemRequest(AppProtos.GetRoomCribItemRequest obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.GetRoomCribItemRequest))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.GetRoomCribItemRequest), obj.GetType());
        }
                            AppProtos.PayloadSecurity prop;
                if ((prop = obj.payloadSecurity) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(prop, writer);
        WritePayloadSecurity(prop, writer);
        ProtoWriter.EndSubItem(token, writer);

        }
                        string prop2;
                if ((prop2 = obj.playerId) == null) {
            
        }
        else if (!prop2.Equals("")) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(prop2, writer);

        }
        else {
        
        }
            
        
                        List<string> data;
                // Each room id is written even when it is empty, unlike the single-valued
                // playerId; ["a", ""] yields two field 3 records, the second with length 0.
                if ((data = obj.roomId) != null) {
        foreach (string prop_rep in data)
        {
            string value = prop_rep;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(value, writer);
        }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Reads field 1 as a PayloadSecurity, field 2 as playerId and consecutive field 3 records as room
/// id strings.
/// </summary>
private static AppProtos.GetRoomCribItemRequest ReadGetRoomCribItemRequest(AppProtos.GetRoomCribItemRequest obj, ProtoReader reader)
{
int num;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemRequest newObj = new AppProtos.GetRoomCribItemRequest();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
            SubItemToken token = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newObj2 = ReadPayloadSecurity(obj.payloadSecurity, reader);
        ProtoReader.EndSubItem(token, reader);
        AppProtos.PayloadSecurity security = newObj2;
        if (security != null) obj.payloadSecurity = security;
                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemRequest newObj3 = new AppProtos.GetRoomCribItemRequest();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
                    string databound = reader.ReadString();
                    if (databound != null) obj.playerId = databound;
                                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemRequest newObj5 = new AppProtos.GetRoomCribItemRequest();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
                        List<string> list = obj.roomId;
                        if (list == null) list = new List<string>();
                    // Strings are read directly without a sub-item because each one is a single
                    // length-delimited value; further field 3 headers that follow right away are
                    // consumed by TryReadFieldHeader.
                    int fieldNumber = reader.FieldNumber;
                        do{
            list.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                                            break;
                                default:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemRequest newObj6 = new AppProtos.GetRoomCribItemRequest();
            ProtoReader.NoteObject(newObj6, reader);
            obj = newObj6;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.GetRoomCribItemRequest newObj7 = new AppProtos.GetRoomCribItemRequest();
            ProtoReader.NoteObject(newObj7, reader);
            obj = newObj7;
        }
return obj;
}

    /// <summary>
    /// Uses the same layout as WriteFindUserFeedsResponse, writing the RoomCribItem entries of
    /// cribRoomData as repeated field 3, each wrapped in its own sub-item.
    /// </summary>
    private static void WriteGetRoomCribItemResponse(AppProtos.GetRoomCribItemResponse obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.GetRoomCribItemResponse))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.GetRoomCribItemResponse), obj.GetType());
        }
                            AppProtos.PayloadSecurity prop;
                if ((prop = obj.payloadSecurity) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(prop, writer);
        WritePayloadSecurity(prop, writer);
        ProtoWriter.EndSubItem(token, writer);

        }
                        AppProtos.Error prop2;
                if ((prop2 = obj.error) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        SubItemToken token2 = ProtoWriter.StartSubItem(prop2, writer);
        WriteError(prop2, writer);
        ProtoWriter.EndSubItem(token2, writer);

        }
                        List<AppProtos.RoomCribItem> data;
                if ((data = obj.cribRoomData) != null) {
        foreach (AppProtos.RoomCribItem prop4 in data)
        {
            AppProtos.RoomCribItem value = prop4;
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token4 = ProtoWriter.StartSubItem(value, writer);
            WriteRoomCribItem(value, writer);
            ProtoWriter.EndSubItem(token4, writer);
        }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Counterpart of WriteGetRoomCribItemResponse: each field 3 record becomes a new RoomCribItem from
/// ReadRoomCribItem, appended in wire order.
/// </summary>
private static AppProtos.GetRoomCribItemResponse ReadGetRoomCribItemResponse(AppProtos.GetRoomCribItemResponse obj, ProtoReader reader)
{
int num;
            int fieldNumber;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemResponse newObj = new AppProtos.GetRoomCribItemResponse();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
            SubItemToken token = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newObj2 = ReadPayloadSecurity(obj.payloadSecurity, reader);
        ProtoReader.EndSubItem(token, reader);
        AppProtos.PayloadSecurity security = newObj2;
        if (security != null) obj.payloadSecurity = security;
                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemResponse newObj3 = new AppProtos.GetRoomCribItemResponse();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
            SubItemToken token2 = ProtoReader.StartSubItem(reader);
            AppProtos.Error newObj4 = ReadError(obj.error, reader);
        ProtoReader.EndSubItem(token2, reader);
        AppProtos.Error error = newObj4;
        if (error != null) obj.error = error;
                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemResponse newObj5 = new AppProtos.GetRoomCribItemResponse();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
                        List<AppProtos.RoomCribItem> list = obj.cribRoomData;
                        if (list == null) list = new List<AppProtos.RoomCribItem>();
                    fieldNumber = reader.FieldNumber;
                        do{
            SubItemToken token3 = ProtoReader.StartSubItem(reader);
            AppProtos.RoomCribItem newObj6 = ReadRoomCribItem(null, reader);
        ProtoReader.EndSubItem(token3, reader);
        list.Add(newObj6);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                                            break;
                                default:
                if ((object)obj == null) {
            AppProtos.GetRoomCribItemResponse newObj7 = new AppProtos.GetRoomCribItemResponse();
            ProtoReader.NoteObject(newObj7, reader);
            obj = newObj7;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.GetRoomCribItemResponse newObj8 = new AppProtos.GetRoomCribItemResponse();
            ProtoReader.NoteObject(newObj8, reader);
            obj = newObj8;
        }
return obj;
}

    
    /// <summary>
    /// Writes zenmetorId as field 1, the currentClothing bytes as field 2 and username as field 3.
    /// </summary>
    private static void WriteZenmetorIdClothing(AppProtos.ZenmetorIdClothing obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.ZenmetorIdClothing))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.ZenmetorIdClothing), obj.GetType());
        }
                        string prop;
                if ((prop = obj.zenmetorId) == null) {
            
        }
        else if (!prop.Equals("")) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(prop, writer);

        }
        else {
        
        }
            
        
                        byte[] prop4;
                // Unlike the strings, the byte array is checked only for null, so an empty array
                // is still written as field 2 with length 0, giving the bytes 0x12 0x00.
                if ((prop4 = obj.currentClothing) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteBytes(prop4, writer);

        }
        
                        string prop6;
                if ((prop6 = obj.username) == null) {
            
        }
        else if (!prop6.Equals("")) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoWriter.WriteString(prop6, writer);

        }
        else {
        
        }
            
        
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
  
/// <summary>
/// Reads zenmetorId from field 1, clothing bytes from field 2 and username from field 3, merging
/// into obj when one is supplied.
/// </summary>
private static AppProtos.ZenmetorIdClothing ReadZenmetorIdClothing(AppProtos.ZenmetorIdClothing obj, ProtoReader reader)
{
int num;
                while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num){
                case 1:
                if ((object)obj == null) {
            AppProtos.ZenmetorIdClothing newObj = new AppProtos.ZenmetorIdClothing();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
                    string databound = reader.ReadString();
                    if (databound != null) obj.zenmetorId = databound;
                                break;
                case 2:
                if ((object)obj == null) {
            AppProtos.ZenmetorIdClothing newObj3 = new AppProtos.ZenmetorIdClothing();
            ProtoReader.NoteObject(newObj3, reader);
            obj = newObj3;
        }
                            // AppendBytes adds the field's bytes to the end of the existing array.
                            // Two field 2 records of 3 and 4 bytes therefore give a 7-byte
                            // currentClothing rather than only the last record.
                            byte[] clothing = ProtoReader.AppendBytes(obj.currentClothing, reader);
                    if(clothing!=null) obj.currentClothing = clothing;
                                break;
                case 3:
                if ((object)obj == null) {
            AppProtos.ZenmetorIdClothing newObj4 = new AppProtos.ZenmetorIdClothing();
            ProtoReader.NoteObject(newObj4, reader);
            obj = newObj4;
        }
                    string databound2 = reader.ReadString();
                    if (databound2 != null) obj.username = databound2;
                                break;
                                default:
                if ((object)obj == null) {
            AppProtos.ZenmetorIdClothing newObj5 = new AppProtos.ZenmetorIdClothing();
            ProtoReader.NoteObject(newObj5, reader);
            obj = newObj5;
        }
            reader.AppendExtensionData((IExtensible)obj);
                break;
                }        }
        if ((object)obj == null) {
            AppProtos.ZenmetorIdClothing newObj6 = new AppProtos.ZenmetorIdClothing();
            ProtoReader.NoteObject(newObj6, reader);
            obj = newObj6;
        }
return obj;
}

    
    /// <summary>
    /// Writes the five purchase strings as fields 1 to 5, leaving out null or empty ones, then
    /// analyticsData as field 6 and identifier as field 7, each nested message in its own sub-item.
    /// </summary>
    private static void WriteGoogleplayIapValidationRequest(AppProtos.GoogleplayIapValidationRequest obj, ProtoWriter writer) {
        if (object.ReferenceEquals(obj.GetType(), typeof(AppProtos.GoogleplayIapValidationRequest))) {}
        else {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.GoogleplayIapValidationRequest), obj.GetType());
        }
                        string prop;
                if ((prop = obj.orderId) == null) {
            
        }
        else if (!prop.Equals("")) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(prop, writer);

        }
        else {
        
        }
            
        
                        string prop2;
                if ((prop2 = obj.productId) == null) {
            
        }
        else if (!prop2.Equals("")) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(prop2, writer);

        }
        else {
        
        }
            
        
                        string prop4;
                if ((prop4 = obj.packageName) == null) {
            
        }
        else if (!prop4.Equals("")) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        ProtoWriter.WriteString(prop4, writer);

        }
        else {
        
        }
            
        
                        string prop6;
                // As with the other strings, an empty purchaseToken is written exactly like a
                // missing one, so the receiving side sees no field 4 in either case.
                if ((prop6 = obj.purchaseToken) == null) {
            
        }
        else if (!prop6.Equals("")) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(prop6, writer);

        }
        else {
        
        }
            
        
                        string prop8;
                if ((prop8 = obj.developerPayload) == null) {
            
        }
        else if (!prop8.Equals("")) {
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        ProtoWriter.WriteString(prop8, writer);

        }
        else {
        
        }
            
        
                        // Nested messages are written whenever they are non-null. Even if
                        // WriteAnalyticsDataV2 emits nothing, the header 0x32 and a zero length
                        // are still written.
                        AppProtos.AnalyticsDataV2 prop9;
                if ((prop9 = obj.analyticsData) == null) {
            
        }
        else {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(prop9, writer);
        WriteAnalyticsDataV2(prop9, writer);
        ProtoWriter.EndSubItem(token, writer);

        }
                        AppProtos.IdentifierV2 prop10;
                if ((prop10 = obj.identifier) == null) {
            
        }
        else {
        // The header for field 7 with the length-delimited wire type is (7 << 3) | 2 = 0x3A.
        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
        SubItemToken token2 = ProtoWriter.StartSubItem(prop10, writer);
        WriteIdentifierV2(prop10, writer);
        ProtoWriter.EndSubItem(token2, writer);

        }
        // Extension data comes after field 7, keeping every known field ahead of any preserved
        // unknown ones.
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
        }
}
