/*
 * Provides protobuf-net read and write routines for the small record types nested in PlayerSave:
 * gift entries, guild applicants and guild data, int-keyed pairs, invited guests and languages.
 * Each Write method emits non-default fields in ascending field-number order. Nested messages are
 * written between StartSubItem and EndSubItem, and any retained unknown fields are appended last.
 * Each Read method loops over field headers until the reader returns 0, creates the target lazily
 * and registers it with NoteObject, and routes unrecognised field numbers into extension data.
 * Each Write/Read pair must agree on field numbers and wire types, or saved data will not
 * round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MyPlayerSerializer : TypeModel
{
    #region Read/write methods

    /// <summary>
    /// Fills obj from the current message, or builds a new GiftToSend when obj is null. The loop
    /// stops when ReadFieldHeader returns 0, at the end of the enclosing sub-item or stream. A
    /// field absent from the data leaves obj's existing value untouched, so passing a populated
    /// object merges the data into it instead of resetting it.
    /// </summary>
    private static PlayerSave.GiftToSend ReadGiftToSend(PlayerSave.GiftToSend obj, ProtoReader reader)
    {
        int field;
        // Field layout read here: 1 is the target id as a length-delimited string, 2 is one
        // customization key per occurrence, and 3 is the style points as a varint. Any other
        // number falls through to the default branch.
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        // The instance is created only once a field actually arrives. NoteObject
                        // registers it with the reader right after construction, before any of its
                        // fields are set. The same create-and-register block is repeated in every
                        // case because any field may be the first one seen.
                        if (obj == null)
                        {
                            PlayerSave.GiftToSend created = new PlayerSave.GiftToSend();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        // A null result leaves the current value in place. An empty string on the
                        // wire is still assigned, so it overwrites a previous value with "".
                        if (text != null)
                        {
                            obj.targetZenmetorId = text;
                        }
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GiftToSend created = new PlayerSave.GiftToSend();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Keys read below are added to this list, which is obj's own list when it
                        // already has one.
                        List<String> keys = obj.customizationKeys;
                        if (keys == null)
                        {
                            keys = new List<String>();
                        }
                        // A repeated string has no count on the wire: each element is its own
                        // field-2 entry. The do-loop reads one string, and TryReadFieldHeader
                        // consumes the next header only if it is also field 2. For example,
                        // headers 2,2,3 read two keys here and leave field 3 for the outer while
                        // loop.
                        int repeatField = reader.FieldNumber;
                        do
                        {
                            keys.Add(reader.ReadString());
                        }
                        while (reader.TryReadFieldHeader(repeatField));
                    }
                    break;
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GiftToSend created = new PlayerSave.GiftToSend();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Read as a signed 32-bit varint. If field 3 never appears, stylePoints
                        // keeps its existing value rather than being zeroed.
                        Int32 points = reader.ReadInt32();
                        obj.stylePoints = points;
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GiftToSend created = new PlayerSave.GiftToSend();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Unknown field numbers are stored in obj's extension data rather than
                        // skipped. A later write through AppendExtensionData can then emit them
                        // again. The cast requires the concrete type to implement IExtensible.
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        // An empty message with no fields still yields a registered default instance, so a caller
        // reading a sub-item gets an object, never null.
        if (obj == null)
        {
            PlayerSave.GiftToSend created = new PlayerSave.GiftToSend();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GuildApplicant as fields 1 to 3, then its extension data. obj must be non-null
    /// because GetType is called on it before anything is written.
    /// </summary>
    private static void WriteGuildApplicant(PlayerSave.GuildApplicant obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived-class instance is reported through the
        // library's ThrowUnexpectedSubtype, because these routines write only the fields declared
        // on GuildApplicant.
        if ((obj.GetType()) != (typeof(PlayerSave.GuildApplicant)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.GuildApplicant), obj.GetType());
        }

        String userName = obj.userName;
        // Null and empty strings are both omitted, so on read they come back as whatever the
        // target object already holds. For example, userName "" with zenmetorId "ab" writes only
        // field 2: header byte 0x12 ((2 << 3) | 2), length 2, then the two bytes.
        if (userName != null)
        {
            if (userName != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(userName, writer);
            }
        }

        String zenmetorId = obj.zenmetorId;
        if (zenmetorId != null)
        {
            if (zenmetorId != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(zenmetorId, writer);
            }
        }

        Int64 addTimeUtc = obj.@addTimeUtc;
        // Zero is treated as the default and is not written. A nonzero value goes out under header
        // byte 24 ((3 << 3) | 0) as a varint. A negative value is sign-extended and takes ten
        // bytes.
        if (addTimeUtc != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(addTimeUtc, writer);
        }

        // Appended after the known fields, this writes back any unknown fields that a read kept in
        // extension data. Those fields therefore survive a read-modify-write cycle through this
        // type.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads field 1 as userName, 2 as zenmetorId and 3 as addTimeUtc, matching the numbers
    /// WriteGuildApplicant uses. Other numbers go to extension data, and an empty message still
    /// returns a new registered instance.
    /// </summary>
    private static PlayerSave.GuildApplicant ReadGuildApplicant(PlayerSave.GuildApplicant obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildApplicant created = new PlayerSave.GuildApplicant();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        // Only a non-null string replaces the current userName. The same rule
                        // applies to zenmetorId below.
                        if (text != null)
                        {
                            obj.userName = text;
                        }
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildApplicant created = new PlayerSave.GuildApplicant();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.zenmetorId = text;
                        }
                    }
                    break;
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildApplicant created = new PlayerSave.GuildApplicant();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadInt64 matches the WriteInt64 used for this field, so timestamps
                        // beyond the 32-bit range round-trip intact.
                        Int64 time = reader.ReadInt64();
                        obj.addTimeUtc = time;
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildApplicant created = new PlayerSave.GuildApplicant();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.GuildApplicant created = new PlayerSave.GuildApplicant();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes the three guild strings as fields 1 to 3, then each applicant as a separate field-4
    /// nested message, then any extension data. Strings that are null or empty are skipped.
    /// </summary>
    private static void WriteGuildData(PlayerSave.GuildData obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.GuildData)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.GuildData), obj.GetType());
        }

        String myGuild = obj.myGuild;
        if (myGuild != null)
        {
            if (myGuild != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(myGuild, writer);
            }
        }

        String guildName = obj.guildName;
        if (guildName != null)
        {
            if (guildName != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(guildName, writer);
            }
        }

        String guildDesc = obj.guildDesc;
        if (guildDesc != null)
        {
            if (guildDesc != "")
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(guildDesc, writer);
            }
        }

        // A repeated message field carries no count. A null list and an empty list both write
        // nothing and read back the same way. Each element must be non-null, because
        // WriteGuildApplicant calls GetType on it.
        List<PlayerSave.GuildApplicant> applicants = obj.applicants;
        if (applicants != null)
        {
            foreach (PlayerSave.GuildApplicant applicant in applicants)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested write so the body is framed as a
                // length-delimited value under the field-4 header. Each token must go back to
                // EndSubItem in the same nesting order.
                SubItemToken token = ProtoWriter.StartSubItem(applicant, writer);
                WriteGuildApplicant(obj: applicant, writer: writer);
                ProtoWriter.EndSubItem(token: token, writer: writer);
            }
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads guild strings from fields 1 to 3 and collects applicants from repeated field 4, each
    /// parsed by ReadGuildApplicant inside its own sub-item. Other numbers go to extension data,
    /// and an empty message still returns a new registered GuildData.
    /// </summary>
    private static PlayerSave.GuildData ReadGuildData(PlayerSave.GuildData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildData created = new PlayerSave.GuildData();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.myGuild = text;
                        }
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildData created = new PlayerSave.GuildData();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.guildName = text;
                        }
                    }
                    break;
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildData created = new PlayerSave.GuildData();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.guildDesc = text;
                        }
                    }
                    break;
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildData created = new PlayerSave.GuildData();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Applicants read below are added to this list, which is obj's own list
                        // when it already has one.
                        List<PlayerSave.GuildApplicant> applicants = obj.applicants;
                        if (applicants == null)
                        {
                            applicants = new List<PlayerSave.GuildApplicant>();
                        }
                        // Consecutive field-4 entries are read in one pass. Each iteration opens
                        // the length-limited sub-item, reads an applicant, closes the sub-item and
                        // appends the result. TryReadFieldHeader continues only while the next
                        // header is also field 4.
                        int repeatField = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.GuildApplicant> target = applicants;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // A null target makes ReadGuildApplicant build and register a new
                            // object. Each entry on the wire therefore becomes a separate
                            // instance, even when two entries carry identical values.
                            PlayerSave.GuildApplicant item = ReadGuildApplicant(obj: null, reader: reader);
                            // EndSubItem returns the reader to the enclosing GuildData bounds, so
                            // the following TryReadFieldHeader sees GuildData's fields again
                            // rather than the applicant's.
                            ProtoReader.EndSubItem(token: token, reader: reader);
                            target.Add(item: item);
                        }
                        while (reader.TryReadFieldHeader(repeatField));
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.GuildData created = new PlayerSave.GuildData();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.GuildData created = new PlayerSave.GuildData();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes an int key as field 1 and a nested Customization as field 2, delegating the nested
    /// body to WriteCustomization, then appends extension data.
    /// </summary>
    private static void WriteIntCustomizationPair(PlayerSave.IntCustomizationPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntCustomizationPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntCustomizationPair), obj.GetType());
        }

        Int32 key = obj.@key;
        // A key of 0 is not written. When reading it back, key keeps whatever value the object
        // already holds. The same rule applies to every int-keyed pair below.
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        PlayerSave.Customization value = obj.@value;
        // A null Customization is omitted entirely. A non-null one always writes its field-2
        // header and length prefix, even if WriteCustomization writes nothing into the body.
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            WriteCustomization(value, writer);
            ProtoWriter.EndSubItem(token: token, writer: writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the int key from field 1 and the Customization from field 2. The nested read happens
    /// inside a sub-item so ReadCustomization cannot run past the value's length prefix.
    /// </summary>
    private static PlayerSave.IntCustomizationPair ReadIntCustomizationPair(PlayerSave.IntCustomizationPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntCustomizationPair created = new PlayerSave.IntCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntCustomizationPair created = new PlayerSave.IntCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The current value is handed to ReadCustomization as its target. If field
                        // 2 appears twice, the second occurrence is therefore read against the
                        // object built for the first rather than against null.
                        PlayerSave.Customization existing = obj.value;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PlayerSave.Customization read = ReadCustomization(existing, reader);
                        ProtoReader.EndSubItem(token: token, reader: reader);
                        PlayerSave.Customization value = read;
                        // Only a non-null result replaces obj.value, so a failed or absent nested
                        // read never clears an existing Customization.
                        if (value != null)
                        {
                            obj.value = value;
                        }
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntCustomizationPair created = new PlayerSave.IntCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntCustomizationPair created = new PlayerSave.IntCustomizationPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Key and value are both signed 32-bit varints, and either is left out when it is zero. For
    /// example, key 0 with value 5 writes just the bytes 0x10 and 0x05.
    /// </summary>
    private static void WriteIntIntPair(PlayerSave.IntIntPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntIntPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntIntPair), obj.GetType());
        }

        Int32 key = obj.@key;
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        Int32 value = obj.@value;
        if (value != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads field 1 into key and field 2 into value as int32 varints. A field absent from the data
    /// leaves the existing value, and unknown numbers go to extension data.
    /// </summary>
    private static PlayerSave.IntIntPair ReadIntIntPair(PlayerSave.IntIntPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntIntPair created = new PlayerSave.IntIntPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntIntPair created = new PlayerSave.IntIntPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 value = reader.ReadInt32();
                        obj.value = value;
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntIntPair created = new PlayerSave.IntIntPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntIntPair created = new PlayerSave.IntIntPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Uses the same key encoding as the other int-keyed pairs, but the value is a list of
    /// Customization. Each element is written as its own field-2 nested message.
    /// </summary>
    private static void WriteIntListCustomizationPair(PlayerSave.IntListCustomizationPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntListCustomizationPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntListCustomizationPair), obj.GetType());
        }

        Int32 key = obj.@key;
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        // No count or wrapper is written. A reader rebuilds the list by collecting field-2
        // entries, and an empty list produces no bytes beyond the key. Elements must be non-null
        // for StartSubItem and WriteCustomization to handle them.
        List<PlayerSave.Customization> values = obj.@value;
        if (values != null)
        {
            foreach (PlayerSave.Customization customization in values)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(customization, writer);
                WriteCustomization(customization, writer);
                ProtoWriter.EndSubItem(token: token, writer: writer);
            }
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static PlayerSave.IntListCustomizationPair ReadIntListCustomizationPair(PlayerSave.IntListCustomizationPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntListCustomizationPair created = new PlayerSave.IntListCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntListCustomizationPair created = new PlayerSave.IntListCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Customizations read below are added to this list, which is obj's own
                        // list when it already has one.
                        List<PlayerSave.Customization> values = obj.value;
                        if (values == null)
                        {
                            values = new List<PlayerSave.Customization>();
                        }
                        // Runs of field-2 entries are consumed here in one pass. Each entry is
                        // framed by its own length prefix, so one sub-item is opened and closed
                        // per element before TryReadFieldHeader checks for the next.
                        int repeatField = reader.FieldNumber;
                        do
                        {
                            List<PlayerSave.Customization> target = values;
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            // Null is passed as the target, so each element is built fresh by
                            // ReadCustomization instead of merging into an earlier entry.
                            PlayerSave.Customization item = ReadCustomization(null, reader);
                            ProtoReader.EndSubItem(token: token, reader: reader);
                            target.Add(item: item);
                        }
                        while (reader.TryReadFieldHeader(repeatField));
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntListCustomizationPair created = new PlayerSave.IntListCustomizationPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntListCustomizationPair created = new PlayerSave.IntListCustomizationPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The key is a 32-bit varint in field 1 and the value a 64-bit varint in field 2. Zero for
    /// either is omitted. For example, key 2 with value 0 writes only the bytes 0x08 and 0x02.
    /// </summary>
    private static void WriteIntLongPair(PlayerSave.IntLongPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntLongPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntLongPair), obj.GetType());
        }

        Int32 key = obj.@key;
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        Int64 value = obj.@value;
        if (value != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(value, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads key as Int32 from field 1 and value as Int64 from field 2, mirroring WriteIntLongPair.
    /// Unknown numbers go to extension data.
    /// </summary>
    private static PlayerSave.IntLongPair ReadIntLongPair(PlayerSave.IntLongPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntLongPair created = new PlayerSave.IntLongPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntLongPair created = new PlayerSave.IntLongPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Must stay Int64 to match WriteInt64 in WriteIntLongPair, so values
                        // outside the int range are kept whole.
                        Int64 value = reader.ReadInt64();
                        obj.value = value;
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntLongPair created = new PlayerSave.IntLongPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntLongPair created = new PlayerSave.IntLongPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes an int key as field 1 and a string value as field 2. Both null and empty values are
    /// skipped, so they read back the same way.
    /// </summary>
    private static void WriteIntStringPair(PlayerSave.IntStringPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntStringPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntStringPair), obj.GetType());
        }

        Int32 key = obj.@key;
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        // For example, key 1 with value "x" writes header 0x08, byte 0x01, then header 0x12,
        // length 1 and the single byte of "x".
        String value = obj.@value;
        if (value != null)
        {
            if (value != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the int key from field 1 and the string from field 2. A null string leaves the current
    /// value, and an empty string replaces it with "".
    /// </summary>
    private static PlayerSave.IntStringPair ReadIntStringPair(PlayerSave.IntStringPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntStringPair created = new PlayerSave.IntStringPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntStringPair created = new PlayerSave.IntStringPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String value = reader.ReadString();
                        if (value != null)
                        {
                            obj.value = value;
                        }
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntStringPair created = new PlayerSave.IntStringPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntStringPair created = new PlayerSave.IntStringPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Uses the same layout as the Customization pair, but the nested message in field 2 is a
    /// TaskSaveData written by WriteTaskSaveData. A null value is omitted.
    /// </summary>
    private static void WriteIntTaskSaveDataPair(PlayerSave.IntTaskSaveDataPair obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.IntTaskSaveDataPair)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.IntTaskSaveDataPair), obj.GetType());
        }

        Int32 key = obj.@key;
        if (key != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(key, writer);
        }

        PlayerSave.TaskSaveData value = obj.@value;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            WriteTaskSaveData(obj: value, writer: writer);
            ProtoWriter.EndSubItem(token: token, writer: writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the key from field 1 and a nested TaskSaveData from field 2 inside a sub-item. Unknown
    /// numbers go to extension data.
    /// </summary>
    private static PlayerSave.IntTaskSaveDataPair ReadIntTaskSaveDataPair(PlayerSave.IntTaskSaveDataPair obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntTaskSaveDataPair created = new PlayerSave.IntTaskSaveDataPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 key = reader.ReadInt32();
                        obj.key = key;
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntTaskSaveDataPair created = new PlayerSave.IntTaskSaveDataPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The existing TaskSaveData is passed in as the target, so a repeated
                        // field 2 is read against the object already present rather than null.
                        // Only a non-null result is stored back.
                        PlayerSave.TaskSaveData existing = obj.value;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PlayerSave.TaskSaveData read = ReadTaskSaveData(obj: existing, reader: reader);
                        ProtoReader.EndSubItem(token: token, reader: reader);
                        PlayerSave.TaskSaveData value = read;
                        if (value != null)
                        {
                            obj.value = value;
                        }
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.IntTaskSaveDataPair created = new PlayerSave.IntTaskSaveDataPair();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.IntTaskSaveDataPair created = new PlayerSave.IntTaskSaveDataPair();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes up to five fields: entityName (1), location (2), anchor (3), projectId (4) and
    /// hasTalked (5). Each one is skipped when null, empty, zero or false.
    /// </summary>
    private static void WriteInvitedGuest(PlayerSave.InvitedGuest obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.InvitedGuest)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.InvitedGuest), obj.GetType());
        }

        String entityName = obj.@entityName;
        if (entityName != null)
        {
            if (entityName != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(entityName, writer);
            }
        }

        // Zero location is omitted. A nonzero one uses header byte 16 ((2 << 3) | 0) followed by
        // its varint.
        Int32 location = obj.@location;
        if (location != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(location, writer);
        }

        String anchor = obj.@anchor;
        if (anchor != null)
        {
            if (anchor != "")
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(anchor, writer);
            }
        }

        Int32 projectId = obj.@projectId;
        if (projectId != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(projectId, writer);
        }

        Boolean hasTalked = obj.@hasTalked;
        // Only true is written: header byte 0x28 ((5 << 3) | 0) followed by the varint 1. False
        // reads back as the object's existing value.
        if (hasTalked != false)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(hasTalked, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the five InvitedGuest fields by number, with the same types the writer uses. Strings
    /// are assigned only when non-null, and unknown numbers go to extension data.
    /// </summary>
    private static PlayerSave.InvitedGuest ReadInvitedGuest(PlayerSave.InvitedGuest obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.entityName = text;
                        }
                    }
                    break;
                case 2:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // Read as a plain int32 varint to match WriteInt32 in WriteInvitedGuest.
                        // projectId in field 4 follows the same rule.
                        Int32 location = reader.ReadInt32();
                        obj.location = location;
                    }
                    break;
                case 3:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        String text = reader.ReadString();
                        if (text != null)
                        {
                            obj.anchor = text;
                        }
                    }
                    break;
                case 4:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        Int32 projectId = reader.ReadInt32();
                        obj.projectId = projectId;
                    }
                    break;
                case 5:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadBoolean matches WriteBoolean. Since the writer emits only true, this
                        // normally sets hasTalked to true.
                        Boolean hasTalked = reader.ReadBoolean();
                        obj.hasTalked = hasTalked;
                    }
                    break;
                default:
                    {
                        if (obj == null)
                        {
                            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.AppendExtensionData((IExtensible)obj);
                    }
                    break;
            }
        if (obj == null)
        {
            PlayerSave.InvitedGuest created = new PlayerSave.InvitedGuest();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes each LanguageEntry as a repeated field-1 nested message, then LangKey as field 2,
    /// then any extension data.
    /// </summary>
    private static void WriteLanguage(PlayerSave.Language obj, ProtoWriter writer)
    {
        if ((obj.GetType()) != (typeof(PlayerSave.Language)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.Language), obj.GetType());
        }

        // Each entry is framed in its own sub-item and written by WriteLanguageEntry. A null or
        // empty list produces no field-1 entries, and elements must be non-null.
        List<PlayerSave.LanguageEntry> stringEntries = obj.@stringEntries;
        if (stringEntries != null)
        {
            foreach (PlayerSave.LanguageEntry entry in stringEntries)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(entry, writer);
                WriteLanguageEntry(entry, writer);
                ProtoWriter.EndSubItem(token: token, writer: writer);
            }
        }

        // LangKey follows the same rule as the other strings: null and empty are both skipped, and
        // a non-empty key is written under header 0x12.
        String langKey = obj.LangKey;
        if (langKey != null)
        {
            if (langKey != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(langKey, writer);
            }
        }

        // Unknown fields retained from reading a Language are written after LangKey, so they are
        // preserved on re-save.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    #endregion

}
