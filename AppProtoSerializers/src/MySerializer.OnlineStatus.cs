/*
 * Converts the app's messages to and from the protobuf wire format by hand, with one static Write
 * and Read method per message or enum. Writers emit each set field as a header plus a value, and
 * wrap nested messages in length-delimited sub-items that the matching nested writer fills.
 * Readers loop over field headers until the current message ends, dispatch on the field number,
 * and recurse into nested readers between StartSubItem and EndSubItem. Unknown fields are kept as
 * extension data and re-emitted after the known fields on write, so they survive a read followed
 * by a write.
 */
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Reads an OnlineStatusRequest where field 1 is a nested PayloadSecurity and field 2 is a
    /// repeated string; any other field goes to extension data. An instance passed in is filled in
    /// place, so a second message can be merged into an existing object.
    /// </summary>
    private static OnlineStatusRequest ReadOnlineStatusRequest(OnlineStatusRequest instance, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero once the current message or
        // sub-item has no bytes left, which ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Field 1 is handled after this block. Every other branch ends in continue, so only
            // field 1 reaches the security-reading code below.
            if (num != 1)
            {
                if (num == 2)
                {
                    if (instance == null)
                    {
                        // The instance is created only when the first field arrives. NoteObject
                        // registers the new object with the reader for protobuf-net's reference
                        // tracking before any of its fields are filled.
                        ProtoReader.NoteObject(instance = new OnlineStatusRequest(), reader);
                    }
                    List<string> zenmetorIds = instance.zenmetorIds;
                    if (zenmetorIds == null)
                    {
                        zenmetorIds = new List<string>();
                    }
                    // Each element of the repeated field carries its own header on the wire, so
                    // the field number is kept to recognise the next element.
                    int fieldNumber = reader.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it repeats this field
                    // number. For example, the bytes 0x12 0x01 'a' 0x12 0x01 'b' yield two strings
                    // in one pass, while a header for another field is left for the outer loop.
                    do
                    {
                        zenmetorIds.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new OnlineStatusRequest(), reader);
                    }
                    // An unrecognised field is stored in the instance's extension data rather than
                    // dropped, so a later write can put it back on the wire.
                    reader.AppendExtensionData(instance);
                }
                continue;
            }
            if (instance == null)
            {
                ProtoReader.NoteObject(instance = new OnlineStatusRequest(), reader);
            }
            PayloadSecurity payloadSecurity = instance.payloadSecurity;
            // StartSubItem reads the nested message's length prefix and limits the reader to those
            // bytes. The returned token must be handed to EndSubItem to restore the outer limit,
            // so the two calls always stay paired around the nested read.
            SubItemToken securityToken = ProtoReader.StartSubItem(reader);
            // The current payloadSecurity is passed in. When field 1 appears more than once, the
            // later occurrence merges into the same object instead of replacing it.
            PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
            ProtoReader.EndSubItem(securityToken, reader);
            if (readSecurity != null)
            {
                instance.payloadSecurity = readSecurity;
            }
        }
        // A message with no fields at all still gets a fresh instance here, so this reader never
        // returns null.
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new OnlineStatusRequest(), reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes fields in ascending order: 1 is the security data, 2 is one sub-message per friend
    /// status, and 3 is the error. Null members are left out entirely.
    /// </summary>
    private static void WriteOnlineStatusResponse(OnlineStatusResponse instance, ProtoWriter writer)
    {
        // Only the exact OnlineStatusResponse type is accepted. An instance of a derived type
        // throws here, because this writer knows only the declared fields.
        if (instance?.GetType() != typeof(OnlineStatusResponse))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OnlineStatusResponse), instance.GetType());
        }
        PayloadSecurity payloadSecurity = instance.payloadSecurity;
        if (payloadSecurity != null)
        {
            // WireType.String marks the field as length-delimited. The nested message's length
            // prefix is completed when EndSubItem closes the token.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<FriendsOnlineStatus> friendsOnlineStatus = instance.friendsOnlineStatus;
        if (friendsOnlineStatus != null)
        {
            // Each list element is written as its own field 2 entry rather than as a packed block,
            // which matches the element-by-element loop in the reader. An empty list writes
            // nothing, the same as a null one.
            foreach (FriendsOnlineStatus item in friendsOnlineStatus)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                WriteFriendsOnlineStatus(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Error error = instance.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data captured when this object was read is written after all known fields.
        ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Field numbers here are 1 for security, 2 for repeated FriendsOnlineStatus and 3 for Error.
    /// Anything else becomes extension data.
    /// </summary>
    private static OnlineStatusResponse ReadOnlineStatusResponse(OnlineStatusResponse instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num == 2)
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new OnlineStatusResponse(), reader);
                    }
                    List<FriendsOnlineStatus> friendsOnlineStatus = instance.friendsOnlineStatus;
                    if (friendsOnlineStatus == null)
                    {
                        friendsOnlineStatus = new List<FriendsOnlineStatus>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<FriendsOnlineStatus> list = friendsOnlineStatus;
                        SubItemToken itemToken = ProtoReader.StartSubItem(reader);
                        // Each list element is read into a new object, because null is passed as
                        // the target. The single security and error fields instead merge into
                        // their existing values.
                        FriendsOnlineStatus item = ReadFriendsOnlineStatus(null, reader);
                        ProtoReader.EndSubItem(itemToken, reader);
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                if (num == 3)
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new OnlineStatusResponse(), reader);
                    }
                    Error error = instance.error;
                    SubItemToken errorToken = ProtoReader.StartSubItem(reader);
                    // Passing the current error lets a repeated field 3 merge into one Error
                    // object. A plain overwrite would lose the fields of the earlier occurrence.
                    Error readError = ReadError(error, reader);
                    ProtoReader.EndSubItem(errorToken, reader);
                    if (readError != null)
                    {
                        instance.error = readError;
                    }
                    continue;
                }
                if (instance == null)
                {
                    ProtoReader.NoteObject(instance = new OnlineStatusResponse(), reader);
                }
                reader.AppendExtensionData(instance);
                // Unknown fields end here, so only field 1 falls through to the security code
                // below.
                continue;
            }
            if (instance == null)
            {
                ProtoReader.NoteObject(instance = new OnlineStatusResponse(), reader);
            }
            PayloadSecurity payloadSecurity = instance.payloadSecurity;
            SubItemToken securityToken = ProtoReader.StartSubItem(reader);
            PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
            ProtoReader.EndSubItem(securityToken, reader);
            if (readSecurity != null)
            {
                instance.payloadSecurity = readSecurity;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new OnlineStatusResponse(), reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes an OperateType as a field 1 varint. Only codes 1 through 9 are accepted, so the zero
    /// default or any other value reaches ThrowEnumException. For example, code 3 becomes the bytes
    /// 0x08 0x03, where 0x08 is field 1 with wire type 0.
    /// </summary>
    private static void WriteOperateType(OperateType value, ProtoWriter writer)
    {
        // The header is written before the value is checked. An invalid value therefore throws
        // after the header is already in the output.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case (OperateType)1:
                {
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                }
            case (OperateType)2:
                {
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                }
            case (OperateType)3:
                {
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                }
            case (OperateType)4:
                {
                    ProtoWriter.WriteInt32(4, writer);
                    break;
                }
            case (OperateType)5:
                {
                    ProtoWriter.WriteInt32(5, writer);
                    break;
                }
            case (OperateType)6:
                {
                    ProtoWriter.WriteInt32(6, writer);
                    break;
                }
            case (OperateType)7:
                {
                    ProtoWriter.WriteInt32(7, writer);
                    break;
                }
            case (OperateType)8:
                {
                    ProtoWriter.WriteInt32(8, writer);
                    break;
                }
            case (OperateType)9:
                {
                    ProtoWriter.WriteInt32(9, writer);
                    break;
                }
            default:
                {
                    ProtoWriter.ThrowEnumException(writer, value);
                    break;
                }
        }
    }

    /// <summary>
    /// Reads the varint that follows an already consumed header and maps codes 1 through 9 back one
    /// to one. Zero or any other code throws instead of returning a default.
    /// </summary>
    private static OperateType ReadOperateType(OperateType value, ProtoReader reader)
    {
        // result keeps the default only until a matching case sets it. Every path that doesn't
        // match ends in the throw below.
        OperateType result = default(OperateType);
        int num = reader.ReadInt32();
        switch (num)
        {
            case 1:
                {
                    result = (OperateType)1;
                    break;
                }
            case 2:
                {
                    result = (OperateType)2;
                    break;
                }
            case 3:
                {
                    result = (OperateType)3;
                    break;
                }
            case 4:
                {
                    result = (OperateType)4;
                    break;
                }
            case 5:
                {
                    result = (OperateType)5;
                    break;
                }
            case 6:
                {
                    result = (OperateType)6;
                    break;
                }
            case 7:
                {
                    result = (OperateType)7;
                    break;
                }
            case 8:
                {
                    result = (OperateType)8;
                    break;
                }
            case 9:
                {
                    result = (OperateType)9;
                    break;
                }
            default:
                {
                    reader.ThrowEnumException(typeof(OperateType), num);
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Same pattern as the OperateType writer, with five accepted codes. For example, code 5 is
    /// written as 0x08 0x05, and zero or 6 throws.
    /// </summary>
    private static void WriteOsEnum(OsEnum value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case (OsEnum)1:
                {
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                }
            case (OsEnum)2:
                {
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                }
            case (OsEnum)3:
                {
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                }
            case (OsEnum)4:
                {
                    ProtoWriter.WriteInt32(4, writer);
                    break;
                }
            case (OsEnum)5:
                {
                    ProtoWriter.WriteInt32(5, writer);
                    break;
                }
            default:
                {
                    ProtoWriter.ThrowEnumException(writer, value);
                    break;
                }
        }
    }

    /// <summary>
    /// Accepts codes 1 through 5. Anything else, including 0, throws through the reader, which
    /// reports the enum type and the offending number.
    /// </summary>
    private static OsEnum ReadOsEnum(OsEnum value, ProtoReader reader)
    {
        OsEnum result = default(OsEnum);
        int num = reader.ReadInt32();
        switch (num)
        {
            case 1:
                {
                    result = (OsEnum)1;
                    break;
                }
            case 2:
                {
                    result = (OsEnum)2;
                    break;
                }
            case 3:
                {
                    result = (OsEnum)3;
                    break;
                }
            case 4:
                {
                    result = (OsEnum)4;
                    break;
                }
            case 5:
                {
                    result = (OsEnum)5;
                    break;
                }
            default:
                {
                    reader.ThrowEnumException(typeof(OsEnum), num);
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Writes field 1 userId, 2 zenmetorId, 3 sessionKey and 4 syncSeq in that order. Null or empty
    /// strings and a syncSeq of zero are left out, so an all-default object writes only its
    /// extension data, if any.
    /// </summary>
    private static void WritePayloadSecurity(PayloadSecurity instance, ProtoWriter writer)
    {
        if (instance?.GetType() != typeof(PayloadSecurity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PayloadSecurity), instance.GetType());
        }
        string userId = instance.userId;
        // Both null and "" are skipped. On read the two cases can't be told apart: the member just
        // keeps the value a newly created instance starts with.
        if (userId != null && userId != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(userId, writer);
        }
        string zenmetorId = instance.zenmetorId;
        if (zenmetorId != null && zenmetorId != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(zenmetorId, writer);
        }
        string sessionKey = instance.sessionKey;
        if (sessionKey != null && sessionKey != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(sessionKey, writer);
        }
        ulong syncSeq = instance.syncSeq;
        if (syncSeq != 0)
        {
            // syncSeq is an unsigned varint written seven bits per byte, low bits first. For
            // example, 300 is written as header 0x20 followed by 0xAC 0x02.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(syncSeq, writer);
        }
        ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Dispatches through nested not-equal tests: 1 is userId, 2 zenmetorId, 3 sessionKey and 4
    /// syncSeq, and anything else becomes extension data. A field repeated in the stream overwrites
    /// the earlier value, so the last occurrence wins.
    /// </summary>
    private static PayloadSecurity ReadPayloadSecurity(PayloadSecurity instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num == 4)
                        {
                            if (instance == null)
                            {
                                ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
                            }
                            // The full 64-bit value is read, so any syncSeq the writer produced
                            // round-trips unchanged.
                            ulong syncSeq = reader.ReadUInt64();
                            instance.syncSeq = syncSeq;
                        }
                        else
                        {
                            if (instance == null)
                            {
                                ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
                            }
                            reader.AppendExtensionData(instance);
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
                        }
                        string sessionKey = reader.ReadString();
                        // Only a non-null string is assigned; otherwise the member keeps its
                        // current value.
                        if (sessionKey != null)
                        {
                            instance.sessionKey = sessionKey;
                        }
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
                    }
                    string zenmetorId = reader.ReadString();
                    if (zenmetorId != null)
                    {
                        instance.zenmetorId = zenmetorId;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
                }
                string userId = reader.ReadString();
                if (userId != null)
                {
                    instance.userId = userId;
                }
            }
        }
        // The same lazy-creation rule applies: an empty sub-message still yields a new
        // PayloadSecurity with every member at its initial value.
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new PayloadSecurity(), reader);
        }
        return instance;
    }

    /// <summary>
    /// Accepts the four codes 1 through 4. The zero default throws, just as it does for the other
    /// enums here.
    /// </summary>
    private static void WritePriority(Priority value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case (Priority)1:
                {
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                }
            case (Priority)2:
                {
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                }
            case (Priority)3:
                {
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                }
            case (Priority)4:
                {
                    ProtoWriter.WriteInt32(4, writer);
                    break;
                }
            default:
                {
                    ProtoWriter.ThrowEnumException(writer, value);
                    break;
                }
        }
    }

    /// <summary>
    /// Maps wire codes 1 through 4 back to Priority. An unknown code throws through the reader
    /// instead of being stored as a default.
    /// </summary>
    private static Priority ReadPriority(Priority value, ProtoReader reader)
    {
        Priority result = default(Priority);
        int num = reader.ReadInt32();
        switch (num)
        {
            case 1:
                {
                    result = (Priority)1;
                    break;
                }
            case 2:
                {
                    result = (Priority)2;
                    break;
                }
            case 3:
                {
                    result = (Priority)3;
                    break;
                }
            case 4:
                {
                    result = (Priority)4;
                    break;
                }
            default:
                {
                    reader.ThrowEnumException(typeof(Priority), num);
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Writes field 1 as the security sub-message and field 2 as one sub-message per Album, filled
    /// by WriteAlbum. Extension data comes last.
    /// </summary>
    private static void WritePublishAlbumsRequest(PublishAlbumsRequest instance, ProtoWriter writer)
    {
        if (instance?.GetType() != typeof(PublishAlbumsRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PublishAlbumsRequest), instance.GetType());
        }
        PayloadSecurity payloadSecurity = instance.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<Album> albums = instance.albums;
        if (albums != null)
        {
            // An empty albums list writes nothing, the same as a null list, so a reader sees no
            // field 2 in either case.
            foreach (Album item in albums)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                WriteAlbum(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Mirrors the request writer: field 1 merges into the existing security object, and field 2 is
    /// read as a run of Album sub-messages.
    /// </summary>
    private static PublishAlbumsRequest ReadPublishAlbumsRequest(PublishAlbumsRequest instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num == 2)
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new PublishAlbumsRequest(), reader);
                    }
                    List<Album> albums = instance.albums;
                    if (albums == null)
                    {
                        albums = new List<Album>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<Album> list = albums;
                        SubItemToken itemToken = ProtoReader.StartSubItem(reader);
                        // Every album gets a new object, because null is passed as the target.
                        // Albums never merge with each other, even when they are adjacent on the
                        // wire.
                        Album item = ReadAlbum(null, reader);
                        ProtoReader.EndSubItem(itemToken, reader);
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new PublishAlbumsRequest(), reader);
                    }
                    reader.AppendExtensionData(instance);
                }
                continue;
            }
            if (instance == null)
            {
                ProtoReader.NoteObject(instance = new PublishAlbumsRequest(), reader);
            }
            PayloadSecurity payloadSecurity = instance.payloadSecurity;
            SubItemToken securityToken = ProtoReader.StartSubItem(reader);
            PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
            ProtoReader.EndSubItem(securityToken, reader);
            if (readSecurity != null)
            {
                instance.payloadSecurity = readSecurity;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new PublishAlbumsRequest(), reader);
        }
        return instance;
    }

    /// <summary>
    /// The numbering differs from OnlineStatusResponse: here the error is field 2 and the list is
    /// field 3. The two layouts can't share reading or writing code without mixing up fields.
    /// </summary>
    private static void WritePublishAlbumsResponse(PublishAlbumsResponse instance, ProtoWriter writer)
    {
        if (instance?.GetType() != typeof(PublishAlbumsResponse))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PublishAlbumsResponse), instance.GetType());
        }
        PayloadSecurity payloadSecurity = instance.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Error error = instance.error;
        if (error != null)
        {
            // Error is written before the albums to keep the fields in ascending number order,
            // which matches the order the reader expects most often; it also accepts them in any
            // order.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<Album> albums = instance.albums;
        if (albums != null)
        {
            foreach (Album item in albums)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                WriteAlbum(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Reads field 1 as security, field 2 as an Error merged into the existing one, and field 3 as
    /// repeated Album sub-messages. Other fields become extension data.
    /// </summary>
    private static PublishAlbumsResponse ReadPublishAlbumsResponse(PublishAlbumsResponse instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num == 3)
                    {
                        if (instance == null)
                        {
                            ProtoReader.NoteObject(instance = new PublishAlbumsResponse(), reader);
                        }
                        List<Album> albums = instance.albums;
                        if (albums == null)
                        {
                            albums = new List<Album>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<Album> list = albums;
                            SubItemToken itemToken = ProtoReader.StartSubItem(reader);
                            Album item = ReadAlbum(null, reader);
                            ProtoReader.EndSubItem(itemToken, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        if (instance == null)
                        {
                            ProtoReader.NoteObject(instance = new PublishAlbumsResponse(), reader);
                        }
                        reader.AppendExtensionData(instance);
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new PublishAlbumsResponse(), reader);
                    }
                    Error error = instance.error;
                    SubItemToken errorToken = ProtoReader.StartSubItem(reader);
                    Error readError = ReadError(error, reader);
                    ProtoReader.EndSubItem(errorToken, reader);
                    if (readError != null)
                    {
                        instance.error = readError;
                    }
                }
                // Fields 2 and 3 and unknown fields all continue here, so only field 1 falls
                // through to the security code below.
                continue;
            }
            if (instance == null)
            {
                ProtoReader.NoteObject(instance = new PublishAlbumsResponse(), reader);
            }
            PayloadSecurity payloadSecurity = instance.payloadSecurity;
            SubItemToken securityToken = ProtoReader.StartSubItem(reader);
            PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
            ProtoReader.EndSubItem(securityToken, reader);
            if (readSecurity != null)
            {
                instance.payloadSecurity = readSecurity;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new PublishAlbumsResponse(), reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes the key as field 1, skipped when null or empty, then each album id as a separate
    /// field 2 string. For example, ["a","b"] becomes 0x12 0x01 'a' 0x12 0x01 'b' after the key.
    /// </summary>
    private static void WriteRankLeaderboard(RankLeaderboard instance, ProtoWriter writer)
    {
        if (instance?.GetType() != typeof(RankLeaderboard))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RankLeaderboard), instance.GetType());
        }
        string key = instance.key;
        if (key != null && key != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        List<string> albumIds = instance.albumIds;
        if (albumIds != null)
        {
            foreach (string item in albumIds)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(item, writer);
            }
        }
        ProtoWriter.AppendExtensionData(instance, writer);
    }

    /// <summary>
    /// Reads field 1 as the key, where the last occurrence wins, and field 2 as album ids appended
    /// in wire order. Any other field goes to extension data.
    /// </summary>
    private static RankLeaderboard ReadRankLeaderboard(RankLeaderboard instance, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num == 2)
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new RankLeaderboard(), reader);
                    }
                    List<string> albumIds = instance.albumIds;
                    if (albumIds == null)
                    {
                        albumIds = new List<string>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Strings are read one per header. A run of ids split by another field
                        // resumes in a later pass of the outer loop.
                        albumIds.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    if (instance == null)
                    {
                        ProtoReader.NoteObject(instance = new RankLeaderboard(), reader);
                    }
                    reader.AppendExtensionData(instance);
                }
                continue;
            }
            if (instance == null)
            {
                ProtoReader.NoteObject(instance = new RankLeaderboard(), reader);
            }
            string key = reader.ReadString();
            if (key != null)
            {
                instance.key = key;
            }
        }
        if (instance == null)
        {
            ProtoReader.NoteObject(instance = new RankLeaderboard(), reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes entries first as field 1 sub-messages, then the key as field 2, then three Int64
    /// varints as fields 3 to 5. A value of zero is skipped for each of them.
    /// </summary>
    private static void WriteRankLeaderboardList(RankLeaderboardList instance, ProtoWriter writer)
    {
        if (instance?.GetType() != typeof(RankLeaderboardList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RankLeaderboardList), instance.GetType());
        }
        List<LeaderboardEntry> leaderboardEntries = instance.leaderboardEntries;
        if (leaderboardEntries != null)
        {
            foreach (LeaderboardEntry item in leaderboardEntries)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                WriteLeaderboardEntry(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        string key = instance.key;
        if (key != null && key != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(key, writer);
        }
        long dateCreated = instance.dateCreated;
        // Zero is the omission marker, so a reader can't tell a date value of zero from one that
        // was never set.
        if (dateCreated != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // WriteInt64 encodes a varint, so a negative value is sign-extended to 64 bits and
            // takes ten bytes on the wire.
            ProtoWriter.WriteInt64(dateCreated, writer);
        }
        long dateEnd = instance.dateEnd;
        if (dateEnd != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(dateEnd, writer);
        }
        long dateReward = instance.dateReward;
        if (dateReward != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(dateReward, writer);
        }
        // Extension data from an earlier read is written last, after all five known fields.
        ProtoWriter.AppendExtensionData(instance, writer);
    }
}
