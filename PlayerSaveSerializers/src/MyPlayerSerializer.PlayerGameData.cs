public sealed partial class MyPlayerSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Serialises one PlayerGameData into dest as a protobuf message. Fields go out in ascending
    /// order, from 1 to 38. A scalar is skipped when it holds its default, so null or empty
    /// strings, false, 0 and 0f are never written. Nested objects go through the matching WriteX
    /// helper, wrapped in StartSubItem and EndSubItem. Any unknown fields kept from an earlier read
    /// are appended last. Every field number here must match the case label in ReadPlayerGameData.
    /// Renumbering a field would make existing saves load that value into a different member, or
    /// drop it.
    /// </summary>
    private static void WritePlayerGameData(global::PlayerSave.PlayerGameData instance, global::ProtoBuf.ProtoWriter dest) {
        // GetType gives the runtime type, so the check below catches derived instances that a
        // typed parameter would let through.
        global::System.Type type = instance.GetType();
        // Only PlayerGameData's own members are written here. A derived instance would have
        // members this method cannot write, so ThrowUnexpectedSubtype is called for it instead of
        // serialising part of it.
        if (type != typeof(global::PlayerSave.PlayerGameData)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PlayerGameData), type);
        }
        // Both null and "" are left out of the output. On load the reader then leaves firstName as
        // the instance already had it, so the two values cannot be told apart once saved.
        string __vals0a = instance.firstName;
        if (__vals0a != null) {
            if (__vals0a != "") {
                // The field header packs the field number and the wire type into one varint as
                // (number << 3) | wireType. For field 1 with the length-delimited String type (2),
                // that is (1 << 3) | 2 = 10, a single byte.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(__vals0a, dest);
            }
        }
        // Same rule as firstName: lastName is written only when it is non-null and non-empty.
        string __vals0b = instance.lastName;
        if (__vals0b != null) {
            if (__vals0b != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(__vals0b, dest);
            }
        }
        // Booleans are written only when true. A false flag takes no bytes, and on load the member
        // keeps whatever value the target instance already holds.
        bool __vals1 = instance.isBoy;
        if (__vals1) {
            // Variant header for field 3 is (3 << 3) | 0 = 24. WriteBoolean then emits the varint
            // 1.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals1, dest);
        }
        // Zero ints are skipped. A negative int is still written, and under protobuf int32 rules a
        // negative value is sign-extended to a 10-byte varint.
        int __vals2 = instance.curLevel;
        if (__vals2 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals2, dest);
        }
        // The same skip-on-zero rule applies to every int field from here through realFriends
        // (field 20).
        int __vals3 = instance.highestRankAchieved;
        if (__vals3 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals3, dest);
        }
        int __vals4 = instance.curXP;
        if (__vals4 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals4, dest);
        }
        // Worked example for cash = 1500. The header is (7 << 3) | 0 = 56, one byte. The varint is
        // 1500 & 0x7F = 92 with the continuation bit set (0xDC), then 1500 >> 7 = 11 (0x0B). That
        // makes 3 bytes in all.
        int __vals5 = instance.cash;
        if (__vals5 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals5, dest);
        }
        int __vals6 = instance.prem;
        if (__vals6 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals6, dest);
        }
        int __vals7 = instance.thirdCurrency;
        if (__vals7 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals7, dest);
        }
        int __vals8 = instance.curEnergy;
        if (__vals8 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals8, dest);
        }
        int __vals9 = instance.curInsp;
        if (__vals9 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals9, dest);
        }
        int __vals10 = instance.curStyle;
        if (__vals10 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals10, dest);
        }
        // Floats are compared with != 0f. Negative zero compares equal to zero and is skipped,
        // while NaN compares unequal and is written.
        float __vals11 = instance.curFame;
        if (__vals11 != (float)0) {
            // Fixed32 always takes 4 bytes, whatever the value. This differs from the varint ints
            // around it.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(__vals11, dest);
        }
        // energyTime is an unsigned 64-bit varint, so it never hits the 10-byte negative case that
        // int fields can. Its header (14 << 3) = 112 still fits in one byte.
        ulong __vals12 = instance.energyTime;
        if (__vals12 != (ulong)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(__vals12, dest);
        }
        int __vals13 = instance.timesMonetized;
        if (__vals13 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals13, dest);
        }
        // From field 16 on, the header needs two bytes. (16 << 3) | 0 = 128 reaches the 7-bit
        // varint limit, so totalRevenue costs one byte more than the fields above when it is
        // non-zero.
        int __vals14 = instance.totalRevenue;
        if (__vals14 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals14, dest);
        }
        // gameTime follows the curFame rule: written as a 4-byte Fixed32 only when it is not equal
        // to 0f.
        float __vals15 = instance.gameTime;
        if (__vals15 != (float)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(__vals15, dest);
        }
        int __vals16 = instance.todosClomplete;
        if (__vals16 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals16, dest);
        }
        int __vals17 = instance.projectsComplete;
        if (__vals17 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals17, dest);
        }
        int __vals18 = instance.realFriends;
        if (__vals18 != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(__vals18, dest);
        }
        // Repeated messages are written unpacked. Each TweetInfo gets its own field-21 header and
        // length prefix. A null list and an empty list both write nothing, so the reader sees them
        // the same way.
        global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> __vals19 = instance.tweeters;
        if (__vals19 != null) {
            // The List<T> enumerator checks the list's version on each MoveNext. Changing tweeters
            // while this loop runs throws InvalidOperationException, so the list must stay
            // unchanged for the length of the write.
            global::System.Collections.Generic.List<global::PlayerSave.TweetInfo>.Enumerator __enum19 = __vals19.GetEnumerator();
            // Disposing the struct enumerator through using matches foreach semantics. Nothing is
            // held open beyond the loop.
            using (__enum19) {
                while (__enum19.MoveNext()) {
                    global::PlayerSave.TweetInfo __vali19 = __enum19.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-prefixed region, WriteTweetInfo fills its body,
                    // and EndSubItem closes it with the final length. The three calls must stay
                    // paired in this order, or the prefix and the bytes that follow are misplaced.
                    global::ProtoBuf.SubItemToken __value19 = global::ProtoBuf.ProtoWriter.StartSubItem(__vali19, dest);
                    WriteTweetInfo(__vali19, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__value19, dest);
                }
            }
        }
        // Consumable counts are written unpacked, one field-22 header per element. Unlike the
        // scalar ints above, a 0 element is still written, so [0, 5] comes out as two header-value
        // pairs and the list keeps its length and order.
        global::System.Collections.Generic.List<int> __vals20 = instance.numConsumables;
        if (__vals20 != null) {
            global::System.Collections.Generic.List<int>.Enumerator __enum20 = __vals20.GetEnumerator();
            using (__enum20) {
                while (__enum20.MoveNext()) {
                    int __vali20 = __enum20.Current;
                    // The field-22 header is (22 << 3) | 0 = 176, two bytes as a varint. Each
                    // element therefore costs at least three bytes in this unpacked form.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__vali20, dest);
                }
            }
        }
        // homeLocation and tipBarText follow the firstName rule: only non-null, non-empty values
        // are written.
        string __vals21 = instance.homeLocation;
        if (__vals21 != null) {
            if (__vals21 != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(__vals21, dest);
            }
        }
        string __vals22 = instance.tipBarText;
        if (__vals22 != null) {
            if (__vals22 != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(__vals22, dest);
            }
        }
        // The four dialog and tab flags and the push-notification flag (fields 25 to 29) are each
        // written only when true.
        bool __vals23 = instance.showLevelUpDialog;
        if (__vals23) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals23, dest);
        }
        bool __vals24 = instance.showRankUpDialog;
        if (__vals24) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals24, dest);
        }
        bool __vals25 = instance.showNameEntryDialog;
        if (__vals25) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals25, dest);
        }
        bool __vals26 = instance.showMorningTab;
        if (__vals26) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals26, dest);
        }
        bool __vals27 = instance.sendPushNotifications;
        if (__vals27) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(__vals27, dest);
        }
        // Each IntLongPair is written as its own length-delimited field-30 entry through
        // WriteIntLongPair, in list order.
        global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> __vals28 = instance.huntAndPecks;
        if (__vals28 != null) {
            global::System.Collections.Generic.List<global::PlayerSave.IntLongPair>.Enumerator __enum28 = __vals28.GetEnumerator();
            using (__enum28) {
                while (__enum28.MoveNext()) {
                    global::PlayerSave.IntLongPair __vali28 = __enum28.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __value28 = global::ProtoBuf.ProtoWriter.StartSubItem(__vali28, dest);
                    WriteIntLongPair(__vali28, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__value28, dest);
                }
            }
        }
        // Each blocked ID gets its own field-31 header. Unlike the scalar string fields, an
        // element is written even when it is "", so an empty ID survives a round trip as an entry.
        global::System.Collections.Generic.List<string> __vals29 = instance.blockedPlayerIDs;
        if (__vals29 != null) {
            global::System.Collections.Generic.List<string>.Enumerator __enum29 = __vals29.GetEnumerator();
            using (__enum29) {
                while (__enum29.MoveNext()) {
                    string __vali29 = __enum29.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(__vali29, dest);
                }
            }
        }
        // Album entries are nested messages under field 32. Their bodies come from WriteAlbumSave
        // between the paired sub-item calls.
        global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> __vals30 = instance.savedAlbumData;
        if (__vals30 != null) {
            global::System.Collections.Generic.List<global::PlayerSave.AlbumSave>.Enumerator __enum30 = __vals30.GetEnumerator();
            using (__enum30) {
                while (__enum30.MoveNext()) {
                    global::PlayerSave.AlbumSave __vali30 = __enum30.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __value30 = global::ProtoBuf.ProtoWriter.StartSubItem(__vali30, dest);
                    WriteAlbumSave(__vali30, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__value30, dest);
                }
            }
        }
        // Friend IDs use field 33 and follow the same per-element layout as blockedPlayerIDs.
        global::System.Collections.Generic.List<string> __vals31 = instance.friendZenmetorIDs;
        if (__vals31 != null) {
            global::System.Collections.Generic.List<string>.Enumerator __enum31 = __vals31.GetEnumerator();
            using (__enum31) {
                while (__enum31.MoveNext()) {
                    string __vali31 = __enum31.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(__vali31, dest);
                }
            }
        }
        // A single nested object is written whenever the reference is non-null, whatever its
        // contents. The reader then sees field 34 and builds or merges a WeekendEvents. A null
        // reference writes nothing and leaves the loaded member as the target instance had it.
        global::PlayerSave.WeekendEvents __vals32 = instance.weekendEvents;
        if (__vals32 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken __value32 = global::ProtoBuf.ProtoWriter.StartSubItem(__vals32, dest);
            WriteWeekendEvents(__vals32, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(__value32, dest);
        }
        // oneTimeSales follows the same rule as weekendEvents, under field 35 with
        // WriteOneTimeSales.
        global::PlayerSave.OneTimeSales __vals33 = instance.oneTimeSales;
        if (__vals33 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken __value33 = global::ProtoBuf.ProtoWriter.StartSubItem(__vals33, dest);
            WriteOneTimeSales(__vals33, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(__value33, dest);
        }
        // guildData follows the same rule under field 36, with WriteGuildData producing the body.
        global::PlayerSave.GuildData __vals34 = instance.guildData;
        if (__vals34 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken __value34 = global::ProtoBuf.ProtoWriter.StartSubItem(__vals34, dest);
            WriteGuildData(__vals34, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(__value34, dest);
        }
        // Gift entries are written one length-delimited field-37 item per element, through
        // WriteGiftToSend.
        global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> __vals35 = instance.giftsToSend;
        if (__vals35 != null) {
            global::System.Collections.Generic.List<global::PlayerSave.GiftToSend>.Enumerator __enum35 = __vals35.GetEnumerator();
            using (__enum35) {
                while (__enum35.MoveNext()) {
                    global::PlayerSave.GiftToSend __vali35 = __enum35.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __value35 = global::ProtoBuf.ProtoWriter.StartSubItem(__vali35, dest);
                    WriteGiftToSend(__vali35, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__value35, dest);
                }
            }
        }
        // unfriends is the highest known field, 38, written one string per element like the other
        // ID lists.
        global::System.Collections.Generic.List<string> __vals36 = instance.unfriends;
        if (__vals36 != null) {
            global::System.Collections.Generic.List<string>.Enumerator __enum36 = __vals36.GetEnumerator();
            using (__enum36) {
                while (__enum36.MoveNext()) {
                    string __vali36 = __enum36.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(__vali36, dest);
                }
            }
        }
        // Fields with numbers this code does not know are kept on the instance by the default case
        // of ReadPlayerGameData. They are written back here after the known fields, so a load-save
        // cycle does not drop them.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a PlayerGameData message from source into instance, or into a new object when instance
    /// is null, and returns the result. It loops over field headers until ReadFieldHeader returns
    /// 0, which happens at the end of the stream or of the enclosing sub-item. Each case applies
    /// one field. Fields not present in the data leave the instance's existing values untouched, so
    /// reading into a populated object merges into it rather than resetting it.
    /// </summary>
    private static global::PlayerSave.PlayerGameData ReadPlayerGameData(global::PlayerSave.PlayerGameData instance, global::ProtoBuf.ProtoReader source) {
        int num;
        // Headers may come in any order, and a scalar field may appear more than once. Each
        // occurrence overwrites the last, so the final one wins.
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: {
                    // The object is created the first time any field arrives. NoteObject registers
                    // it with the reader before its fields are filled. Every case repeats this
                    // check because any field number may be the first one read.
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string val1;
                    // ReadString consumes the length-delimited bytes for field 1.
                    val1 = source.ReadString();
                    // A null read result never overwrites the existing firstName.
                    if (val1 != null) {
                        instance.firstName = val1;
                    }
                    continue;
                }
                case 2: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string val1;
                    val1 = source.ReadString();
                    if (val1 != null) {
                        instance.lastName = val1;
                    }
                    continue;
                }
                case 3: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    // Field 3 only exists in the data when isBoy was true at save time. Absence
                    // leaves the instance's current value, which is not necessarily false.
                    val2 = source.ReadBoolean();
                    instance.isBoy = val2;
                    continue;
                }
                case 4: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    // Zero was never written, so this case runs only for non-zero values. Reading
                    // data saved with curLevel 0 into an instance whose curLevel is 7 leaves 7 in
                    // place.
                    val3 = source.ReadInt32();
                    instance.curLevel = val3;
                    continue;
                }
                case 5: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.highestRankAchieved = val3;
                    continue;
                }
                case 6: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.curXP = val3;
                    continue;
                }
                case 7: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    // cash, prem and thirdCurrency are read as plain int32 varints. A value saved
                    // as 1500 comes back through the 3-byte encoding traced in the writer.
                    val3 = source.ReadInt32();
                    instance.cash = val3;
                    continue;
                }
                case 8: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.prem = val3;
                    continue;
                }
                case 9: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.thirdCurrency = val3;
                    continue;
                }
                case 10: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.curEnergy = val3;
                    continue;
                }
                case 11: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.curInsp = val3;
                    continue;
                }
                case 12: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.curStyle = val3;
                    continue;
                }
                case 13: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    float val4;
                    // ReadSingle consumes exactly 4 bytes, matching the Fixed32 wire type used
                    // when curFame was written.
                    val4 = source.ReadSingle();
                    instance.curFame = val4;
                    continue;
                }
                case 14: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    ulong val5;
                    // energyTime is read back as the unsigned 64-bit varint that WriteUInt64
                    // produced.
                    val5 = source.ReadUInt64();
                    instance.energyTime = val5;
                    continue;
                }
                case 15: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.timesMonetized = val3;
                    continue;
                }
                case 16: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.totalRevenue = val3;
                    continue;
                }
                case 17: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    float val4;
                    val4 = source.ReadSingle();
                    instance.gameTime = val4;
                    continue;
                }
                case 18: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.todosClomplete = val3;
                    continue;
                }
                case 19: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.projectsComplete = val3;
                    continue;
                }
                case 20: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int val3;
                    val3 = source.ReadInt32();
                    instance.realFriends = val3;
                    continue;
                }
                case 21: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // When the instance already holds a tweeters list, the elements read here are
                    // appended after its current entries rather than replacing them.
                    global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> list21 = instance.tweeters;
                    if (list21 == null) {
                        list21 = new global::System.Collections.Generic.List<global::PlayerSave.TweetInfo>();
                    }
                    {
                        // The field number is saved because the loop below consumes a run of
                        // consecutive field-21 entries in one go. The header of the first entry
                        // has already been read by the outer loop.
                        int num21 = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> obj21 = list21;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. ReadTweetInfo therefore stops at the element's end, and
                            // EndSubItem restores the outer limit.
                            global::ProtoBuf.SubItemToken token21 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes ReadTweetInfo build a fresh object for every
                            // element, so no two entries share an instance.
                            global::PlayerSave.TweetInfo obj21b = ReadTweetInfo(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token21, source);
                            obj21.Add(obj21b);
                        } while (source.TryReadFieldHeader(num21));
                    }
                    continue;
                }
                case 22: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<int> list22 = instance.numConsumables;
                    if (list22 == null) {
                        list22 = new global::System.Collections.Generic.List<int>();
                    }
                    // Both repeated-int encodings are accepted. The writer emits unpacked Variant
                    // entries, but a packed, length-delimited block is also readable.
                    if (source.WireType != global::ProtoBuf.WireType.String) {
                        // Unpacked path: one varint per field-22 header, continuing while the
                        // following headers are also field 22.
                        int num22 = source.FieldNumber;
                        do {
                            list22.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(num22));
                    } else {
                        // Packed path: a single length prefix wraps several varints with no
                        // headers between them.
                        global::ProtoBuf.SubItemToken token22 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue returns true while bytes remain inside the packed block. A
                        // block holding the varints 1, 2 and 3 appends three elements and then
                        // stops at the block's end.
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                            list22.Add(source.ReadInt32());
                        }
                        // EndSubItem moves the reader past the packed block so the outer loop
                        // resumes at the next header.
                        global::ProtoBuf.ProtoReader.EndSubItem(token22, source);
                    }
                    continue;
                }
                case 23: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string val1;
                    // homeLocation and tipBarText share the string rule: a null result from
                    // ReadString leaves the member unchanged.
                    val1 = source.ReadString();
                    if (val1 != null) {
                        instance.homeLocation = val1;
                    }
                    continue;
                }
                case 24: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string val1;
                    val1 = source.ReadString();
                    if (val1 != null) {
                        instance.tipBarText = val1;
                    }
                    continue;
                }
                case 25: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    // Each dialog flag is present only when it was true at save time. Absent flags
                    // keep the instance's current values.
                    val2 = source.ReadBoolean();
                    instance.showLevelUpDialog = val2;
                    continue;
                }
                case 26: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    val2 = source.ReadBoolean();
                    instance.showRankUpDialog = val2;
                    continue;
                }
                case 27: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    val2 = source.ReadBoolean();
                    instance.showNameEntryDialog = val2;
                    continue;
                }
                case 28: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    val2 = source.ReadBoolean();
                    instance.showMorningTab = val2;
                    continue;
                }
                case 29: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool val2;
                    val2 = source.ReadBoolean();
                    instance.sendPushNotifications = val2;
                    continue;
                }
                case 30: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // When huntAndPecks already holds entries, new pairs are appended after them.
                    // Reading twice into the same object doubles the list.
                    global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> list30 = instance.huntAndPecks;
                    if (list30 == null) {
                        list30 = new global::System.Collections.Generic.List<global::PlayerSave.IntLongPair>();
                    }
                    {
                        int num30 = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> obj30 = list30;
                            global::ProtoBuf.SubItemToken token30 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each pair is read into a new object bounded by its own sub-item
                            // length.
                            global::PlayerSave.IntLongPair obj30b = ReadIntLongPair(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token30, source);
                            obj30.Add(obj30b);
                        } while (source.TryReadFieldHeader(num30));
                    }
                    continue;
                }
                case 31: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // An existing blockedPlayerIDs list receives the read IDs after its current
                    // entries.
                    global::System.Collections.Generic.List<string> list31 = instance.blockedPlayerIDs;
                    if (list31 == null) {
                        list31 = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        // Blocked IDs are read one string per consecutive field-31 header, in the
                        // order they were written.
                        int num31 = source.FieldNumber;
                        do {
                            list31.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(num31));
                    }
                    continue;
                }
                case 32: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> list32 = instance.savedAlbumData;
                    if (list32 == null) {
                        list32 = new global::System.Collections.Generic.List<global::PlayerSave.AlbumSave>();
                    }
                    {
                        // Album entries are read in the same consecutive-run loop, each as its own
                        // bounded sub-item.
                        int num32 = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> obj32 = list32;
                            global::ProtoBuf.SubItemToken token32 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PlayerSave.AlbumSave obj32b = ReadAlbumSave(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token32, source);
                            obj32.Add(obj32b);
                        } while (source.TryReadFieldHeader(num32));
                    }
                    continue;
                }
                case 33: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<string> list33 = instance.friendZenmetorIDs;
                    if (list33 == null) {
                        list33 = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        // Friend IDs under field 33 are read one string per consecutive header, in
                        // stored order.
                        int num33 = source.FieldNumber;
                        do {
                            list33.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(num33));
                    }
                    continue;
                }
                case 34: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The current weekendEvents object, which may be null, is passed to
                    // ReadWeekendEvents so that the stored fields merge into it. This differs from
                    // list elements, which always start from null.
                    global::PlayerSave.WeekendEvents obj34 = instance.weekendEvents;
                    global::ProtoBuf.SubItemToken token34 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.WeekendEvents obj34b = ReadWeekendEvents(obj34, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token34, source);
                    global::PlayerSave.WeekendEvents val34;
                    val34 = obj34b;
                    // The result is assigned only when non-null. A null result leaves the previous
                    // weekendEvents reference in place.
                    if (val34 != null) {
                        instance.weekendEvents = val34;
                    }
                    continue;
                }
                case 35: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // oneTimeSales merges into the existing object in the same way, inside a
                    // bounded sub-item.
                    global::PlayerSave.OneTimeSales obj35 = instance.oneTimeSales;
                    global::ProtoBuf.SubItemToken token35 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.OneTimeSales obj35b = ReadOneTimeSales(obj35, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token35, source);
                    global::PlayerSave.OneTimeSales val35;
                    val35 = obj35b;
                    if (val35 != null) {
                        instance.oneTimeSales = val35;
                    }
                    continue;
                }
                case 36: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // guildData is merged into the current object, and the returned reference
                    // replaces it only when non-null.
                    global::PlayerSave.GuildData obj36 = instance.guildData;
                    global::ProtoBuf.SubItemToken token36 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.GuildData obj36b = ReadGuildData(obj36, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token36, source);
                    global::PlayerSave.GuildData val36;
                    val36 = obj36b;
                    if (val36 != null) {
                        instance.guildData = val36;
                    }
                    continue;
                }
                case 37: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Gift entries are appended to an existing giftsToSend list in stored order,
                    // each built from null.
                    global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> list37 = instance.giftsToSend;
                    if (list37 == null) {
                        list37 = new global::System.Collections.Generic.List<global::PlayerSave.GiftToSend>();
                    }
                    {
                        int num37 = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> obj37 = list37;
                            global::ProtoBuf.SubItemToken token37 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PlayerSave.GiftToSend obj37b = ReadGiftToSend(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token37, source);
                            obj37.Add(obj37b);
                        } while (source.TryReadFieldHeader(num37));
                    }
                    continue;
                }
                case 38: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Unfriended IDs are appended to an existing unfriends list, one per
                    // consecutive field-38 header.
                    global::System.Collections.Generic.List<string> list38 = instance.unfriends;
                    if (list38 == null) {
                        list38 = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        int num38 = source.FieldNumber;
                        do {
                            list38.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(num38));
                    }
                    continue;
                }
                // For an unrecognised field number, the instance is still created if needed, so
                // the extension data has an owner.
                default: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // AppendExtensionData both moves past the unknown field's payload and stores
                    // its bytes on the instance. WritePlayerGameData later writes those bytes back
                    // through its own AppendExtensionData call.
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        // This runs when the message held no fields at all, for example a zero-length sub-item. A
        // null argument therefore still yields a fresh default object, never null.
        if ((object)instance == null) {
            instance = new global::PlayerSave.PlayerGameData();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        // Callers must use the returned reference. When null was passed in, the object was created
        // here and exists nowhere else.
        return instance;
    }
}
