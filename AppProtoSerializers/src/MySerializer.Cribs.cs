/*
 * Serializes and deserializes several protobuf message types with protobuf-net's low-level
 * ProtoWriter and ProtoReader API: CreateGuildResponse, CreateUserFeedRequest,
 * CreateUserFeedResponse, CribItem, CribRequest, CribResponse, and the writing side of Currency.
 * Each Write method emits a field header (field number plus wire type) before each value that is
 * present and not at its default, wraps nested messages in StartSubItem/EndSubItem, and ends with
 * any retained extension data. Each Read method loops over field headers, dispatches on the field
 * number, and creates the target object only when the first field arrives. Unknown fields go to
 * extension data, so a read followed by a write can carry them through. Nested messages are
 * handled by calls to sibling methods on this partial class, such as WritePayloadSecurity and
 * ReadError.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using AppProtos;
public sealed partial class MySerializer : TypeModel  {
    /// <summary>
    /// Writes fields 1 (payloadSecurity), 2 (guild) and 3 (retVal) in ascending order. A field
    /// whose value is null, or a retVal of SUCCESS, produces no bytes.
    /// </summary>
    private static void WriteCreateGuildResponse(AppProtos.CreateGuildResponse obj, ProtoWriter writer)
    {
        // The field list below covers exactly this type, so an instance of a derived type is
        // rejected instead of being written with its extra members dropped.
        if((object)obj.GetType() != typeof(AppProtos.CreateGuildResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CreateGuildResponse), obj.GetType());
        AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
        if(tmp != null) {
            // WireType.String is protobuf's length-delimited type, which nested messages use. A
            // null sub-message writes neither header nor body, so the reader leaves the property
            // as it was.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The token from StartSubItem must be passed to the matching EndSubItem after the
            // nested write, because the writer uses that pair to produce the length prefix of the
            // nested body.
            SubItemToken stoken = ProtoWriter.StartSubItem(tmp, writer);
            WritePayloadSecurity(tmp, writer);
            ProtoWriter.EndSubItem(stoken, writer);
        }
        AppProtos.Guild tmp2 = obj.guild;
        if(tmp2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken stoken2 = ProtoWriter.StartSubItem(tmp2, writer);
            WriteGuild(tmp2, writer);
            ProtoWriter.EndSubItem(stoken2, writer);
        }
        AppProtos.GuildCode code = obj.retVal;
        // SUCCESS is treated as the default and is not written, so a response with no field 3
        // reads back as whatever retVal the new object starts with. For example, GUILD_IS_FULL
        // writes the header for field 3 as a varint, followed by the value 23.
        if(code != AppProtos.GuildCode.SUCCESS) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            // Each wire number comes from this explicit table and not from the enum's underlying
            // value, so this switch and the one in ReadCreateGuildResponse must stay mirror images
            // of each other.
            switch(code)
            {
                case AppProtos.GuildCode.SUCCESS:
                ProtoWriter.WriteInt32(1, writer);
                break;
                case AppProtos.GuildCode.UNKNOW_REQ:
                ProtoWriter.WriteInt32(2, writer);
                break;
                case AppProtos.GuildCode.ILLEGAL:
                ProtoWriter.WriteInt32(3, writer);
                break;
                case AppProtos.GuildCode.ALREADY_EXIST:
                ProtoWriter.WriteInt32(4, writer);
                break;
                case AppProtos.GuildCode.ALREADY_IN_GUILD:
                ProtoWriter.WriteInt32(5, writer);
                break;
                case AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER:
                ProtoWriter.WriteInt32(6, writer);
                break;
                case AppProtos.GuildCode.GUILD_NOT_EXIST:
                ProtoWriter.WriteInt32(7, writer);
                break;
                case AppProtos.GuildCode.WAIT_FOR_APPROVED:
                ProtoWriter.WriteInt32(8, writer);
                break;
                case AppProtos.GuildCode.NOT_IN_GUILD:
                ProtoWriter.WriteInt32(9, writer);
                break;
                case AppProtos.GuildCode.INVALID_GUILD_NAME:
                ProtoWriter.WriteInt32(10, writer);
                break;
                case AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER:
                ProtoWriter.WriteInt32(11, writer);
                break;
                case AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD:
                ProtoWriter.WriteInt32(12, writer);
                break;
                case AppProtos.GuildCode.NOT_IN_APPLICATION:
                ProtoWriter.WriteInt32(13, writer);
                break;
                case AppProtos.GuildCode.INVALID_APPLICATION:
                ProtoWriter.WriteInt32(14, writer);
                break;
                case AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT:
                ProtoWriter.WriteInt32(15, writer);
                break;
                case AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED:
                ProtoWriter.WriteInt32(16, writer);
                break;
                case AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED:
                ProtoWriter.WriteInt32(17, writer);
                break;
                case AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED:
                ProtoWriter.WriteInt32(18, writer);
                break;
                case AppProtos.GuildCode.NEED_UPDATE:
                ProtoWriter.WriteInt32(19, writer);
                break;
                case AppProtos.GuildCode.NO_UPDATE:
                ProtoWriter.WriteInt32(20, writer);
                break;
                case AppProtos.GuildCode.IS_BANNED:
                ProtoWriter.WriteInt32(21, writer);
                break;
                case AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD:
                ProtoWriter.WriteInt32(22, writer);
                break;
                case AppProtos.GuildCode.GUILD_IS_FULL:
                ProtoWriter.WriteInt32(23, writer);
                break;
                case AppProtos.GuildCode.SERVER_IS_BUSY:
                ProtoWriter.WriteInt32(24, writer);
                break;
                default:
                // A GuildCode value with no entry in the table, such as one produced by casting an
                // arbitrary int, cannot be encoded and raises an enum exception.
                ProtoWriter.ThrowEnumException(writer, code);
                break;
            }
        }
        // Extension data is written after the known fields, which replays any unknown fields
        // captured when the object was read.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields into obj, or into a new instance if obj is null, and returns that instance.
    /// Passing an existing object merges the incoming fields into it instead of replacing it.
    /// </summary>
    private static AppProtos.CreateGuildResponse ReadCreateGuildResponse(AppProtos.CreateGuildResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order and may repeat.
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            // The object is created lazily at the first field. Every case repeats this step, so
            // whichever field comes first, the object exists before anything is assigned to it.
            obj = obj ?? new AppProtos.CreateGuildResponse();
            // NoteObject registers the instance with the reader as the object currently being
            // built. Each case calls it after obj is guaranteed non-null.
            ProtoReader.NoteObject(obj, reader);
            AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
            SubItemToken stoken = ProtoReader.StartSubItem(reader);
            // The current payloadSecurity is passed in, so a repeated field 1 merges into the
            // existing sub-message instead of starting a fresh one.
            AppProtos.PayloadSecurity newSubValue = ReadPayloadSecurity(tmp, reader);
            ProtoReader.EndSubItem(stoken, reader);
            // The property is replaced only when the nested read returns an object. A null result
            // leaves the previous value in place.
            if(newSubValue != null) obj.payloadSecurity = newSubValue;
            break;
            case 2:
            obj = obj ?? new AppProtos.CreateGuildResponse();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.Guild tmp2 = obj.guild;
            SubItemToken stoken2 = ProtoReader.StartSubItem(reader);
            AppProtos.Guild newSubValue2 = ReadGuild(tmp2, reader);
            ProtoReader.EndSubItem(stoken2, reader);
            if(newSubValue2 != null) obj.guild = newSubValue2;
            break;
            case 3:
            obj = obj ?? new AppProtos.CreateGuildResponse();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.GuildCode code;
            // Reads the varint and maps it back through the inverse of the writer's table. For
            // example, the wire value 23 becomes GUILD_IS_FULL, and 1 becomes SUCCESS even though
            // the writer never emits 1.
            int rawEnumValue = reader.ReadInt32();
            switch(rawEnumValue)
            {
                case 1:
                code = AppProtos.GuildCode.SUCCESS;
                break;
                case 2:
                code = AppProtos.GuildCode.UNKNOW_REQ;
                break;
                case 3:
                code = AppProtos.GuildCode.ILLEGAL;
                break;
                case 4:
                code = AppProtos.GuildCode.ALREADY_EXIST;
                break;
                case 5:
                code = AppProtos.GuildCode.ALREADY_IN_GUILD;
                break;
                case 6:
                code = AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER;
                break;
                case 7:
                code = AppProtos.GuildCode.GUILD_NOT_EXIST;
                break;
                case 8:
                code = AppProtos.GuildCode.WAIT_FOR_APPROVED;
                break;
                case 9:
                code = AppProtos.GuildCode.NOT_IN_GUILD;
                break;
                case 10:
                code = AppProtos.GuildCode.INVALID_GUILD_NAME;
                break;
                case 11:
                code = AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER;
                break;
                case 12:
                code = AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD;
                break;
                case 13:
                code = AppProtos.GuildCode.NOT_IN_APPLICATION;
                break;
                case 14:
                code = AppProtos.GuildCode.INVALID_APPLICATION;
                break;
                case 15:
                code = AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT;
                break;
                case 16:
                code = AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED;
                break;
                case 17:
                code = AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED;
                break;
                case 18:
                code = AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED;
                break;
                case 19:
                code = AppProtos.GuildCode.NEED_UPDATE;
                break;
                case 20:
                code = AppProtos.GuildCode.NO_UPDATE;
                break;
                case 21:
                code = AppProtos.GuildCode.IS_BANNED;
                break;
                case 22:
                code = AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD;
                break;
                case 23:
                code = AppProtos.GuildCode.GUILD_IS_FULL;
                break;
                case 24:
                code = AppProtos.GuildCode.SERVER_IS_BUSY;
                break;
                default:
                // Any number outside 1–24, including 0, raises an enum exception. The assignment
                // that follows only keeps code definitely assigned on this path.
                reader.ThrowEnumException(typeof(AppProtos.GuildCode), rawEnumValue);
                code = default(AppProtos.GuildCode);
                break;
            }
            // When field 3 appears more than once, the last value read wins.
            obj.retVal = code;
            break;
            default:
            // Unrecognised field numbers are not discarded. AppendExtensionData keeps them on obj
            // so the writer can emit them again later.
            obj = obj ?? new AppProtos.CreateGuildResponse();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        // An empty message with no fields still yields a fresh registered instance rather than
        // null, so callers always receive an object.
        if(obj == null)
        {
            obj = new AppProtos.CreateGuildResponse();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes payloadSecurity as field 1 and feed as field 2. Both are nested messages that are
    /// skipped when null, and the object's extension data follows them.
    /// </summary>
    private static void WriteCreateUserFeedRequest(AppProtos.CreateUserFeedRequest obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.CreateUserFeedRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CreateUserFeedRequest), obj.GetType());
        AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
        if(tmp != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken stoken = ProtoWriter.StartSubItem(tmp, writer);
            WritePayloadSecurity(tmp, writer);
            ProtoWriter.EndSubItem(stoken, writer);
        }
        AppProtos.UserFeed tmp2 = obj.feed;
        if(tmp2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken stoken2 = ProtoWriter.StartSubItem(tmp2, writer);
            WriteUserFeed(tmp2, writer);
            ProtoWriter.EndSubItem(stoken2, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors WriteCreateUserFeedRequest: fields 1 and 2 merge into the existing sub-messages,
    /// unknown fields go to extension data, and an empty input still returns a new instance.
    /// </summary>
    private static AppProtos.CreateUserFeedRequest ReadCreateUserFeedRequest(AppProtos.CreateUserFeedRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            obj = obj ?? new AppProtos.CreateUserFeedRequest();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
            SubItemToken stoken = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newSubValue = ReadPayloadSecurity(tmp, reader);
            ProtoReader.EndSubItem(stoken, reader);
            if(newSubValue != null) obj.payloadSecurity = newSubValue;
            break;
            case 2:
            obj = obj ?? new AppProtos.CreateUserFeedRequest();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.UserFeed tmp2 = obj.feed;
            SubItemToken stoken2 = ProtoReader.StartSubItem(reader);
            AppProtos.UserFeed newSubValue2 = ReadUserFeed(tmp2, reader);
            ProtoReader.EndSubItem(stoken2, reader);
            if(newSubValue2 != null) obj.feed = newSubValue2;
            break;
            default:
            obj = obj ?? new AppProtos.CreateUserFeedRequest();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj == null)
        {
            obj = new AppProtos.CreateUserFeedRequest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Same layout as the feed request, except that field 2 carries an Error sub-message, written
    /// by WriteError, in place of the feed.
    /// </summary>
    private static void WriteCreateUserFeedResponse(AppProtos.CreateUserFeedResponse obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.CreateUserFeedResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CreateUserFeedResponse), obj.GetType());
        AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
        if(tmp != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken stoken = ProtoWriter.StartSubItem(tmp, writer);
            WritePayloadSecurity(tmp, writer);
            ProtoWriter.EndSubItem(stoken, writer);
        }
        AppProtos.Error tmp2 = obj.error;
        if(tmp2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken stoken2 = ProtoWriter.StartSubItem(tmp2, writer);
            WriteError(tmp2, writer);
            ProtoWriter.EndSubItem(stoken2, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields 1 and 2 through ReadPayloadSecurity and ReadError. Each nested result replaces
    /// the property only when it is non-null.
    /// </summary>
    private static AppProtos.CreateUserFeedResponse ReadCreateUserFeedResponse(AppProtos.CreateUserFeedResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            obj = obj ?? new AppProtos.CreateUserFeedResponse();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
            SubItemToken stoken = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newSubValue = ReadPayloadSecurity(tmp, reader);
            ProtoReader.EndSubItem(stoken, reader);
            if(newSubValue != null) obj.payloadSecurity = newSubValue;
            break;
            case 2:
            obj = obj ?? new AppProtos.CreateUserFeedResponse();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.Error tmp2 = obj.error;
            SubItemToken stoken2 = ProtoReader.StartSubItem(reader);
            AppProtos.Error newSubValue2 = ReadError(tmp2, reader);
            ProtoReader.EndSubItem(stoken2, reader);
            if(newSubValue2 != null) obj.error = newSubValue2;
            break;
            default:
            obj = obj ?? new AppProtos.CreateUserFeedResponse();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj == null)
        {
            obj = new AppProtos.CreateUserFeedResponse();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a flat message with one string field and three int32 fields. Each field is omitted
    /// when it holds its default, so an all-default CribItem writes only its extension data.
    /// </summary>
    private static void WriteCribItem(AppProtos.CribItem obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.CribItem)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CribItem), obj.GetType());
        {
            string tmp = obj.itemId;
            // A null itemId and an empty itemId are both skipped, so after a round trip the reader
            // cannot tell them apart; the property keeps whatever value the new object was created
            // with.
            if(tmp != null && tmp != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(tmp, writer);
            }
        }
        int tmp3 = obj.facing;
        // Zero is skipped. Any other value is written as a varint; under protobuf's int32 encoding
        // a negative value such as -3 takes ten bytes.
        if(tmp3 != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp3, writer);
        }
        int tmp5 = obj.posX;
        // posX is written as field 3 under the same zero-skipping rule as facing.
        if(tmp5 != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp5, writer);
        }
        int tmp7 = obj.posY;
        // posY is written as field 4 under the same zero-skipping rule.
        if(tmp7 != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp7, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads CribItem fields 1–4. When a field is absent, the property keeps the value it already
    /// had on obj, or the value a new instance starts with.
    /// </summary>
    private static AppProtos.CribItem ReadCribItem(AppProtos.CribItem obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            obj = obj ?? new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
            string tmp8 = reader.ReadString();
            // The string is assigned only when ReadString returns non-null. A later occurrence of
            // field 1 overwrites an earlier one.
            if(tmp8 != null) obj.itemId = tmp8;
            break;
            case 2:
            obj = obj ?? new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
            int tmp9 = reader.ReadInt32();
            // The int32 fields are assigned unconditionally, so a repeated field number leaves the
            // last value read.
            obj.facing = tmp9;
            break;
            case 3:
            obj = obj ?? new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
            int tmp10 = reader.ReadInt32();
            obj.posX = tmp10;
            break;
            case 4:
            obj = obj ?? new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
            int tmp11 = reader.ReadInt32();
            obj.posY = tmp11;
            break;
            default:
            obj = obj ?? new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj == null)
        {
            obj = new AppProtos.CribItem();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes payloadSecurity as field 1 and the zenmetorId string as field 2. A null or empty
    /// zenmetorId is left out.
    /// </summary>
    private static void WriteCribRequest(AppProtos.CribRequest obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.CribRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CribRequest), obj.GetType());
        AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
        if(tmp != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken stoken = ProtoWriter.StartSubItem(tmp, writer);
            WritePayloadSecurity(tmp, writer);
            ProtoWriter.EndSubItem(stoken, writer);
        }
        {
            string tmp2 = obj.zenmetorId;
            if(tmp2 != null && tmp2 != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(tmp2, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 merges into the existing payloadSecurity. Field 2 replaces zenmetorId with each
    /// non-null string read.
    /// </summary>
    private static AppProtos.CribRequest ReadCribRequest(AppProtos.CribRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            obj = obj ?? new AppProtos.CribRequest();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
            SubItemToken stoken = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newSubValue = ReadPayloadSecurity(tmp, reader);
            ProtoReader.EndSubItem(stoken, reader);
            if(newSubValue != null) obj.payloadSecurity = newSubValue;
            break;
            case 2:
            obj = obj ?? new AppProtos.CribRequest();
            ProtoReader.NoteObject(obj, reader);
            string tmp2 = reader.ReadString();
            if(tmp2 != null) obj.zenmetorId = tmp2;
            break;
            default:
            obj = obj ?? new AppProtos.CribRequest();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj == null)
        {
            obj = new AppProtos.CribRequest();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes payloadSecurity as field 1, each entry of cribId as field 2, and error as field 3,
    /// followed by extension data.
    /// </summary>
    private static void WriteCribResponse(AppProtos.CribResponse obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.CribResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CribResponse), obj.GetType());
        AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
        if(tmp != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken stoken = ProtoWriter.StartSubItem(tmp, writer);
            WritePayloadSecurity(tmp, writer);
            ProtoWriter.EndSubItem(stoken, writer);
        }
        {
            List<int> tmp2 = obj.cribId;
            // A null list and an empty list both write nothing. Elements are written in list order
            // with no zero-skipping, so a 0 entry is still encoded.
            if(tmp2 != null)
            {
            List<int>.Enumerator enumerator = tmp2.GetEnumerator();
            while(enumerator.MoveNext())
            {
                int tmp3 = enumerator.Current;
                {
                    // Each element gets its own header, an unpacked encoding. For example, [5, 7]
                    // writes a header for field 2 as a varint, the value 5, then another header
                    // for field 2 as a varint, and the value 7.
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(tmp3, writer);
                }
            }
            }
        }
        AppProtos.Error tmp5 = obj.error;
        if(tmp5 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken stoken2 = ProtoWriter.StartSubItem(tmp5, writer);
            WriteError(tmp5, writer);
            ProtoWriter.EndSubItem(stoken2, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads CribResponse fields. Field 2 accepts cribId values in either unpacked or packed form,
    /// so the writer's choice of encoding does not have to match the sender's.
    /// </summary>
    private static AppProtos.CribResponse ReadCribResponse(AppProtos.CribResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber)
        {
            case 1:
            obj = obj ?? new AppProtos.CribResponse();
            ProtoReader.NoteObject(obj, reader);
            AppProtos.PayloadSecurity tmp = obj.payloadSecurity;
            SubItemToken stoken = ProtoReader.StartSubItem(reader);
            AppProtos.PayloadSecurity newSubValue = ReadPayloadSecurity(tmp, reader);
            ProtoReader.EndSubItem(stoken, reader);
            if(newSubValue != null) obj.payloadSecurity = newSubValue;
            break;
            case 2:
            obj = obj ?? new AppProtos.CribResponse();
            ProtoReader.NoteObject(obj, reader);
            // Incoming items are appended to the existing list when there is one, so merging into
            // an object adds to its cribId values instead of clearing them.
            List<int> cribId = obj.cribId;
        if(cribId == null) cribId = new List<int>();
        // Any wire type other than String is treated as the unpacked form, with one varint per
        // header. A String wire type means a packed, length-delimited block of varints.
        if(reader.WireType != WireType.String)
            {
            // The field number is captured before the loop so that TryReadFieldHeader consumes
            // further headers only if they carry this same number.
            int field = reader.FieldNumber;
            do{
            // The do-while reads the varint already positioned by the current header, then keeps
            // going while the next header is also field 2. For [5, 7] sent unpacked, it reads 5,
            // consumes the second header, reads 7, and stops at the next different field.
            int item = reader.ReadInt32();
            cribId.Add(item);
            }
            while(reader.TryReadFieldHeader(field));
            }
            else
            {
            // In the packed form the whole block sits inside one sub-item, and EndSubItem must
            // follow once the block has been read.
            SubItemToken stoken2 = ProtoReader.StartSubItem(reader);
            // HasSubValue reports whether varints remain inside the packed block, and the loop
            // runs until the block's length has been used up. An empty block adds no items.
            while(ProtoReader.HasSubValue(WireType.Variant, reader))
            {
            int item = reader.ReadInt32();
            cribId.Add(item);
            }
            ProtoReader.EndSubItem(stoken2, reader);
            }
            break;
            case 3:
            obj = obj ?? new AppProtos.CribResponse();
            ProtoReader.NoteObject(obj, reader);
            // Field 3 merges into the existing error object. A null result from ReadError leaves
            // the previous error unchanged.
            AppProtos.Error tmp9 = obj.error;
            SubItemToken stoken3 = ProtoReader.StartSubItem(reader);
            AppProtos.Error newSubValue2 = ReadError(tmp9, reader);
            ProtoReader.EndSubItem(stoken3, reader);
            if(newSubValue2 != null) obj.error = newSubValue2;
            break;
            default:
            obj = obj ?? new AppProtos.CribResponse();
            ProtoReader.NoteObject(obj, reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj == null)
        {
            obj = new AppProtos.CribResponse();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a Currency as field 1 (type, an enum) and field 2 (amount, an int64), skipping each
    /// field when it holds its default.
    /// </summary>
    private static void WriteCurrency(AppProtos.Currency obj, ProtoWriter writer)
    {
        if((object)obj.GetType() != typeof(AppProtos.Currency)) TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.Currency), obj.GetType());
        AppProtos.Currency.CurrencyType currencyType = obj.type;
        // Soft counts as the default and is omitted. For example, Hard writes the header for field
        // 1 as a varint, followed by the value 2, and AwardableEvent writes 10.
        if(currencyType != AppProtos.Currency.CurrencyType.Soft)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // The explicit table fixes the wire numbers at 1–10 regardless of the enum's
            // underlying values, so any reading code must use the inverse of this mapping.
            switch(currencyType)
            {
                case AppProtos.Currency.CurrencyType.Soft:
                ProtoWriter.WriteInt32(1, writer);
                break;
                case AppProtos.Currency.CurrencyType.Hard:
                ProtoWriter.WriteInt32(2, writer);
                break;
                case AppProtos.Currency.CurrencyType.Third:
                ProtoWriter.WriteInt32(3, writer);
                break;
                case AppProtos.Currency.CurrencyType.Guild:
                ProtoWriter.WriteInt32(4, writer);
                break;
                case AppProtos.Currency.CurrencyType.Event:
                ProtoWriter.WriteInt32(5, writer);
                break;
                case AppProtos.Currency.CurrencyType.AwardableSoft:
                ProtoWriter.WriteInt32(6, writer);
                break;
                case AppProtos.Currency.CurrencyType.AwardableHard:
                ProtoWriter.WriteInt32(7, writer);
                break;
                case AppProtos.Currency.CurrencyType.AwardableThird:
                ProtoWriter.WriteInt32(8, writer);
                break;
                case AppProtos.Currency.CurrencyType.AwardableGuild:
                ProtoWriter.WriteInt32(9, writer);
                break;
                case AppProtos.Currency.CurrencyType.AwardableEvent:
                ProtoWriter.WriteInt32(10, writer);
                break;
                default:
                // A CurrencyType value with no entry in the table raises an enum exception instead
                // of being written.
                ProtoWriter.ThrowEnumException(writer, currencyType);
                break;
            }
        }
        long tmp12 = obj.amount;
        // An amount of zero is omitted. Any other value is written as a signed 64-bit varint, so a
        // negative amount takes ten bytes.
        if(tmp12 != default(long))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tmp12, writer);
        }
        // Extension data comes last, after both known fields, which replays any unknown fields
        // retained on the object.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
