using System;

using System.Collections.Generic;
using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel
{
    private static void WriteJoinGuildResponse(JoinGuildResponse message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(JoinGuildResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(JoinGuildResponse), message.GetType());
        PayloadSecurity payloadSecurity = message.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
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
        if (retVal != GuildCode.OK)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            switch (retVal)
            {
                case GuildCode.OK: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case GuildCode.NOTOK: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                case GuildCode.ALREADY_JOINED: ProtoBuf.ProtoWriter.WriteInt32(3, writer); break;
                case GuildCode.NOT_IN_A_GUILD: ProtoBuf.ProtoWriter.WriteInt32(4, writer); break;
                case GuildCode.EXCEED_MAX_ALLOWED_REQUEST: ProtoBuf.ProtoWriter.WriteInt32(5, writer); break;
                case GuildCode.INSUFFICIENT_LEVEL: ProtoBuf.ProtoWriter.WriteInt32(6, writer); break;
                case GuildCode.INSUFFICIENT_SCORE: ProtoBuf.ProtoWriter.WriteInt32(7, writer); break;
                case GuildCode.NO_SUCH_GUILD_EXIST: ProtoBuf.ProtoWriter.WriteInt32(8, writer); break;
                case GuildCode.INSUFFICIENT_GEMS: ProtoBuf.ProtoWriter.WriteInt32(9, writer); break;
                case GuildCode.INVENTORY_NOT_FOUND: ProtoBuf.ProtoWriter.WriteInt32(10, writer); break;
                case GuildCode.INSUFFICIENT_COINS: ProtoBuf.ProtoWriter.WriteInt32(11, writer); break;
                case GuildCode.GUILD_ANNOUNCEMENT_NOT_PASSED: ProtoBuf.ProtoWriter.WriteInt32(12, writer); break;
                case GuildCode.NO_GUILD_REQUEST_FOUND: ProtoBuf.ProtoWriter.WriteInt32(13, writer); break;
                case GuildCode.ACCEPT_INVITE_REQUEST_NOT_MEMBERS: ProtoBuf.ProtoWriter.WriteInt32(14, writer); break;
                case GuildCode.NO_POWERUP_LEVEL_UPGRADE_FOUND: ProtoBuf.ProtoWriter.WriteInt32(15, writer); break;
                case GuildCode.NOT_AN_OFFICER: ProtoBuf.ProtoWriter.WriteInt32(16, writer); break;
                case GuildCode.NOT_A_MEMBER: ProtoBuf.ProtoWriter.WriteInt32(17, writer); break;
                case GuildCode.KICK_OFFICER_NOT_LEADER: ProtoBuf.ProtoWriter.WriteInt32(18, writer); break;
                case GuildCode.INSUFFICIENT_MEMBER_SLOT: ProtoBuf.ProtoWriter.WriteInt32(19, writer); break;
                case GuildCode.TARGET_ALREADY_A_MEMBER: ProtoBuf.ProtoWriter.WriteInt32(20, writer); break;
                case GuildCode.TARGET_PLAYER_NOT_FOUND: ProtoBuf.ProtoWriter.WriteInt32(21, writer); break;
                case GuildCode.POWERUP_ALREADY: ProtoBuf.ProtoWriter.WriteInt32(22, writer); break;
                case GuildCode.INSUFFICIENT_POINTS: ProtoBuf.ProtoWriter.WriteInt32(23, writer); break;
                case GuildCode.GUILD_UPDATE: ProtoBuf.ProtoWriter.WriteInt32(24, writer); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, retVal); break;
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
    private static JoinGuildResponse ReadJoinGuildResponse(JoinGuildResponse message, ProtoBuf.ProtoReader reader)
    {
        GuildCode code = default(GuildCode);
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    {
                        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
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
                        int rawValue = reader.ReadInt32();
                        switch (rawValue)
                        {
                            case 1: code = GuildCode.OK; break;
                            case 2: code = GuildCode.NOTOK; break;
                            case 3: code = GuildCode.ALREADY_JOINED; break;
                            case 4: code = GuildCode.NOT_IN_A_GUILD; break;
                            case 5: code = GuildCode.EXCEED_MAX_ALLOWED_REQUEST; break;
                            case 6: code = GuildCode.INSUFFICIENT_LEVEL; break;
                            case 7: code = GuildCode.INSUFFICIENT_SCORE; break;
                            case 8: code = GuildCode.NO_SUCH_GUILD_EXIST; break;
                            case 9: code = GuildCode.INSUFFICIENT_GEMS; break;
                            case 10: code = GuildCode.INVENTORY_NOT_FOUND; break;
                            case 11: code = GuildCode.INSUFFICIENT_COINS; break;
                            case 12: code = GuildCode.GUILD_ANNOUNCEMENT_NOT_PASSED; break;
                            case 13: code = GuildCode.NO_GUILD_REQUEST_FOUND; break;
                            case 14: code = GuildCode.ACCEPT_INVITE_REQUEST_NOT_MEMBERS; break;
                            case 15: code = GuildCode.NO_POWERUP_LEVEL_UPGRADE_FOUND; break;
                            case 16: code = GuildCode.NOT_AN_OFFICER; break;
                            case 17: code = GuildCode.NOT_A_MEMBER; break;
                            case 18: code = GuildCode.KICK_OFFICER_NOT_LEADER; break;
                            case 19: code = GuildCode.INSUFFICIENT_MEMBER_SLOT; break;
                            case 20: code = GuildCode.TARGET_ALREADY_A_MEMBER; break;
                            case 21: code = GuildCode.TARGET_PLAYER_NOT_FOUND; break;
                            case 22: code = GuildCode.POWERUP_ALREADY; break;
                            case 23: code = GuildCode.INSUFFICIENT_POINTS; break;
                            case 24: code = GuildCode.GUILD_UPDATE; break;
                            default: reader.ThrowEnumException(typeof(GuildCode), rawValue); break;
                        }
                        GuildCode retVal = code;
                        message.retVal = retVal;
                        continue;
                    }
            }
            if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
            reader.AppendExtensionData(message);
        }
        if (message == null) { message = new JoinGuildResponse(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
        return message;
    }
    private static void WriteLeaderboardEntry(LeaderboardEntry message, ProtoBuf.ProtoWriter writer)
    {
        if(message.GetType() != typeof(LeaderboardEntry)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LeaderboardEntry), message.GetType());
        string albumId = message.albumId;
        if ((albumId != null) && (albumId != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(albumId, writer);
        }
        double score = message.score;
        if (score != ((double)0))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(score, writer);
        }
        int rank = message.rank;
        if (rank != (int)0)
        {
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
                        if (albumId != null) message.albumId = albumId;
                        continue;
                    }
                case 2:
                    {
                        if (message == null) { message = new LeaderboardEntry(); ProtoBuf.ProtoReader.NoteObject(message, reader); }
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
        if (beginIndex != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(beginIndex, writer);
        }
        int pageSize = message.pageSize;
        if (pageSize != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pageSize, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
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
        List<LeaderboardEntry> entries = message.leaderboardEntries;
        if (entries != null)
        {
            List<LeaderboardEntry>.Enumerator enumerator = entries.GetEnumerator();
            while (enumerator.MoveNext())
            {
                {
                    LeaderboardEntry entry = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken entryToken = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                    WriteLeaderboardEntry(entry, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(entryToken, writer);
                }
            }
        }
        long dateCreated = message.dateCreated;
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
                        int listFieldNumber = reader.FieldNumber;
                        do
                        {
                            List<LeaderboardEntry> target = entries;
                            ProtoBuf.SubItemToken entryToken = ProtoBuf.ProtoReader.StartSubItem(reader);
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
        if (timezoneOffset != (int)0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(timezoneOffset, writer);
        }
        DeviceType deviceType = message.deviceType;
        if (deviceType != DeviceType.IOS)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            switch (deviceType)
            {
                case DeviceType.IOS: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                case DeviceType.ANDROID: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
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
        if (mergeDeviceAccount)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(mergeDeviceAccount, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
}
