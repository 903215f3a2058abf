public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    private static void WriteNotificationUserFriendInvite(AppProtos.NotificationUserFriendInvite instance, ProtoBuf.ProtoWriter writer)
    {
        // The check requires the exact runtime type, so a derived type is rejected here rather
        // than written as if it were the base type. GetType() is called on instance, so instance
        // must be non-null when this method runs. Each runtime type has a single Type object, so
        // comparing the two by reference is enough.
        if((object)((object)instance).GetType() != (object)typeof(AppProtos.NotificationUserFriendInvite))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserFriendInvite), ((object)instance).GetType());
        }
        // Fields go out in ascending field-number order, from 1 through 11, and extension data
        // comes last. A null string and an empty string both fall into empty branches and write
        // nothing. For example, id "abc" writes a field-1 header with wire type String, then the
        // length-prefixed bytes; id "" writes nothing at all.
        string id = instance.id;
        if(id == null)
        {
        }
        else if(!(id == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        else
        {
        }
        // senderId follows the same omission rule as id under field 2. A reader then treats the
        // field as absent and leaves its existing value alone.
        string senderId = instance.senderId;
        if(senderId == null)
        {
        }
        else if(!(senderId == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderId, writer);
        }
        else
        {
        }
        // items is one shared loop variable, reused by every repeated string field in this method.
        // Each use reassigns it before its loop starts.
        System.Collections.Generic.List<string> receiverIds = instance.receiverIds;
        System.Collections.Generic.List<string> items;
        // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
        if((object)receiverIds == null)
        {
        }
        else
        {
            items = receiverIds;
            // Each element gets its own field-3 header, because repeated strings are written one
            // entry per element and never packed. A list {"a", "b"} emits two field-3 entries.
            // Elements are not checked here, so unlike the single string fields, an empty element
            // is still written as a zero-length value.
            foreach(string receiverId in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(receiverId, writer);
            }
        }
        // message is omitted when null or empty, under field 4.
        string message = instance.message;
        if(message == null)
        {
        }
        else if(!(message == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        else
        {
        }
        AppProtos.SourceType source = instance.source;
        // ORIGINAL is the default for field 5 and is never written. Only other values reach the
        // mapping below.
        if(source != AppProtos.SourceType.ORIGINAL)
        {
            // The header goes first, with wire type Variant, because the enum travels as an int32
            // varint.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            AppProtos.SourceType sourceValue = source;
            // The wire numbers are fixed here: ORIGINAL maps to 1 and FOLLOWUP maps to 2, whatever
            // numeric values those members have in the C# enum. The reader below applies the
            // reverse mapping.
            if(sourceValue == AppProtos.SourceType.ORIGINAL)
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else if(sourceValue == AppProtos.SourceType.FOLLOWUP)
            {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            }
            else if(System.Enum.IsDefined(typeof(AppProtos.SourceType), sourceValue))
            {
                ProtoBuf.ProtoWriter.WriteInt32((int)sourceValue, writer);
            }
            else
            {
                // A value that names no member, such as an arbitrary int cast to SourceType, is
                // rejected through ThrowEnumException. The field-5 header has already been emitted
                // at this point, so the output written so far ends mid-field.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)sourceValue);
            }
        }
        else
        {
        }
        string senderName = instance.senderName;
        if(senderName == null)
        {
        }
        else if(!(senderName == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderName, writer);
        }
        else
        {
        }
        // A zero dateCreated is omitted, and any other value is written as a varint under field 7.
        // A negative value is sign-extended to 64 bits, so it always takes ten bytes on the wire.
        long dateCreated = instance.dateCreated;
        if(dateCreated != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
        }
        else
        {
        }
        // timeToLive uses the same rule as dateCreated under field 8: zero is skipped and any
        // other value is written as a varint.
        long timeToLive = instance.timeToLive;
        if(timeToLive != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
        }
        else
        {
        }
        // In this message, title is field 9. The gift and guild messages below put title at field
        // 10. The numbers are set per message type, and each writer must agree with its own
        // reader.
        string title = instance.title;
        if(title == null)
        {
        }
        else if(!(title == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        else
        {
        }
        // parameters is field 10 in this message. It is written element by element like
        // receiverIds, and a null list is skipped.
        System.Collections.Generic.List<string> parameters = instance.parameters;
        if((object)parameters == null)
        {
        }
        else
        {
            items = parameters;
            foreach(string parameter in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(parameter, writer);
            }
        }
        bool unfriend = instance.unfriend;
        // Only true is written, under field 11. False is omitted, so a reader leaves unfriend at
        // its existing value.
        if(unfriend)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(unfriend, writer);
        }
        else
        {
        }
        // Fields that an earlier read did not recognise were stored on the instance as extension
        // data. They are written again after the known fields, so reading and then rewriting a
        // message keeps fields this code has no case for.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
    }
    /// <summary>
    /// Fields are merged into instance until ReadFieldHeader returns 0, which marks the end of the
    /// message. instance may be null: an object is created on the first field seen, or after the
    /// loop if there were no fields, so the result is never null. Fields may arrive in any order.
    /// When a scalar field repeats, the last value wins.
    /// </summary>
    private static AppProtos.NotificationUserFriendInvite ReadNotificationUserFriendInvite(AppProtos.NotificationUserFriendInvite instance, ProtoBuf.ProtoReader reader)
    {
        // source lives outside the loop and is written to instance.source only when a field-5
        // entry is decoded. A message without field 5 therefore leaves the instance's existing
        // source unchanged.
        AppProtos.SourceType source = default(AppProtos.SourceType);
        int field;
        // ReadFieldHeader returns the next field's number, or 0 at the end. Every branch below
        // must consume its field's value, or the next header read would land in the middle of
        // data.
        while((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            if(field != 1)
            {
            }
            else
            {
                // The same lazy-creation block appears in every branch, so an object is only built
                // once a field actually arrives. NoteObject registers the new object with the
                // reader before any field is stored on it.
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // ReadString consumes the length prefix and the bytes. If it returns null, the
                // existing id is kept. An empty string from the wire is assigned, even though the
                // writer above never emits one.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.id = text;
                }
                continue;
            }
            // Field 2 is read the same way as field 1 and assigned to senderId.
            if(field != 2)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderId = text;
                }
                continue;
            }
            System.Collections.Generic.List<string> list;
            int number;
            if(field != 3)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // Elements are appended to the instance's current receiverIds rather than
                // replacing it. Reading into an instance that already holds ids adds the new ones
                // after the old.
                list = instance.receiverIds;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                // FieldNumber holds the current number, 3, so TryReadFieldHeader continues only
                // while the next header has that same number. For example, three adjacent field-3
                // entries are read in one pass. A fourth that arrives after a field-4 entry comes
                // back through the main loop and is appended too.
                number = reader.FieldNumber;
                do
                {
                    // Each ReadString result is added as is, with no null check, unlike the single
                    // string fields.
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            if(field != 4)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // message is read under field 4 and assigned only when ReadString returns a value.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.message = text;
                }
                continue;
            }
            if(field != 5)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // The field-5 varint is mapped back in the reverse of the writer's mapping: 1
                // becomes ORIGINAL and 2 becomes FOLLOWUP.
                number = reader.ReadInt32();
                if(number == 1)
                {
                    source = AppProtos.SourceType.ORIGINAL;
                }
                else if(number == 2)
                {
                    source = AppProtos.SourceType.FOLLOWUP;
                }
                else if(System.Enum.IsDefined(typeof(AppProtos.SourceType), number))
                {
                    source = (AppProtos.SourceType)number;
                }
                else
                {
                    reader.ThrowEnumException(typeof(AppProtos.SourceType), number);
                }
                // The decoded value is stored immediately, so when field 5 repeats, the last entry
                // wins.
                instance.source = source;
                continue;
            }
            if(field != 6)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // senderName is read under field 6 with the same null guard.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderName = text;
                }
                continue;
            }
            long longValue;
            if(field != 7)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // dateCreated is read as a 64-bit varint and assigned even when it is 0. The
                // writer, by contrast, skips zero.
                longValue = reader.ReadInt64();
                instance.dateCreated = longValue;
                continue;
            }
            if(field != 8)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // timeToLive is read under field 8 with the same direct assignment.
                longValue = reader.ReadInt64();
                instance.timeToLive = longValue;
                continue;
            }
            if(field != 9)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // title is read under field 9, matching this message's writer.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.title = text;
                }
                continue;
            }
            if(field != 10)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // parameters is read under field 10 and uses the same append-and-run rule as
                // receiverIds.
                list = instance.parameters;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            if(field != 11)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // unfriend is read under field 11. A false read from the wire is stored
                // explicitly, although the writer never emits one.
                bool flag = reader.ReadBoolean();
                instance.unfriend = flag;
                continue;
            }
            // Any field number without a case above reaches this point, including numbers above
            // 11. The instance is created first if needed, so the field has somewhere to go.
            if((object)instance == null)
            {
                AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                instance = created;
            }
            // AppendExtensionData consumes the unknown field and keeps it in the instance's
            // extension data. The writer re-emits it later, and consuming it lets the loop move on
            // to the next header.
            reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
        }
        // An empty message, where the first header read is already 0, still yields a new
        // registered instance.
        if((object)instance == null)
        {
            AppProtos.NotificationUserFriendInvite created = new AppProtos.NotificationUserFriendInvite();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            instance = created;
        }
        return instance;
    }
    /// <summary>
    /// This message shares fields 1 to 8 with the friend invite. After that it differs: giftIds is
    /// repeated field 9, title is field 10, parameters is field 11, and there is no boolean field.
    /// Defaults are omitted as before, and unknown fields are appended last.
    /// </summary>
    private static void WriteNotificationUserGiftGive(AppProtos.NotificationUserGiftGive instance, ProtoBuf.ProtoWriter writer)
    {
        // As above, only the exact type is written, and a derived type is rejected. instance must
        // be non-null.
        if((object)((object)instance).GetType() != (object)typeof(AppProtos.NotificationUserGiftGive))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserGiftGive), ((object)instance).GetType());
        }
        // id is written under field 1 only when it is non-null and non-empty.
        string id = instance.id;
        if(id == null)
        {
        }
        else if(!(id == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        else
        {
        }
        // senderId is written under field 2 with the same rule.
        string senderId = instance.senderId;
        if(senderId == null)
        {
        }
        else if(!(senderId == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderId, writer);
        }
        else
        {
        }
        System.Collections.Generic.List<string> receiverIds = instance.receiverIds;
        System.Collections.Generic.List<string> items;
        // receiverIds is repeated field 3, one entry per element. A null or empty list writes
        // nothing.
        if((object)receiverIds == null)
        {
        }
        else
        {
            items = receiverIds;
            foreach(string receiverId in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(receiverId, writer);
            }
        }
        string message = instance.message;
        if(message == null)
        {
        }
        else if(!(message == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        else
        {
        }
        AppProtos.SourceType source = instance.source;
        // ORIGINAL is omitted as the default. Other values are written under field 5 with the
        // fixed mapping ORIGINAL to 1 and FOLLOWUP to 2.
        if(source != AppProtos.SourceType.ORIGINAL)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            AppProtos.SourceType sourceValue = source;
            if(sourceValue == AppProtos.SourceType.ORIGINAL)
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else if(sourceValue == AppProtos.SourceType.FOLLOWUP)
            {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            }
            else if(System.Enum.IsDefined(typeof(AppProtos.SourceType), sourceValue))
            {
                ProtoBuf.ProtoWriter.WriteInt32((int)sourceValue, writer);
            }
            else
            {
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)sourceValue);
            }
        }
        else
        {
        }
        string senderName = instance.senderName;
        if(senderName == null)
        {
        }
        else if(!(senderName == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderName, writer);
        }
        else
        {
        }
        // dateCreated (field 7) and timeToLive (field 8) are each skipped at zero and otherwise
        // written as varints.
        long dateCreated = instance.dateCreated;
        if(dateCreated != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
        }
        else
        {
        }
        long timeToLive = instance.timeToLive;
        if(timeToLive != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
        }
        else
        {
        }
        // giftIds is repeated field 9. Each element gets its own header, and a null list is
        // skipped.
        System.Collections.Generic.List<string> giftIds = instance.giftIds;
        if((object)giftIds == null)
        {
        }
        else
        {
            items = giftIds;
            foreach(string giftId in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(giftId, writer);
            }
        }
        // title is field 10 in this message, one higher than in the friend invite.
        string title = instance.title;
        if(title == null)
        {
        }
        else if(!(title == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        else
        {
        }
        // parameters is field 11 here. Empty elements are still written as zero-length strings.
        System.Collections.Generic.List<string> parameters = instance.parameters;
        if((object)parameters == null)
        {
        }
        else
        {
            items = parameters;
            foreach(string parameter in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(parameter, writer);
            }
        }
        // Extension data kept from an earlier read is written after all known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
    }
    /// <summary>
    /// This reader follows the same loop as the friend invite reader. It creates the instance
    /// lazily, merges fields, appends repeated elements to the existing lists, and keeps unknown
    /// fields as extension data. The result is never null.
    /// </summary>
    private static AppProtos.NotificationUserGiftGive ReadNotificationUserGiftGive(AppProtos.NotificationUserGiftGive instance, ProtoBuf.ProtoReader reader)
    {
        // source is stored only when field 5 is present. Otherwise instance.source keeps its prior
        // value.
        AppProtos.SourceType source = default(AppProtos.SourceType);
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            if(field != 1)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // A null ReadString result leaves id unchanged. A non-null result overwrites it.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.id = text;
                }
                continue;
            }
            if(field != 2)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderId = text;
                }
                continue;
            }
            System.Collections.Generic.List<string> list;
            int number;
            if(field != 3)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // receiverIds entries are appended to the instance's current list.
                list = instance.receiverIds;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                // Adjacent field-3 entries are read in one run. Later, non-adjacent entries are
                // appended on another pass through the loop.
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            if(field != 4)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.message = text;
                }
                continue;
            }
            if(field != 5)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // The reverse mapping applies: 1 is ORIGINAL, 2 is FOLLOWUP, any other defined
                // member value is cast, and anything else goes to ThrowEnumException.
                number = reader.ReadInt32();
                if(number == 1)
                {
                    source = AppProtos.SourceType.ORIGINAL;
                }
                else if(number == 2)
                {
                    source = AppProtos.SourceType.FOLLOWUP;
                }
                else if(System.Enum.IsDefined(typeof(AppProtos.SourceType), number))
                {
                    source = (AppProtos.SourceType)number;
                }
                else
                {
                    reader.ThrowEnumException(typeof(AppProtos.SourceType), number);
                }
                instance.source = source;
                continue;
            }
            if(field != 6)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderName = text;
                }
                continue;
            }
            long longValue;
            if(field != 7)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // dateCreated is assigned directly, including 0.
                longValue = reader.ReadInt64();
                instance.dateCreated = longValue;
                continue;
            }
            if(field != 8)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // timeToLive (field 8) is assigned directly in the same way.
                longValue = reader.ReadInt64();
                instance.timeToLive = longValue;
                continue;
            }
            if(field != 9)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // giftIds is field 9. Elements are appended in wire order, consecutive entries in
                // a single run.
                list = instance.giftIds;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            if(field != 10)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // title is read under field 10 here, unlike the friend invite where it is field 9.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.title = text;
                }
                continue;
            }
            if(field != 11)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // parameters is field 11, with the same append behaviour as the other repeated
                // fields.
                list = instance.parameters;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            // Field 12 and above, and any other unmatched number, is stored as extension data so
            // the writer can re-emit it.
            if((object)instance == null)
            {
                AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                instance = created;
            }
            reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
        }
        // If no fields were present, a new registered instance is still returned.
        if((object)instance == null)
        {
            AppProtos.NotificationUserGiftGive created = new AppProtos.NotificationUserGiftGive();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            instance = created;
        }
        return instance;
    }
    /// <summary>
    /// This message has the same first eight fields as the other two, with guildId as a single
    /// string at field 9, title at 10 and parameters at 11. Its source handling is stricter: only
    /// ORIGINAL and FOLLOWUP are accepted.
    /// </summary>
    private static void WriteNotificationUserGuildApply(AppProtos.NotificationUserGuildApply instance, ProtoBuf.ProtoWriter writer)
    {
        // The exact runtime type is required here as well, and a null instance fails at GetType().
        if((object)((object)instance).GetType() != (object)typeof(AppProtos.NotificationUserGuildApply))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserGuildApply), ((object)instance).GetType());
        }
        string id = instance.id;
        if(id == null)
        {
        }
        else if(!(id == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(id, writer);
        }
        else
        {
        }
        string senderId = instance.senderId;
        if(senderId == null)
        {
        }
        else if(!(senderId == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderId, writer);
        }
        else
        {
        }
        // receiverIds is written as repeated field 3. A null list and an empty list look the same
        // to a reader.
        System.Collections.Generic.List<string> receiverIds = instance.receiverIds;
        System.Collections.Generic.List<string> items;
        if((object)receiverIds == null)
        {
        }
        else
        {
            items = receiverIds;
            foreach(string receiverId in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(receiverId, writer);
            }
        }
        string message = instance.message;
        if(message == null)
        {
        }
        else if(!(message == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        else
        {
        }
        AppProtos.SourceType source = instance.source;
        // ORIGINAL is again omitted as the default, so only non-default values reach the strict
        // mapping below.
        if(source != AppProtos.SourceType.ORIGINAL)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            AppProtos.SourceType sourceValue = source;
            if(sourceValue == AppProtos.SourceType.ORIGINAL)
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
            }
            else if(sourceValue == AppProtos.SourceType.FOLLOWUP)
            {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
            }
            else
            {
                // Every value other than ORIGINAL and FOLLOWUP is rejected, including named
                // members of SourceType. For example, a member with value 3 would be written by
                // the other two writers but is refused here.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)sourceValue);
            }
        }
        else
        {
        }
        string senderName = instance.senderName;
        if(senderName == null)
        {
        }
        else if(!(senderName == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(senderName, writer);
        }
        else
        {
        }
        // dateCreated is written under field 7 only when it is nonzero.
        long dateCreated = instance.dateCreated;
        if(dateCreated != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
        }
        else
        {
        }
        // timeToLive is written under field 8 only when it is nonzero.
        long timeToLive = instance.timeToLive;
        if(timeToLive != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
        }
        else
        {
        }
        // guildId is field 9 and follows the string rule: null or empty writes nothing.
        string guildId = instance.guildId;
        if(guildId == null)
        {
        }
        else if(!(guildId == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(guildId, writer);
        }
        else
        {
        }
        // title is field 10.
        string title = instance.title;
        if(title == null)
        {
        }
        else if(!(title == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        else
        {
        }
        // parameters is field 11, written as one entry per element.
        System.Collections.Generic.List<string> parameters = instance.parameters;
        if((object)parameters == null)
        {
        }
        else
        {
            items = parameters;
            foreach(string parameter in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(parameter, writer);
            }
        }
        // Unknown fields kept from an earlier read are appended last.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)instance, writer);
    }
    /// <summary>
    /// This reader uses the same merge loop as the other two readers, but its field 9 is the single
    /// guildId string rather than a list. Its enum decoding accepts only the two values this
    /// message's writer produces.
    /// </summary>
    private static AppProtos.NotificationUserGuildApply ReadNotificationUserGuildApply(AppProtos.NotificationUserGuildApply instance, ProtoBuf.ProtoReader reader)
    {
        // source is stored on the instance only when field 5 is read.
        AppProtos.SourceType source = default(AppProtos.SourceType);
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            string text;
            if(field != 1)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // id is kept unchanged when ReadString returns null.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.id = text;
                }
                continue;
            }
            if(field != 2)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderId = text;
                }
                continue;
            }
            System.Collections.Generic.List<string> list;
            int number;
            if(field != 3)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // receiverIds entries are appended to the existing list instead of replacing it.
                list = instance.receiverIds;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                // Capturing the field number lets TryReadFieldHeader consume a run of adjacent
                // field-3 entries in one pass.
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            if(field != 4)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.message = text;
                }
                continue;
            }
            if(field != 5)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // Only 1 (ORIGINAL) and 2 (FOLLOWUP) are accepted. Any other wire value goes to
                // ThrowEnumException, even one that matches a SourceType member. The friend invite
                // and gift readers would accept such a value.
                number = reader.ReadInt32();
                if(number == 1)
                {
                    source = AppProtos.SourceType.ORIGINAL;
                }
                else if(number == 2)
                {
                    source = AppProtos.SourceType.FOLLOWUP;
                }
                else
                {
                    reader.ThrowEnumException(typeof(AppProtos.SourceType), number);
                }
                // The decoded value is assigned immediately, so when field 5 repeats, the last
                // entry wins.
                instance.source = source;
                continue;
            }
            if(field != 6)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                text = reader.ReadString();
                if(text != null)
                {
                    instance.senderName = text;
                }
                continue;
            }
            long longValue;
            if(field != 7)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // dateCreated is assigned as read, including zero.
                longValue = reader.ReadInt64();
                instance.dateCreated = longValue;
                continue;
            }
            if(field != 8)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // timeToLive is assigned as read under field 8.
                longValue = reader.ReadInt64();
                instance.timeToLive = longValue;
                continue;
            }
            if(field != 9)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // guildId is read under field 9 and assigned only when ReadString returns a value.
                // A later field-9 entry overwrites an earlier one.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.guildId = text;
                }
                continue;
            }
            if(field != 10)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // title is read under field 10.
                text = reader.ReadString();
                if(text != null)
                {
                    instance.title = text;
                }
                continue;
            }
            if(field != 11)
            {
            }
            else
            {
                if((object)instance == null)
                {
                    AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    instance = created;
                }
                // parameters is field 11, appended in wire order.
                list = instance.parameters;
                if((object)list == null)
                {
                    list = new System.Collections.Generic.List<string>();
                }
                number = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadString());
                }
                while(reader.TryReadFieldHeader(number));
                continue;
            }
            // Unmatched field numbers are created on demand and stored as extension data for the
            // writer to re-emit.
            if((object)instance == null)
            {
                AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                instance = created;
            }
            reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
        }
        // An empty message still produces a new, registered instance, so callers never receive
        // null.
        if((object)instance == null)
        {
            AppProtos.NotificationUserGuildApply created = new AppProtos.NotificationUserGuildApply();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            instance = created;
        }
        return instance;
    }
}
