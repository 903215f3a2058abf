/*
 * Encodes one User as a series of tagged protobuf fields and decodes such a series back, with
 * field numbers 1 to 44 as the contract WriteUser and ReadUser share. WriteUser emits the fields
 * in ascending number order and leaves out any value equal to its default, so a zero, false, null
 * or empty value never appears on the wire. ReadUser takes headers in any order, creates the User
 * on first need, fills the known fields and passes unknown numbers to extension data. WriteUser
 * replays that extension data last, so fields this code does not know survive a read-then-write
 * round trip. If one side changes a field number and the other does not, data silently lands in
 * the wrong member.
 */
#pragma warning disable CS1591, CS0612, CS3021
using AppProtos;

    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {

        /// <summary>
        /// Writes every populated field of obj to dest. It writes only field headers and payloads,
        /// with no outer length and no end marker, so any framing around the message comes from
        /// whoever calls it.
        /// </summary>
        private static void WriteUser(global::AppProtos.User obj, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact type test rejects subclasses of User. A derived instance throws through
            // ThrowUnexpectedSubtype instead of being written with only its base fields.
            if ((object)obj.GetType() != typeof(global::AppProtos.User)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.User), obj.GetType());
            // One string slot is reused for every string field below. The assignment inside each
            // if both loads the member and tests it for null.
            string val;
            if((val = obj.zenmetorId) != null) {
            // An empty string is skipped exactly like null. The reader sees the field as absent
            // and leaves whatever value the target User already holds.
            if(val != "") {
            // The header packs the field number and the wire type as (1 << 3) | 2 = 10.
            // WriteString follows it with the UTF-8 byte length and then the bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            if((val = obj.gameVersion) != null) {
            if(val != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            {
                // dateCreated is written as a plain Int64 varint, not zigzag, and only when it is
                // non-zero. A value of 0 is therefore indistinguishable from an absent field on
                // the reading side.
                long dateCreated = obj.dateCreated;
                if (dateCreated != default(long))
                {
                    // The header here is (3 << 3) | 0 = 24. The varint grows with magnitude: 300
                    // takes the two bytes 0xAC 0x02.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(dateCreated, dest);
                }
            }

            {
                long dateLastUpdated = obj.dateLastUpdated;
                if (dateLastUpdated != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(dateLastUpdated, dest);
                }
            }

            if((val = obj.username) != null) {
            if(val != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            {
                // Only true is written. False is left out entirely, so a reader merging into a
                // User whose isBoy is already true keeps true.
                bool isBoy = (bool)obj.isBoy;
                if (isBoy == true)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteBoolean(isBoy, dest);
                }
            }

            {
                // The cast and the default test mean 0 is never sent. A negative value such as -1
                // is still written, and WriteInt32 on a Variant field sign-extends it into a
                // ten-byte varint under the protobuf int32 rule.
                int style = (int)obj.style;
                if (style != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(style, dest);
                }
            }

            {
                int fame = (int)obj.fame;
                if (fame != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(fame, dest);
                }
            }

            // A guildName set to "" is not written, like any empty string. Merging into an
            // existing User therefore keeps the old name rather than clearing it.
            if((val = obj.guildName) != null) {
            if(val != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            {
                int energy = (int)obj.energy;
                if (energy != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(energy, dest);
                }
            }

            {
                // xp is Int64, so it can pass the int range. For example, 5,000,000,000 needs 33
                // bits and so five varint bytes.
                long xp = obj.xp;
                if (xp != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(xp, dest);
                }
            }

            {
                int level = (int)obj.level;
                if (level != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(level, dest);
                }
            }

            {
                // A balance of 0 is omitted. The reader only ends with 0 if the User it fills
                // already holds 0; merging into a User holding 120 leaves 120.
                long softCurrency = obj.softCurrency;
                if (softCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(softCurrency, dest);
                }
            }

            {
                long hardCurrency = obj.hardCurrency;
                if (hardCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(hardCurrency, dest);
                }
            }

            {
                int banned = (int)obj.banned;
                if (banned != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(banned, dest);
                }
            }

            // Byte arrays use a weaker test than strings: only null is skipped. A zero-length
            // clothingInfo still produces the header bytes 0x82 0x01 (130 = 16 << 3 | 2) and then
            // a length byte 0x00.
            byte[] bufVal;
            if((bufVal = obj.clothingInfo) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
            // WriteBytes copies the whole array behind its length prefix. The blob contents of
            // fields 16 to 21 are never parsed or checked here.
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            if((bufVal = obj.currentClothing) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            if((bufVal = obj.questData) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            if((bufVal = obj.projectData) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            if((bufVal = obj.npcData) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            if((bufVal = obj.gameSave) != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(bufVal, dest);
            }
            else 
            {
            }
            {
                    // Lists are written unpacked: each element gets its own field-22 header, so
                    // three friends give three header-plus-string pairs. A null list and an empty
                    // list both write nothing.
                    System.Collections.Generic.List<string> items = obj.friends;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                // The status is compared with its enum default, numeric 0, and skipped when equal.
                // Any other value goes through the switch, so only the three named members can
                // reach the wire.
                global::AppProtos.OnlineStatus status = (global::AppProtos.OnlineStatus)obj.status;
                if (status != default(global::AppProtos.OnlineStatus)) // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
                    // Every named case writes the same int cast; the switch exists to reject
                    // undefined values. For example, (OnlineStatus)7 reaches default, and
                    // ThrowEnumException ends the write after the field-23 header is already in
                    // dest.
                    switch (status)
                    {
                        case global::AppProtos.OnlineStatus.ONLINE:
                            ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
                            break;
                        case global::AppProtos.OnlineStatus.OFFLINE:
                            ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
                            break;
                        case global::AppProtos.OnlineStatus.BUSY:
                            ProtoBuf.ProtoWriter.WriteInt32((int)status, dest);
                            break;
                        default:
                            ProtoBuf.ProtoWriter.ThrowEnumException(dest, status);
                            break;
                    }
                }
            }

            {
                int streetCredValue = (int)obj.streetCredValue;
                if (streetCredValue != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(streetCredValue, dest);
                }
            }

            {
                    // The five relation lists share one pattern and differ only in field numbers
                    // 25 to 29. Moving a string from one list to another changes only the header
                    // it is written under.
                    System.Collections.Generic.List<string> items = obj.relationTypeOne;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                    System.Collections.Generic.List<string> items = obj.relationTypeTwo;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                    System.Collections.Generic.List<string> items = obj.relationTypeThree;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                    System.Collections.Generic.List<string> items = obj.relationTypeFour;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                    System.Collections.Generic.List<string> items = obj.relationTypeFive;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            if((val = obj.description) != null) {
            if(val != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            if((val = obj.motto) != null) {
            if(val != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
            else
            {
            }
            }
            else
            {
            }
            {
                int fans = (int)obj.fans;
                if (fans != default(int))   // note: explicit "default" check
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(fans, dest);
                }
            }

            {
                    // cribId is written unpacked, with one Variant header per element. The header
                    // for 33 is 264, which encodes as the two bytes 0x88 0x02. ReadUser also
                    // accepts the packed form.
                    System.Collections.Generic.List<int> items = obj.cribId;
                    if(items != null) {
                        foreach(int item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
                            ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                // Currency fields 34 to 41 are each an independent Int64 under the zero-omission
                // rule. Their numbers do not follow their names; for example, thirdCurrency is 35
                // and awardableThirdCurrency is 40, so match fields by number.
                long awardableEventCurrency = obj.awardableEventCurrency;
                if (awardableEventCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(awardableEventCurrency, dest);
                }
            }

            {
                long thirdCurrency = obj.thirdCurrency;
                if (thirdCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(thirdCurrency, dest);
                }
            }

            {
                long guildCurrency = obj.guildCurrency;
                if (guildCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(guildCurrency, dest);
                }
            }

            {
                long eventCurrency = obj.eventCurrency;
                if (eventCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(eventCurrency, dest);
                }
            }

            {
                long awardableSoftCurrency = obj.awardableSoftCurrency;
                if (awardableSoftCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(awardableSoftCurrency, dest);
                }
            }

            {
                long awardableHardCurrency = obj.awardableHardCurrency;
                if (awardableHardCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(awardableHardCurrency, dest);
                }
            }

            {
                long awardableThirdCurrency = obj.awardableThirdCurrency;
                if (awardableThirdCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(awardableThirdCurrency, dest);
                }
            }

            {
                long awardableGuildCurrency = obj.awardableGuildCurrency;
                if (awardableGuildCurrency != default(long))
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(awardableGuildCurrency, dest);
                }
            }

            {
                    // lockedCribId uses the same unpacked layout as cribId under field 42, whose
                    // header is 336 (0xD0 0x02).
                    System.Collections.Generic.List<int> items = obj.lockedCribId;
                    if(items != null) {
                        foreach(int item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.Variant, dest);
                            ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                    System.Collections.Generic.List<string> items = obj.blackList;
                    if(items != null) {
                        foreach(string item in items) {
                            ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.String, dest);
                            ProtoBuf.ProtoWriter.WriteString(item, dest);
                        }
                    }
                    else {
                    }
                }
            {
                // Only true is sent. Setting cheater to false on the writing side does not clear
                // it in a User that a reader merges into.
                bool cheater = (bool)obj.cheater;
                if (cheater == true)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(44, global::ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteBoolean(cheater, dest);
                }
            }

            // Fields that ReadUser stored as extension data are written back here, after all known
            // fields. Output order is therefore known fields 1 to 44, then the preserved extras in
            // the order they were captured.
            ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
        }

        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0 and returns the filled User. Given an
        /// existing obj it merges: scalars and strings on the wire overwrite, absent ones keep
        /// their values, lists gain elements and byte fields are appended to. Given null, it
        /// creates the User itself.
        /// </summary>
        private static global::AppProtos.User ReadUser(global::AppProtos.User obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            string strVal;
            // ReadFieldHeader consumes the tag, returns the field number and keeps the wire type
            // on source for the read calls below. A result of 0 means the message has ended.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Every known case ends with continue, which jumps back to the while and skips the
                // code after the switch. Only field numbers that have no case fall through to the
                // extension-data step.
                switch (num)
                {
                    case 1:
                        // The User is created on the first field that arrives and registered with
                        // the reader through NoteObject. Every case repeats this because any field
                        // can be the first one.
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        // The result of ReadString is stored only when it is non-null. A null
                        // return leaves the previous zenmetorId in place.
                        if ((strVal = source.ReadString()) != null) obj.zenmetorId = strVal;
                        continue;
                    case 2:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        if ((strVal = source.ReadString()) != null) obj.gameVersion = strVal;
                        continue;
                    case 3:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        // A repeated scalar follows last-one-wins. If field 3 arrives twice, with
                        // 10 and then 20, dateCreated ends as 20.
                        obj.dateCreated = source.ReadInt64();
                        continue;
                    case 4:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.dateLastUpdated = source.ReadInt64();
                        continue;
                    case 5:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        if ((strVal = source.ReadString()) != null) obj.username = strVal;
                        continue;
                    case 6:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.isBoy = source.ReadBoolean();
                        continue;
                    case 7:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        // style is read back as a plain Int32. The ten-byte sign-extended form
                        // that WriteUser emits for -1 decodes to -1 again.
                        obj.style = source.ReadInt32();
                        continue;
                    case 8:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.fame = source.ReadInt32();
                        continue;
                    case 9:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        if ((strVal = source.ReadString()) != null) obj.guildName = strVal;
                        continue;
                    case 10:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.energy = source.ReadInt32();
                        continue;
                    case 11:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.xp = source.ReadInt64();
                        continue;
                    case 12:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.level = source.ReadInt32();
                        continue;
                    case 13:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.softCurrency = source.ReadInt64();
                        continue;
                    case 14:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.hardCurrency = source.ReadInt64();
                        continue;
                    case 15:
                        if(obj == null) {
                            global::AppProtos.User newobj = new global::AppProtos.User();
                            ProtoBuf.ProtoReader.NoteObject(newobj, source);
                            obj = newobj;
                        }
                        obj.banned = source.ReadInt32();
                        continue;
                    case 16:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // AppendBytes starts from the current array and concatenates. If clothingInfo
                    // holds 3 bytes and the wire carries 4, the result is 7 bytes, unlike scalars,
                    // which replace. A zero-length payload returns the existing array unchanged,
                    // or an empty array when there was none.
                    byte[] bufVal = ProtoBuf.ProtoReader.AppendBytes(obj.clothingInfo, source);
                        if(bufVal != null)
                        {
                            obj.clothingInfo = bufVal;
                        }
                        continue;
                    case 17:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // The locals bufVal0 to bufVal4 need distinct names because in C# all case
                    // sections of one switch share a single scope. A local declared in one case is
                    // visible in the others.
                    byte[] bufVal0 = ProtoBuf.ProtoReader.AppendBytes(obj.currentClothing, source);
                        if(bufVal0 != null)
                        {
                            obj.currentClothing = bufVal0;
                        }
                        continue;
                    case 18:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    byte[] bufVal1 = ProtoBuf.ProtoReader.AppendBytes(obj.questData, source);
                        if(bufVal1 != null)
                        {
                            obj.questData = bufVal1;
                        }
                        continue;
                    case 19:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    byte[] bufVal2 = ProtoBuf.ProtoReader.AppendBytes(obj.projectData, source);
                        if(bufVal2 != null)
                        {
                            obj.projectData = bufVal2;
                        }
                        continue;
                    case 20:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    byte[] bufVal3 = ProtoBuf.ProtoReader.AppendBytes(obj.npcData, source);
                        if(bufVal3 != null)
                        {
                            obj.npcData = bufVal3;
                        }
                        continue;
                    case 21:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    byte[] bufVal4 = ProtoBuf.ProtoReader.AppendBytes(obj.gameSave, source);
                        if(bufVal4 != null)
                        {
                            obj.gameSave = bufVal4;
                        }
                        continue;
                    case 22:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // Elements are added to the list already on obj. Reading three friends into a
                    // User that holds two leaves five, so the list is extended rather than
                    // replaced.
                    System.Collections.Generic.List<string> friends_items = obj.friends;
                        if(friends_items == null) {
                            friends_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            // The do-while first reads the element whose header was just consumed.
                            // TryReadFieldHeader(field) then consumes the next header only if it
                            // has the same number, so a run of field-22 entries is drained in one
                            // visit and a different number is left for the outer while.
                            int field = source.FieldNumber;
                            do {
                                friends_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 23:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                     // status is stored only for wire values 0, 1 and 2, which map to the three
                     // named members. Any other value, such as 5, reaches ThrowEnumException, and
                     // the read stops with an exception before any assignment.
                     global::AppProtos.OnlineStatus status = default(global::AppProtos.OnlineStatus);
                        int statusValue = source.ReadInt32();
                        switch (statusValue)
                        {
                            case 0:
                                status = global::AppProtos.OnlineStatus.ONLINE;
                                break;
                            case 1:
                                status = global::AppProtos.OnlineStatus.OFFLINE;
                                break;
                            case 2:
                                status = global::AppProtos.OnlineStatus.BUSY;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::AppProtos.OnlineStatus), statusValue);
                                break;

                        }
                        obj.status = (global::AppProtos.OnlineStatus)status;
                        continue;
                    case 24:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.streetCredValue = source.ReadInt32();
                        continue;
                    case 25:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // The relation lists use the same drain loop as friends. Interleaved numbers
                    // such as 25, 26, 25 make case 25 run twice, each time appending to the same
                    // list, so the order within each list is kept.
                    System.Collections.Generic.List<string> relationTypeOne_items = obj.relationTypeOne;
                        if(relationTypeOne_items == null) {
                            relationTypeOne_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                relationTypeOne_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 26:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<string> relationTypeTwo_items = obj.relationTypeTwo;
                        if(relationTypeTwo_items == null) {
                            relationTypeTwo_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                relationTypeTwo_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 27:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<string> relationTypeThree_items = obj.relationTypeThree;
                        if(relationTypeThree_items == null) {
                            relationTypeThree_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                relationTypeThree_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 28:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<string> relationTypeFour_items = obj.relationTypeFour;
                        if(relationTypeFour_items == null) {
                            relationTypeFour_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                relationTypeFour_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 29:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<string> relationTypeFive_items = obj.relationTypeFive;
                        if(relationTypeFive_items == null) {
                            relationTypeFive_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                relationTypeFive_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 30:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    if ((strVal = source.ReadString()) != null) obj.description = strVal;
                        continue;
                    case 31:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    if ((strVal = source.ReadString()) != null) obj.motto = strVal;
                        continue;
                    case 32:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.fans = source.ReadInt32();
                        continue;
                    case 33:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<int> cribId_items = obj.cribId;
                        if(cribId_items == null) {
                            cribId_items = new System.Collections.Generic.List<int>();
                        }
                        // Integer lists accept two encodings. Unpacked entries each carry wire
                        // type Variant and are drained like the string lists; the packed form
                        // arrives as one length-delimited field whose payload is a series of
                        // varints.
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int field = source.FieldNumber;
                            do {
                                cribId_items.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else {
                            // StartSubItem reads the length and limits reading to that span.
                            // HasSubValue turns false once the span is used up, and EndSubItem
                            // requires the reader to stop exactly at its end. For example, a
                            // payload of length 3 holding 0x01 0x02 0x03 adds 1, 2 and 3.
                            ProtoBuf.SubItemToken cribId_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            while (ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                cribId_items.Add(source.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(cribId_token, source);
                        }
                        continue;
                    case 34:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // ReadInt64 accepts the full 64-bit range WriteUser emits. A currency that was
                    // 0 on the writing side never reaches this case, so the existing value stays.
                    obj.awardableEventCurrency = source.ReadInt64();
                        continue;
                    case 35:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.thirdCurrency = source.ReadInt64();
                        continue;
                    case 36:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.guildCurrency = source.ReadInt64();
                        continue;
                    case 37:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.eventCurrency = source.ReadInt64();
                        continue;
                    case 38:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.awardableSoftCurrency = source.ReadInt64();
                        continue;
                    case 39:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.awardableHardCurrency = source.ReadInt64();
                        continue;
                    case 40:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.awardableThirdCurrency = source.ReadInt64();
                        continue;
                    case 41:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.awardableGuildCurrency = source.ReadInt64();
                        continue;
                    case 42:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    // lockedCribId is decoded exactly like cribId. WriteUser never emits the
                    // packed form, so the packed branch runs only for input that WriteUser did not
                    // produce.
                    System.Collections.Generic.List<int> lockedCribId_items = obj.lockedCribId;
                        if(lockedCribId_items == null) {
                            lockedCribId_items = new System.Collections.Generic.List<int>();
                        }
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int field = source.FieldNumber;
                            do {
                                lockedCribId_items.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(field));
                        }
                        else {
                            ProtoBuf.SubItemToken lockedCribId_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            while (ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                                lockedCribId_items.Add(source.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(lockedCribId_token, source);
                        }
                        continue;
                    case 43:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    System.Collections.Generic.List<string> blackList_items = obj.blackList;
                        if(blackList_items == null) {
                            blackList_items = new System.Collections.Generic.List<string>();
                        }
                        {
                            int field = source.FieldNumber;
                            do {
                                blackList_items.Add(source.ReadString());
                            } while (source.TryReadFieldHeader(field));
                        }
                        continue;
                    case 44:
                    if(obj == null) {
                        global::AppProtos.User newobj = new global::AppProtos.User();
                        ProtoBuf.ProtoReader.NoteObject(newobj, source);
                        obj = newobj;
                    }
                    obj.cheater = source.ReadBoolean();
                        continue;
                }
            // Reached only for a field number that has no case. The User is created if still null
            // so the field has a place to go. AppendExtensionData then copies the field's payload
            // into obj's extension data, which also moves source past it.
            if(obj == null) {
                global::AppProtos.User newobj = new global::AppProtos.User();
                ProtoBuf.ProtoReader.NoteObject(newobj, source);
                obj = newobj;
            }
            source.AppendExtensionData(obj);

            }

            // If no field arrived, the loop never ran and obj can still be null here. Creating it
            // now means the method never returns null; a zero-length message with a null obj
            // yields a new User.
            if(obj == null) {
                global::AppProtos.User newobj = new global::AppProtos.User();
                ProtoBuf.ProtoReader.NoteObject(newobj, source);
                obj = newobj;
            }
            return obj;
        }
    }
