/*
 * Converts one group of protocol-buffer messages between objects and the wire format, using
 * protobuf-net's low-level ProtoWriter and ProtoReader. The messages are a guild-join response,
 * leaderboard entries, requests and responses, and a login request. Each Write method emits fields
 * in ascending field-number order and skips any field holding its default value. Nested messages
 * are framed by StartSubItem/EndSubItem pairs and handed to the matching Write or Read method,
 * including ones defined elsewhere in this partial class. Each Read method loops over field
 * headers and creates the target object only when the first field arrives. Unknown fields are kept
 * as extension data so they survive a read-then-write round trip.
 */
using System;

using System.Collections.Generic;
using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Serializes a JoinGuildResponse as field 1 (security sub-message), field 2 (guild
    /// sub-message) and field 3 (result code as a varint), followed by any extension data the
    /// instance carried in.
    /// </summary>
    private static void WriteJoinGuildResponse(JoinGuildResponse message, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance throws here instead of silently
        // losing its extra members.
        if(message.GetType() != typeof(JoinGuildResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(JoinGuildResponse), message.GetType());
        PayloadSecurity payloadSecurity = message.payloadSecurity;
        if (payloadSecurity != null)
        {
            // A nested message goes out as a length-delimited field, so the header uses
            // WireType.String even though the payload is not text.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem opens the length-prefixed region, and the token must be passed back to
            // EndSubItem. Everything written in between, here the nested security fields, counts
            // toward that length.
            ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(securityToken, writer);
        }
        Guild guild = message.guild;
        if (guild != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken guildToken = ProtoBuf.ProtoWriter.StartSubItem(guild, writer);
            WriteGuild(guild, writer);
            ProtoBuf.ProtoWriter.EndSubItem(guildToken, writer);
        }
        GuildCode retVal = message.retVal;
        // SUCCESS is treated as the default and never written. A response whose code is SUCCESS
        // therefore carries no field 3, and a reader leaves retVal at the new instance's initial
        // value.
        if (retVal != GuildCode.SUCCESS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            // Each GuildCode maps to a fixed wire number from 1 to 24, in declaration order. For
            // example, GUILD_IS_FULL is written as the varint 23, and ReadJoinGuildResponse maps
            // 23 back to the same member.
            switch (retVal)
            {
                case GuildCode.SUCCESS: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case GuildCode.UNKNOW_REQ: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                case GuildCode.ILLEGAL: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                case GuildCode.ALREADY_EXIST: ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
                case GuildCode.ALREADY_IN_GUILD: ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
                case GuildCode.CAN_NOT_FIND_CUR_USER: ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                case GuildCode.GUILD_NOT_EXIST: ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                case GuildCode.WAIT_FOR_APPROVED: ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
                case GuildCode.NOT_IN_GUILD: ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
                case GuildCode.INVALID_GUILD_NAME: ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
                case GuildCode.CAN_NOT_FIND_TARGET_USER: ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
                case GuildCode.TARGET_USER_NOT_IN_GUILD: ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case GuildCode.NOT_IN_APPLICATION: ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                case GuildCode.INVALID_APPLICATION: ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
                case GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT: ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
                case GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED: ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
                case GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED: ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
                case GuildCode.MEMBER_CAN_NOT_BE_DEMOTED: ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
                case GuildCode.NEED_UPDATE: ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
                case GuildCode.NO_UPDATE: ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
                case GuildCode.IS_BANNED: ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
                case GuildCode.TARGET_USER_ALREADY_IN_GUILD: ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
                case GuildCode.GUILD_IS_FULL: ProtoBuf.ProtoWriter.WriteInt32(23, writer); break;
                case GuildCode.SERVER_IS_BUSY: ProtoBuf.ProtoWriter.WriteInt32(24, writer); break;
                // A retVal outside the 24 listed members cannot be encoded, so the writer throws
                // instead of emitting an unmapped number.
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, retVal); break;
            }
        }
        // Re-emits any fields the reader did not recognise and stored on this instance, so they
        // are not lost when the message is written again.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a JoinGuildResponse, merging into message when one is passed and creating a new one
    /// otherwise. Fields repeated on the wire overwrite earlier values; nested messages are merged
    /// into the existing sub-object.
    /// </summary>
    private static JoinGuildResponse ReadJoinGuildResponse(JoinGuildResponse message, ProtoBuf.ProtoReader reader)
    {
        // Declared outside the loop; each field-3 occurrence overwrites it before it is copied
        // into retVal, so only the last occurrence on the wire counts.
        GuildCode code = default(GuildCode);
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
        // ends the loop. Each known case ends with continue, so only unknown field numbers fall
        // through past the switch.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        // The instance is created lazily, on whichever field arrives first.
                        // NoteObject registers it with the reader so reference tracking can
                        // resolve it.
                        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        PayloadSecurity currentSecurity = message.payloadSecurity;
                        ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current sub-object is passed in, so a second field-1 occurrence
                        // merges into it instead of replacing it. StartSubItem restricts the
                        // nested read to the declared length.
                        PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                        ProtoBuf.ProtoReader.EndSubItem(securityToken, reader);
                        PayloadSecurity security = readSecurity;
                        // A null result keeps the existing value, so an empty read never clears a
                        // field that is already set.
                        if (security != null) message.payloadSecurity = security;
                        continue;
                    }
                case 2:
                    {
                        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        Guild currentGuild = message.guild;
                        ProtoBuf.SubItemToken guildToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Guild readGuild = ReadGuild(currentGuild, reader);
                        ProtoBuf.ProtoReader.EndSubItem(guildToken, reader);
                        Guild guild = readGuild;
                        if (guild != null) message.guild = guild;
                        continue;
                    }
                case 3:
                    {
                        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        // The value is read as a raw int32 and then translated through the
                        // explicit table below; the number is never cast straight to the enum.
                        int rawValue = reader.ReadInt32();
                        switch (rawValue)
                        {
                            case 1: code = GuildCode.SUCCESS; break;
                            case 2: code = GuildCode.UNKNOW_REQ; break;
                            case 3: code = GuildCode.ILLEGAL; break;
                            case 4: code = GuildCode.ALREADY_EXIST; break;
                            case 5: code = GuildCode.ALREADY_IN_GUILD; break;
                            case 6: code = GuildCode.CAN_NOT_FIND_CUR_USER; break;
                            case 7: code = GuildCode.GUILD_NOT_EXIST; break;
                            case 8: code = GuildCode.WAIT_FOR_APPROVED; break;
                            case 9: code = GuildCode.NOT_IN_GUILD; break;
                            case 10: code = GuildCode.INVALID_GUILD_NAME; break;
                            case 11: code = GuildCode.CAN_NOT_FIND_TARGET_USER; break;
                            case 12: code = GuildCode.TARGET_USER_NOT_IN_GUILD; break;
                            case 13: code = GuildCode.NOT_IN_APPLICATION; break;
                            case 14: code = GuildCode.INVALID_APPLICATION; break;
                            case 15: code = GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT; break;
                            case 16: code = GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED; break;
                            case 17: code = GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED; break;
                            case 18: code = GuildCode.MEMBER_CAN_NOT_BE_DEMOTED; break;
                            case 19: code = GuildCode.NEED_UPDATE; break;
                            case 20: code = GuildCode.NO_UPDATE; break;
                            case 21: code = GuildCode.IS_BANNED; break;
                            case 22: code = GuildCode.TARGET_USER_ALREADY_IN_GUILD; break;
                            case 23: code = GuildCode.GUILD_IS_FULL; break;
                            case 24: code = GuildCode.SERVER_IS_BUSY; break;
                            // Any wire value outside 1 to 24 throws, so a newer result code sent
                            // by the peer fails the whole read instead of being stored.
                            default: reader.ThrowEnumException(typeof(GuildCode), rawValue); break;
                        }
                        GuildCode retVal = code;
                        message.retVal = retVal;
                        continue;
                    }
            }
            // Reached only for field numbers the switch does not handle. The field's bytes are
            // kept on the message and written back later by AppendExtensionData.
            if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
            reader.AppendExtensionData(message);
        }
        // An empty payload never enters the loop, yet the caller still receives a fresh,
        // registered instance instead of null.
        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
        return message;
    }
    /// <summary>
    /// Writes one leaderboard row: album id as field 1, score as field 2 (8-byte double), and rank
    /// and vote count as varint fields 3 and 4. Each field is omitted when it holds its default
    /// value.
    /// </summary>
    private static void WriteLeaderboardEntry(LeaderboardEntry message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(LeaderboardEntry)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LeaderboardEntry), message.GetType());
        string albumId = message.albumId;
        // Both null and the empty string are omitted, so a reader cannot tell them apart; an
        // absent field leaves albumId as the instance already had it.
        if ((albumId != null) && (albumId != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(albumId, writer);
        }
        double score = message.score;
        // Uses double equality, so -0.0 compares equal to 0 and is dropped, while NaN is unequal
        // to everything and is always written.
        if (score != ((double)0))
        {
            // Fixed64 stores the double as exactly 8 little-endian bytes, so every score costs 9
            // bytes on the wire including its one-byte header.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(score, writer);
        }
        int rank = message.rank;
        if (rank != (int)0)
        {
            // Written as a plain varint; a rank of 300 takes 2 bytes, while any negative int32 is
            // sign-extended and takes 10 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
        }
        int voteCounter = message.voteCounter;
        if (voteCounter != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(voteCounter, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a leaderboard row. Fields 1 to 4 are copied straight onto the entry, later duplicates
    /// overwrite earlier ones, and unknown fields go to extension data.
    /// </summary>
    private static LeaderboardEntry ReadLeaderboardEntry(LeaderboardEntry message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        string albumId = reader.ReadString();
                        // A decoded string is never null, so this assignment always happens for a
                        // field that is present, including an empty one.
                        if (albumId != null) message.albumId = albumId;
                        continue;
                    }
                case 2:
                    {
                        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        // Reads the 8 bytes written under Fixed64 by WriteLeaderboardEntry; the
                        // wire type must match for the decode to line up.
                        double score = reader.ReadDouble();
                        message.score = score;
                        continue;
                    }
                case 3:
                    {
                        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        int rank = reader.ReadInt32();
                        message.rank = rank;
                        continue;
                    }
                case 4:
                    {
                        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        int voteCounter = reader.ReadInt32();
                        message.voteCounter = voteCounter;
                        continue;
                    }
            }
            if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
            reader.AppendExtensionData(message);
        }
        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
        return message;
    }
    /// <summary>
    /// Serializes a leaderboard page request: a security sub-message, a key string, and the
    /// beginIndex and pageSize integers as fields 1 to 4.
    /// </summary>
    private static void WriteLeaderboardRequest(LeaderboardRequest message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(LeaderboardRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LeaderboardRequest), message.GetType());
        PayloadSecurity payloadSecurity = message.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(securityToken, writer);
        }
        string key = message.key;
        if ((key != null) && (key != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(key, writer);
        }
        int beginIndex = message.beginIndex;
        // A beginIndex of 0 is not written, so a request for the first page carries no field 3 at
        // all.
        if (beginIndex != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(beginIndex, writer);
        }
        int pageSize = message.pageSize;
        // A pageSize of 0 is likewise omitted, so a reader cannot distinguish zero from absent;
        // both leave the instance's initial value.
        if (pageSize != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pageSize, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a leaderboard page request using the same lazy-create, merge-and-overwrite loop as the
    /// other Read methods. Field 1 merges into any existing security object.
    /// </summary>
    private static LeaderboardRequest ReadLeaderboardRequest(LeaderboardRequest message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        PayloadSecurity currentSecurity = message.payloadSecurity;
                        ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                        ProtoBuf.ProtoReader.EndSubItem(securityToken, reader);
                        PayloadSecurity security = readSecurity;
                        if (security != null) message.payloadSecurity = security;
                        continue;
                    }
                case 2:
                    {
                        if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        string key = reader.ReadString();
                        if (key != null) message.key = key;
                        continue;
                    }
                case 3:
                    {
                        if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        int beginIndex = reader.ReadInt32();
                        message.beginIndex = beginIndex;
                        continue;
                    }
                case 4:
                    {
                        if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        int pageSize = reader.ReadInt32();
                        message.pageSize = pageSize;
                        continue;
                    }
            }
            if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
            reader.AppendExtensionData(message);
        }
        if (message == null) { message = new LeaderboardRequest(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
        return message;
    }
    /// <summary>
    /// Serializes a leaderboard response: a security sub-message, an error sub-message, each entry
    /// as a separate field 3, then the three int64 values as varint fields 4 to 6.
    /// </summary>
    private static void WriteLeaderboardResponse(LeaderboardResponse message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(LeaderboardResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LeaderboardResponse), message.GetType());
        PayloadSecurity payloadSecurity = message.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(securityToken, writer);
        }
        Error error = message.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken errorToken = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
        }
        // A null list writes nothing, and an empty list also writes nothing, so the two are
        // indistinguishable on the wire.
        List<LeaderboardEntry> entries = message.leaderboardEntries;
        if (entries != null)
        {
            // The List enumerator throws if the list is modified while the entries are being
            // written, so the list must not be changed concurrently.
            List<LeaderboardEntry>.Enumerator enumerator = entries.GetEnumerator();
            while (enumerator.MoveNext())
            {
                {
                    LeaderboardEntry entry = enumerator.Current;
                    // Entries are not packed. Each one gets its own field-3 header and length
                    // prefix, so three entries produce three consecutive field-3 records.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken entryToken = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                    WriteLeaderboardEntry(entry, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(entryToken, writer);
                }
            }
        }
        long dateCreated = message.dateCreated;
        // Only nonzero int64 values are written. A value of 0 is omitted, and negative values take
        // 10 varint bytes, as with int32.
        if (dateCreated != (long)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
        }
        long dateEnd = message.dateEnd;
        if (dateEnd != (long)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateEnd, writer);
        }
        long dateReward = message.dateReward;
        if (dateReward != (long)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateReward, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    /// <summary>
    /// Reads a leaderboard response. Sub-messages merge into existing objects, field-3 records are
    /// read as a run of entries, and the int64 fields overwrite on each occurrence.
    /// </summary>
    private static LeaderboardResponse ReadLeaderboardResponse(LeaderboardResponse message, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        PayloadSecurity currentSecurity = message.payloadSecurity;
                        ProtoBuf.SubItemToken securityToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
                        ProtoBuf.ProtoReader.EndSubItem(securityToken, reader);
                        PayloadSecurity security = readSecurity;
                        if (security != null) message.payloadSecurity = security;
                        continue;
                    }
                case 2:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        Error currentError = message.error;
                        ProtoBuf.SubItemToken errorToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Error readError = ReadError(currentError, reader);
                        ProtoBuf.ProtoReader.EndSubItem(errorToken, reader);
                        Error error = readError;
                        if (error != null) message.error = error;
                        continue;
                    }
                case 3:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        List<LeaderboardEntry> entries = message.leaderboardEntries;
                        if (entries == null) entries = new List<LeaderboardEntry>();
                        // Records the current field number so that the loop below only consumes
                        // headers that repeat this same field.
                        int listFieldNumber = reader.FieldNumber;
                        do
                        {
                            List<LeaderboardEntry> target = entries;
                            ProtoBuf.SubItemToken entryToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each entry is read with null, so every element is a new
                            // LeaderboardEntry, built by ReadLeaderboardEntry within the sub-item
                            // bounds.
                            LeaderboardEntry entry = ReadLeaderboardEntry(null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(entryToken, reader);
                            target.Add(entry);
                        }
                        while (reader.TryReadFieldHeader(listFieldNumber));
                        continue;
                    }
                case 4:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        // Read as a signed varint, matching WriteInt64 on the write side.
                        long dateCreated = reader.ReadInt64();
                        message.dateCreated = dateCreated;
                        continue;
                    }
                case 5:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        long dateEnd = reader.ReadInt64();
                        message.dateEnd = dateEnd;
                        continue;
                    }
                case 6:
                    {
                        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
                        long dateReward = reader.ReadInt64();
                        message.dateReward = dateReward;
                        continue;
                    }
            }
            if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
            reader.AppendExtensionData(message);
        }
        if (message == null) { message = new LeaderboardResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
        return message;
    }
    /// <summary>
    /// Serializes a login request: seven optional string fields (1 to 4 and 7 to 9), a timezone
    /// offset, a device type and a merge flag. Empty strings, zero, the first device type and false
    /// are all left out.
    /// </summary>
    private static void WriteLoginRequest(LoginRequest message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(LoginRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LoginRequest), message.GetType());
        string id = message.id;
        if ((id != null) && (id != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        string unityId = message.unityId;
        if ((unityId != null) && (unityId != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(unityId, writer);
        }
        string facebookId = message.facebookId;
        if ((facebookId != null) && (facebookId != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(facebookId, writer);
        }
        string facebookAuthToken = message.facebookAuthToken;
        if ((facebookAuthToken != null) && (facebookAuthToken != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(facebookAuthToken, writer);
        }
        int timezoneOffset = message.timezoneOffset;
        // A negative offset is valid here but is written as a 10-byte varint. An offset of 0 is
        // omitted and reads back as the instance's initial value.
        if (timezoneOffset != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(timezoneOffset, writer);
        }
        DeviceType deviceType = message.deviceType;
        // ios is the default and is never written; only android, as the varint 2, produces field
        // 6.
        if (deviceType != DeviceType.ios)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            switch (deviceType)
            {
                case DeviceType.ios: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case DeviceType.android: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                // Any DeviceType value other than the two listed makes the writer throw.
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, deviceType); break;
            }
        }
        string locale = message.locale;
        if ((locale != null) && (locale != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(locale, writer);
        }
        string qqOpenid = message.qqOpenid;
        if ((qqOpenid != null) && (qqOpenid != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(qqOpenid, writer);
        }
        string qqOpenKey = message.qqOpenKey;
        if ((qqOpenKey != null) && (qqOpenKey != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(qqOpenKey, writer);
        }
        bool mergeDeviceAccount = message.mergeDeviceAccount;
        // Only true is written, as the varint 1. False is the default and adds nothing to the
        // output.
        if (mergeDeviceAccount)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(mergeDeviceAccount, writer);
        }
        // Extension fields are appended after the known fields, so the original bytes of unknown
        // fields reach the output unchanged.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
}
