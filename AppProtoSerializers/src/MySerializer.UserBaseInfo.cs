/*
 * Reads and writes UserBaseInfo, UserFeed, the UserFeed.FeedType enum, VoteAlbumsRequest and
 * VoteAlbumsResponse in protobuf wire format, as a partial of a TypeModel-derived serializer. Each
 * writer first checks that the object's runtime type is exactly the expected type. It then emits
 * each field with its number and wire type, skips values equal to their default, and finishes by
 * replaying any unknown fields kept from an earlier read. Each reader loops over field headers
 * until the message or sub-item ends, dispatching on the field number. It creates the target
 * lazily and registers it with the reader, stores unrecognised fields as extension data, and
 * always returns a non-null object. Nested messages are delegated to
 * WritePayloadSecurity/ReadPayloadSecurity and WriteError/ReadError between paired StartSubItem
 * and EndSubItem calls, and GetKeyImpl resolves a type to its key through the knownTypes map.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a UserBaseInfo into the writer's current message as fields 1 to 19 in ascending
    /// order, followed by stored extension data. An object whose scalars are all default and whose
    /// lists are null or empty contributes only its extension data, possibly zero bytes.
    /// </summary>
    static void WriteUserBaseInfo(global::AppProtos.UserBaseInfo obj, ProtoBuf.ProtoWriter writer)
    {
        // The comparison is exact, so a subclass of UserBaseInfo is rejected instead of being
        // written with only the base fields. obj must be non-null, because calling GetType on null
        // throws NullReferenceException before any byte is written.
        if (((object)obj).GetType() != typeof(global::AppProtos.UserBaseInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UserBaseInfo), ((object)obj).GetType());
        }


        // Both null and "" count as absent and are skipped, so a reader cannot tell them apart:
        // either way field 1 is missing and the target keeps whatever zenmetorId it already had.
        global::System.String zenmetorId = (global::System.String)obj.zenmetorId;
        if(zenmetorId != null && zenmetorId != "")
        {
            {
                // For field 1 with the length-delimited wire type, the header encodes as the
                // single byte (1 << 3) | 2 = 10, followed by the string's UTF-8 byte length and
                // its bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)zenmetorId, writer);
            }
        }
        global::System.String username = (global::System.String)obj.username;
        if(username != null && username != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)username, writer);
            }
        }
        // A false isBoy is never written, so on read an absent field 3 leaves the target's current
        // isBoy untouched rather than forcing it to false.
        global::System.Boolean isBoy = (global::System.Boolean)obj.isBoy;
        if(isBoy != (bool)false)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteBoolean((bool)isBoy, writer);
            }
        }
        // Zero is the skipped default for style, fame, fans and streetCredValue. For example,
        // style = 5 goes out as bytes 32, 5, because the varint header is (4 << 3) | 0 = 32.
        global::System.Int32 style = (global::System.Int32)obj.style;
        if(style != (int)0)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)style, writer);
            }
        }
        global::System.Int32 fame = (global::System.Int32)obj.fame;
        if(fame != (int)0)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)fame, writer);
            }
        }
        global::System.String guildName = (global::System.String)obj.guildName;
        if(guildName != null && guildName != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)guildName, writer);
            }
        }
        global::System.String description = (global::System.String)obj.description;
        if(description != null && description != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)description, writer);
            }
        }
        global::System.String motto = (global::System.String)obj.motto;
        if(motto != null && motto != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)8, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)motto, writer);
            }
        }
        // ONLINE is treated as the default and skipped; it is also the value that maps to wire 0,
        // which matches the zero-is-absent rule used for the integer fields.
        global::AppProtos.OnlineStatus status = (global::AppProtos.OnlineStatus)obj.status;
        if(status != AppProtos.OnlineStatus.ONLINE)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)9, ProtoBuf.WireType.Variant, writer);
                var writtenVal = status;
                // Enum values are translated explicitly rather than cast: ONLINE, OFFLINE and BUSY
                // become 0, 1 and 2. Because ONLINE is filtered out above, only OFFLINE and BUSY
                // actually reach a write here, and any other numeric value stored in the enum
                // throws.
                switch (writtenVal)
                {
                    case AppProtos.OnlineStatus.ONLINE: ProtoBuf.ProtoWriter.WriteInt32(0, writer); break;
                    case AppProtos.OnlineStatus.OFFLINE: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    case AppProtos.OnlineStatus.BUSY: ProtoBuf.ProtoWriter.WriteInt32(2, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, writtenVal); break;
                }
            }
        }
        // Repeated ints are written unpacked, with each element getting its own field-10 varint
        // header, so [3, 7] becomes bytes 80, 3, 80, 7. A null list and an empty list both write
        // nothing, and ReadUserBaseInfo accepts this form as well as the packed one.
        global::System.Collections.Generic.List<global::System.Int32> cribIds =(global::System.Collections.Generic.List<global::System.Int32>)obj.cribId;
        if(cribIds != null)
        {
            global::System.Collections.Generic.List<global::System.Int32> list = cribIds;
            {
                foreach (global::System.Int32 cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)10, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32((int)cur, writer);
                }
            }
        }
        global::System.Int32 fans = (global::System.Int32)obj.fans;
        if(fans != (int)0)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)11, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)fans, writer);
            }
        }
        global::System.Int32 streetCredValue = (global::System.Int32)obj.streetCredValue;
        if(streetCredValue != (int)0)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32((int)streetCredValue, writer);
            }
        }
        // relationTypeOne to relationTypeFive and blackList follow the same per-element pattern
        // with strings on fields 13 to 17 and 19. List order is kept on the wire, and an empty
        // string element is still written because only the list itself is tested.
        global::System.Collections.Generic.List<global::System.String> relationTypeOne =(global::System.Collections.Generic.List<global::System.String>)obj.relationTypeOne;
        if(relationTypeOne != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = relationTypeOne;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)13, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }
        global::System.Collections.Generic.List<global::System.String> relationTypeTwo =(global::System.Collections.Generic.List<global::System.String>)obj.relationTypeTwo;
        if(relationTypeTwo != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = relationTypeTwo;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)14, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }
        global::System.Collections.Generic.List<global::System.String> relationTypeThree =(global::System.Collections.Generic.List<global::System.String>)obj.relationTypeThree;
        if(relationTypeThree != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = relationTypeThree;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)15, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }
        global::System.Collections.Generic.List<global::System.String> relationTypeFour =(global::System.Collections.Generic.List<global::System.String>)obj.relationTypeFour;
        if(relationTypeFour != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = relationTypeFour;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)16, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }
        global::System.Collections.Generic.List<global::System.String> relationTypeFive =(global::System.Collections.Generic.List<global::System.String>)obj.relationTypeFive;
        if(relationTypeFive != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = relationTypeFive;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)17, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }
        // lockedCribId is written like cribId but on field 18, one varint header per element,
        // giving header byte (18 << 3) | 0 = 144, encoded as the two-byte varint 144, 1.
        global::System.Collections.Generic.List<global::System.Int32> lockedCribIds =(global::System.Collections.Generic.List<global::System.Int32>)obj.lockedCribId;
        if(lockedCribIds != null)
        {
            global::System.Collections.Generic.List<global::System.Int32> list = lockedCribIds;
            {
                foreach (global::System.Int32 cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)18, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32((int)cur, writer);
                }
            }
        }
        global::System.Collections.Generic.List<global::System.String> blackList =(global::System.Collections.Generic.List<global::System.String>)obj.blackList;
        if(blackList != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = blackList;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)19, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }

        // Replays fields that ReadUserBaseInfo stored through AppendExtensionData, so unrecognised
        // fields survive a read-then-write round trip, placed after all known fields. The cast
        // requires UserBaseInfo to implement IExtensible; otherwise it throws
        // InvalidCastException.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields until the current message or sub-item ends, merging into obj when one is passed
    /// and creating a new instance otherwise. Fields may arrive in any order: a repeated scalar
    /// field overwrites the earlier value, so the last one wins, while list fields append.
    /// </summary>
    static global::AppProtos.UserBaseInfo ReadUserBaseInfo(global::AppProtos.UserBaseInfo obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader yields 0 at the end of the data or of the enclosing sub-item, which ends
        // the loop. Every branch must consume exactly the value belonging to the header just read
        // before continuing, or the next header would be read from the middle of a value.
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(fieldNumber == 1)
            {
                // The target is created on the first field and registered through NoteObject so
                // the reader can track it. The same block appears in every branch because any
                // field may be the first one seen.
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                // Only a non-null string replaces the property, so a present field 1 overwrites
                // the current value, including with an empty string, while a null result keeps the
                // old one.
                if(text != null)
                {
                    obj.zenmetorId = text;
                }
                continue;
            }
            if(fieldNumber == 2)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.username = text;
                }
                continue;
            }
            if(fieldNumber == 3)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // A false value arrives only if some other writer emitted it, since
                // WriteUserBaseInfo skips false; when it does arrive, it still overwrites isBoy.
                System.Boolean flag = reader.ReadBoolean();
                obj.isBoy = flag;
                continue;
            }
            if(fieldNumber == 4)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                System.Int32 number = reader.ReadInt32();
                obj.style = number;
                continue;
            }
            if(fieldNumber == 5)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                System.Int32 number = reader.ReadInt32();
                obj.fame = number;
                continue;
            }
            if(fieldNumber == 6)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.guildName = text;
                }
                continue;
            }
            if(fieldNumber == 7)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.description = text;
                }
                continue;
            }
            if(fieldNumber == 8)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.motto = text;
                }
                continue;
            }
            if(fieldNumber == 9)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Reverse of the write mapping: 0, 1 and 2 become ONLINE, OFFLINE and BUSY. Any
                // other number, for example 3, throws through ThrowEnumException instead of being
                // kept as extension data.
                global::AppProtos.OnlineStatus status = default(global::AppProtos.OnlineStatus);
                System.Int32 number = reader.ReadInt32();
                switch (number)
                {
                    case 0: status = AppProtos.OnlineStatus.ONLINE; break;
                    case 1: status = AppProtos.OnlineStatus.OFFLINE; break;
                    case 2: status = AppProtos.OnlineStatus.BUSY; break;
                    default: reader.ThrowEnumException(typeof(global::AppProtos.OnlineStatus), number); break;
                }
                obj.status = status;
                continue;
            }
            if(fieldNumber == 10)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Values go into the list already held by cribId, so reading into an existing
                // object adds to its current items instead of replacing them.
                global::System.Collections.Generic.List<System.Int32> list = (System.Collections.Generic.List<global::System.Int32>)obj.cribId;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.Int32>();
                }
                // The String wire type here means the packed form: one length-delimited block of
                // varints under a single header. For [3, 7] that is header (10 << 3) | 2 = 82,
                // length 2, then 3, 7.
                if(reader.WireType == ProtoBuf.WireType.String)
                {
                    // StartSubItem limits the reader to the block's length, so HasSubValue turns
                    // false at the block's end. EndSubItem must follow to restore the outer
                    // limits; without it the next ReadFieldHeader would not start at the right
                    // position.
                    ProtoBuf.SubItemToken oldToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                    {
                        list.Add(reader.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                }
                else
                {
                    // Unpacked form: the first value belongs to the header already read.
                    // TryReadFieldHeader consumes another header only when it is field 10 again,
                    // so 80, 3, 80, 7 is read in one pass, and any other header is left for the
                    // outer loop.
                    do {
                        list.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                continue;
            }
            if(fieldNumber == 11)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Like every scalar field, a repeated field 11 or 12 simply overwrites, so the
                // last value in the stream wins.
                System.Int32 number = reader.ReadInt32();
                obj.fans = number;
                continue;
            }
            if(fieldNumber == 12)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                System.Int32 number = reader.ReadInt32();
                obj.streetCredValue = number;
                continue;
            }
            if(fieldNumber == 13)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // String lists have no packed form, so field 13 always arrives as one
                // length-delimited entry per element.
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.relationTypeOne;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                // Consecutive field-13 entries are collected in one pass. A field-13 entry that
                // appears after some other field re-enters this branch and appends again.
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 14)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.relationTypeTwo;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 15)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.relationTypeThree;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 16)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.relationTypeFour;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 17)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.relationTypeFive;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 18)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // lockedCribId accepts both the packed and the unpacked encodings exactly as field
                // 10 does, using field number 18 for the run check.
                global::System.Collections.Generic.List<System.Int32> list = (System.Collections.Generic.List<global::System.Int32>)obj.lockedCribId;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.Int32>();
                }
                if(reader.WireType == ProtoBuf.WireType.String)
                {
                    ProtoBuf.SubItemToken oldToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                    {
                        list.Add(reader.ReadInt32());
                    }
                    ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                }
                else
                {
                    do {
                        list.Add(reader.ReadInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                continue;
            }
            if(fieldNumber == 19)
            {
                if (obj == null){
                     global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.Collections.Generic.List<global::System.String> list = (System.Collections.Generic.List<global::System.String>)obj.blackList;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            // Any field number not matched above, such as 20 or higher, lands here. The object is
            // created first, so an unknown field that precedes all known ones still has a target
            // to be stored on.
            if (obj == null){
                 global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
            }

            // Consumes the unrecognised field's value and keeps its raw bytes in obj's extension
            // storage, which lets the loop continue with the next header. WriteUserBaseInfo later
            // writes these bytes after the known fields.
            reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
        }

        // When the message is empty no branch ran, so this step makes sure the result is never
        // null: empty input yields a new default UserBaseInfo, registered with NoteObject like the
        // others.
        if (obj == null){
             global::AppProtos.UserBaseInfo created = new global::AppProtos.UserBaseInfo(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a UserFeed as fields 1 to 5 followed by extension data, using the same
    /// default-skipping rules as WriteUserBaseInfo; obj must be non-null and of exactly this type.
    /// </summary>
    static void WriteUserFeed(global::AppProtos.UserFeed obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::AppProtos.UserFeed))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UserFeed), ((object)obj).GetType());
        }


        global::System.String zenmetorId = (global::System.String)obj.zenmetorId;
        if(zenmetorId != null && zenmetorId != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)zenmetorId, writer);
            }
        }
        global::System.String username = (global::System.String)obj.username;
        if(username != null && username != "")
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString((System.String)username, writer);
            }
        }
        global::AppProtos.UserFeed.FeedType feedType = (global::AppProtos.UserFeed.FeedType)obj.type;
        // GENERAL is the skipped default. The only wire mapping below is GENERAL to 1, so any
        // value that gets past this check reaches ThrowEnumException in the switch.
        if(feedType != AppProtos.UserFeed.FeedType.GENERAL)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.Variant, writer);
                var writtenVal = feedType;
                switch (writtenVal)
                {
                    case AppProtos.UserFeed.FeedType.GENERAL: ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                    default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, writtenVal); break;
                }
            }
        }
        // Each byte array is written as its own field-4 length-delimited entry: arrays of 3 and 0
        // bytes give 34, 3, b1, b2, b3, 34, 0. Empty arrays are written because only the list is
        // tested for null.
        global::System.Collections.Generic.List<global::System.Byte[]> content =(global::System.Collections.Generic.List<global::System.Byte[]>)obj.content;
        if(content != null)
        {
            global::System.Collections.Generic.List<global::System.Byte[]> list = content;
            {
                foreach (global::System.Byte[] cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteBytes((byte[])cur, writer);
                }
            }
        }
        // dateCreated is written as a varint Int64 and omitted when it is 0, so a reader sees 0
        // and "absent" the same way.
        global::System.Int64 dateCreated = (global::System.Int64)obj.dateCreated;
        if(dateCreated != (long)0)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64((long)dateCreated, writer);
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads UserFeed fields until the message or sub-item ends, creating or merging into obj as
    /// ReadUserBaseInfo does, and always returns a non-null instance.
    /// </summary>
    static global::AppProtos.UserFeed ReadUserFeed(global::AppProtos.UserFeed obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(fieldNumber == 1)
            {
                if (obj == null){
                     global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.zenmetorId = text;
                }
                continue;
            }
            if(fieldNumber == 2)
            {
                if (obj == null){
                     global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::System.String text = reader.ReadString();
                if(text != null)
                {
                    obj.username = text;
                }
                continue;
            }
            if(fieldNumber == 3)
            {
                if (obj == null){
                     global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Only wire 1 maps to GENERAL. Any other number, including 0, throws, so the
                // default(...) initialiser is always replaced or abandoned by the exception.
                global::AppProtos.UserFeed.FeedType feedType = default(global::AppProtos.UserFeed.FeedType);
                System.Int32 number = reader.ReadInt32();
                switch (number)
                {
                    case 1: feedType = AppProtos.UserFeed.FeedType.GENERAL; break;
                    default: reader.ThrowEnumException(typeof(global::AppProtos.UserFeed.FeedType), number); break;
                }
                obj.type = feedType;
                continue;
            }
            if(fieldNumber == 4)
            {
                if (obj == null){
                     global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Byte arrays are added to the list already held in content, after its current
                // items.
                System.Collections.Generic.List<System.Byte[]> list = (System.Collections.Generic.List<global::System.Byte[]>)obj.content;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.Byte[]>();
                }
                do {
                    // Passing null to AppendBytes makes it return a new array holding only this
                    // entry's bytes, so list elements do not share storage.
                    list.Add(ProtoBuf.ProtoReader.AppendBytes(null, reader));
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if(fieldNumber == 5)
            {
                if (obj == null){
                     global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // A later field 5 overwrites an earlier one; the value is read as a varint Int64.
                System.Int64 dateCreated = reader.ReadInt64();
                obj.dateCreated = dateCreated;
                continue;
            }
            if (obj == null){
                 global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
            }

            reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
        }

        if (obj == null){
             global::AppProtos.UserFeed created = new global::AppProtos.UserFeed(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a FeedType value on its own as field 1 with the varint wire type. Unlike the message
    /// writers, it always emits the header, GENERAL included.
    /// </summary>
    static void WriteFeedType(global::AppProtos.UserFeed.FeedType obj, ProtoBuf.ProtoWriter writer)
    {

        {
            // writtenVal is 1 for GENERAL and the enum's underlying number otherwise. The switch
            // accepts only 1, so every other value throws, with the enum value itself passed to
            // the exception.
            int writtenVal; if((obj == AppProtos.UserFeed.FeedType.GENERAL)) {  writtenVal = (int)1; } else {  writtenVal = (int)((int)obj); }

            ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.Variant, writer);
            switch (writtenVal){
                case (int)1:ProtoBuf.ProtoWriter.WriteInt32(1, writer); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)obj); break;
            }
        }
    }
    /// <summary>
    /// Reads one varint from the current position without reading a header, so the caller must
    /// already have consumed the field header. The obj argument plays no part in the result: wire 1
    /// becomes GENERAL and any other number throws.
    /// </summary>
    static global::AppProtos.UserFeed.FeedType ReadFeedType(global::AppProtos.UserFeed.FeedType obj, ProtoBuf.ProtoReader reader)
    {
        global::AppProtos.UserFeed.FeedType feedType = default(global::AppProtos.UserFeed.FeedType);
        global::System.Int32 number;

        number=reader.ReadInt32();
        switch (number)
        {
            case 1: feedType = AppProtos.UserFeed.FeedType.GENERAL; break;
            default: reader.ThrowEnumException(typeof(global::AppProtos.UserFeed.FeedType), number); break;
        }
        return feedType;
    }

    /// <summary>
    /// Writes a VoteAlbumsRequest: a nested payloadSecurity on field 1, album ids on field 2, then
    /// extension data. A null payloadSecurity or albumIds is simply left out.
    /// </summary>
    static void WriteVoteAlbumsRequest(global::AppProtos.VoteAlbumsRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::AppProtos.VoteAlbumsRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.VoteAlbumsRequest), ((object)obj).GetType());
        }


        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if((object)payloadSecurity != null)
        {
            {
                // A nested message uses the length-delimited wire type. StartSubItem and
                // EndSubItem bracket the body written by WritePayloadSecurity so that its length
                // prefix matches the bytes between them. The three calls must stay paired and in
                // this order.
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, writer);

                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
                WritePayloadSecurity(payloadSecurity, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);

            }
        }
        // Each album id becomes its own field-2 string entry, written in list order.
        global::System.Collections.Generic.List<global::System.String> albumIds =(global::System.Collections.Generic.List<global::System.String>)obj.albumIds;
        if(albumIds != null)
        {
            global::System.Collections.Generic.List<global::System.String> list = albumIds;
            {
                foreach (global::System.String cur in list)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString((System.String)cur, writer);
                }
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a VoteAlbumsRequest, creating or merging into obj, and returns a non-null instance
    /// even for an empty message.
    /// </summary>
    static global::AppProtos.VoteAlbumsRequest ReadVoteAlbumsRequest(global::AppProtos.VoteAlbumsRequest obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(fieldNumber == 1)
            {
                if (obj == null){
                     global::AppProtos.VoteAlbumsRequest created = new global::AppProtos.VoteAlbumsRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // The current payloadSecurity is handed to ReadPayloadSecurity, and the result
                // replaces it only when the result is non-null.
                global::AppProtos.PayloadSecurity payloadSecurity = (global::AppProtos.PayloadSecurity)obj.payloadSecurity;

                // StartSubItem bounds reading to the nested message's length, so
                // ReadPayloadSecurity's header loop stops at its end. EndSubItem then returns the
                // reader to the outer message before the next header.
                SubItemToken oldToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity result = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                // A null result keeps the previous value, and the property is assigned only when a
                // non-null value remains, so this field never clears payloadSecurity.
                if((object)result != null)
                {
                    payloadSecurity = result;
                }
                if((object)payloadSecurity != null)
                {
                    obj.payloadSecurity = payloadSecurity;
                }

                continue;
            }
            if(fieldNumber == 2)
            {
                if (obj == null){
                     global::AppProtos.VoteAlbumsRequest created = new global::AppProtos.VoteAlbumsRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Album ids are added to the list already held in albumIds, collecting consecutive
                // field-2 entries in one pass.
                System.Collections.Generic.List<System.String> list = (System.Collections.Generic.List<global::System.String>)obj.albumIds;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<System.String>();
                }
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if (obj == null){
                 global::AppProtos.VoteAlbumsRequest created = new global::AppProtos.VoteAlbumsRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
            }

            reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
        }

        if (obj == null){
             global::AppProtos.VoteAlbumsRequest created = new global::AppProtos.VoteAlbumsRequest(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a VoteAlbumsResponse: a nested payloadSecurity on field 1 and a nested error on field
    /// 2, each omitted when null, followed by extension data.
    /// </summary>
    static void WriteVoteAlbumsResponse(global::AppProtos.VoteAlbumsResponse obj, ProtoBuf.ProtoWriter writer)
    {
        if (((object)obj).GetType() != typeof(global::AppProtos.VoteAlbumsResponse))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.VoteAlbumsResponse), ((object)obj).GetType());
        }


        global::AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if((object)payloadSecurity != null)
        {
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, writer);

                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
                WritePayloadSecurity(payloadSecurity, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);

            }
        }
        global::AppProtos.Error error = obj.error;
        if((object)error != null)
        {
            {
                // The error is framed like field 1: length-delimited, with WriteError's output
                // enclosed between StartSubItem and EndSubItem.
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.String, writer);

                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                WriteError(error, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);

            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads a VoteAlbumsResponse. Each nested field is read inside its own sub-item bounds, and a
    /// non-null instance is returned even for an empty message.
    /// </summary>
    static global::AppProtos.VoteAlbumsResponse ReadVoteAlbumsResponse(global::AppProtos.VoteAlbumsResponse obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            if(fieldNumber == 1)
            {
                if (obj == null){
                     global::AppProtos.VoteAlbumsResponse created = new global::AppProtos.VoteAlbumsResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                global::AppProtos.PayloadSecurity payloadSecurity = (global::AppProtos.PayloadSecurity)obj.payloadSecurity;

                SubItemToken oldToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity result = ReadPayloadSecurity(payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                if((object)result != null)
                {
                    payloadSecurity = result;
                }
                if((object)payloadSecurity != null)
                {
                    obj.payloadSecurity = payloadSecurity;
                }

                continue;
            }
            if(fieldNumber == 2)
            {
                if (obj == null){
                     global::AppProtos.VoteAlbumsResponse created = new global::AppProtos.VoteAlbumsResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
                }
                // Same handling as field 1, but through ReadError: the current error goes in, a
                // non-null result replaces it, and a null outcome leaves the property unchanged.
                global::AppProtos.Error error = (global::AppProtos.Error)obj.error;

                SubItemToken oldToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.Error result = ReadError(error, reader);
                ProtoBuf.ProtoReader.EndSubItem(oldToken, reader);
                if((object)result != null)
                {
                    error = result;
                }
                if((object)error != null)
                {
                    obj.error = error;
                }

                continue;
            }
            if (obj == null){
                 global::AppProtos.VoteAlbumsResponse created = new global::AppProtos.VoteAlbumsResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
            }

            reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
        }

        if (obj == null){
             global::AppProtos.VoteAlbumsResponse created = new global::AppProtos.VoteAlbumsResponse(); ProtoBuf.ProtoReader.NoteObject(created, reader); obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Looks up the type's key in the knownTypes map and returns -1 for any type not found there,
    /// signalling that this model has no key for it.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        if (knownTypes.TryGetValue(type, out key))
        {
            return key;
        }
        return -1;
    }

}
