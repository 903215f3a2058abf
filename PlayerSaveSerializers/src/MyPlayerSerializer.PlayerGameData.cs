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
        string firstName = instance.firstName;
        if (firstName != null) {
            if (firstName != "") {
                // The field header packs the field number and the wire type into one varint as
                // (number << 3) | wireType. For field 1 with the length-delimited String type (2),
                // that is (1 << 3) | 2 = 10, a single byte.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(firstName, dest);
            }
        }
        // Same rule as firstName: lastName is written only when it is non-null and non-empty.
        string lastName = instance.lastName;
        if (lastName != null) {
            if (lastName != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(lastName, dest);
            }
        }
        // Booleans are written only when true. A false flag takes no bytes, and on load the member
        // keeps whatever value the target instance already holds.
        bool isBoy = instance.isBoy;
        if (isBoy) {
            // Variant header for field 3 is (3 << 3) | 0 = 24. WriteBoolean then emits the varint
            // 1.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isBoy, dest);
        }
        // Zero ints are skipped. A negative int is still written, and under protobuf int32 rules a
        // negative value is sign-extended to a 10-byte varint.
        int curLevel = instance.curLevel;
        if (curLevel != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(curLevel, dest);
        }
        // The same skip-on-zero rule applies to every int field from here through realFriends
        // (field 20).
        int highestRankAchieved = instance.highestRankAchieved;
        if (highestRankAchieved != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(highestRankAchieved, dest);
        }
        int curXP = instance.curXP;
        if (curXP != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(curXP, dest);
        }
        // Worked example for cash = 1500. The header is (7 << 3) | 0 = 56, one byte. The varint is
        // 1500 & 0x7F = 92 with the continuation bit set (0xDC), then 1500 >> 7 = 11 (0x0B). That
        // makes 3 bytes in all.
        int cash = instance.cash;
        if (cash != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(cash, dest);
        }
        int prem = instance.prem;
        if (prem != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(prem, dest);
        }
        int thirdCurrency = instance.thirdCurrency;
        if (thirdCurrency != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(thirdCurrency, dest);
        }
        int curEnergy = instance.curEnergy;
        if (curEnergy != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(curEnergy, dest);
        }
        int curInsp = instance.curInsp;
        if (curInsp != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(curInsp, dest);
        }
        int curStyle = instance.curStyle;
        if (curStyle != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(curStyle, dest);
        }
        // Floats are compared with != 0f. Negative zero compares equal to zero and is skipped,
        // while NaN compares unequal and is written.
        float curFame = instance.curFame;
        if (curFame != (float)0) {
            // Fixed32 always takes 4 bytes, whatever the value. This differs from the varint ints
            // around it.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(curFame, dest);
        }
        // energyTime is an unsigned 64-bit varint, so it never hits the 10-byte negative case that
        // int fields can. Its header (14 << 3) = 112 still fits in one byte.
        ulong energyTime = instance.energyTime;
        if (energyTime != (ulong)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(energyTime, dest);
        }
        int timesMonetized = instance.timesMonetized;
        if (timesMonetized != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(timesMonetized, dest);
        }
        // From field 16 on, the header needs two bytes. (16 << 3) | 0 = 128 reaches the 7-bit
        // varint limit, so totalRevenue costs one byte more than the fields above when it is
        // non-zero.
        int totalRevenue = instance.totalRevenue;
        if (totalRevenue != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(totalRevenue, dest);
        }
        // gameTime follows the curFame rule: written as a 4-byte Fixed32 only when it is not equal
        // to 0f.
        float gameTime = instance.gameTime;
        if (gameTime != (float)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(gameTime, dest);
        }
        int todosClomplete = instance.todosClomplete;
        if (todosClomplete != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(todosClomplete, dest);
        }
        int projectsComplete = instance.projectsComplete;
        if (projectsComplete != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(projectsComplete, dest);
        }
        int realFriends = instance.realFriends;
        if (realFriends != (int)0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(realFriends, dest);
        }
        // Repeated messages are written unpacked. Each TweetInfo gets its own field-21 header and
        // length prefix. A null list and an empty list both write nothing, so the reader sees them
        // the same way.
        global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> tweeters = instance.tweeters;
        if (tweeters != null) {
            // The List<T> enumerator checks the list's version on each MoveNext. Changing tweeters
            // while this loop runs throws InvalidOperationException, so the list must stay
            // unchanged for the length of the write.
            global::System.Collections.Generic.List<global::PlayerSave.TweetInfo>.Enumerator enumerator = tweeters.GetEnumerator();
            // Disposing the struct enumerator through using matches foreach semantics. Nothing is
            // held open beyond the loop.
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    global::PlayerSave.TweetInfo item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-prefixed region, WriteTweetInfo fills its body,
                    // and EndSubItem closes it with the final length. The three calls must stay
                    // paired in this order, or the prefix and the bytes that follow are misplaced.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    WriteTweetInfo(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Consumable counts are written unpacked, one field-22 header per element. Unlike the
        // scalar ints above, a 0 element is still written, so [0, 5] comes out as two header-value
        // pairs and the list keeps its length and order.
        global::System.Collections.Generic.List<int> numConsumables = instance.numConsumables;
        if (numConsumables != null) {
            global::System.Collections.Generic.List<int>.Enumerator enumerator = numConsumables.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    int item = enumerator.Current;
                    // The field-22 header is (22 << 3) | 0 = 176, two bytes as a varint. Each
                    // element therefore costs at least three bytes in this unpacked form.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
        // homeLocation and tipBarText follow the firstName rule: only non-null, non-empty values
        // are written.
        string homeLocation = instance.homeLocation;
        if (homeLocation != null) {
            if (homeLocation != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(homeLocation, dest);
            }
        }
        string tipBarText = instance.tipBarText;
        if (tipBarText != null) {
            if (tipBarText != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tipBarText, dest);
            }
        }
        // The four dialog and tab flags and the push-notification flag (fields 25 to 29) are each
        // written only when true.
        bool showLevelUpDialog = instance.showLevelUpDialog;
        if (showLevelUpDialog) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(showLevelUpDialog, dest);
        }
        bool showRankUpDialog = instance.showRankUpDialog;
        if (showRankUpDialog) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(showRankUpDialog, dest);
        }
        bool showNameEntryDialog = instance.showNameEntryDialog;
        if (showNameEntryDialog) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(showNameEntryDialog, dest);
        }
        bool showMorningTab = instance.showMorningTab;
        if (showMorningTab) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(showMorningTab, dest);
        }
        bool sendPushNotifications = instance.sendPushNotifications;
        if (sendPushNotifications) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(sendPushNotifications, dest);
        }
        // Each IntLongPair is written as its own length-delimited field-30 entry through
        // WriteIntLongPair, in list order.
        global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> huntAndPecks = instance.huntAndPecks;
        if (huntAndPecks != null) {
            global::System.Collections.Generic.List<global::PlayerSave.IntLongPair>.Enumerator enumerator = huntAndPecks.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    global::PlayerSave.IntLongPair item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    WriteIntLongPair(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Each blocked ID gets its own field-31 header. Unlike the scalar string fields, an
        // element is written even when it is "", so an empty ID survives a round trip as an entry.
        global::System.Collections.Generic.List<string> blockedPlayerIDs = instance.blockedPlayerIDs;
        if (blockedPlayerIDs != null) {
            global::System.Collections.Generic.List<string>.Enumerator enumerator = blockedPlayerIDs.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    string item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
        }
        // Album entries are nested messages under field 32. Their bodies come from WriteAlbumSave
        // between the paired sub-item calls.
        global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> savedAlbumData = instance.savedAlbumData;
        if (savedAlbumData != null) {
            global::System.Collections.Generic.List<global::PlayerSave.AlbumSave>.Enumerator enumerator = savedAlbumData.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    global::PlayerSave.AlbumSave item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    WriteAlbumSave(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Friend IDs use field 33 and follow the same per-element layout as blockedPlayerIDs.
        global::System.Collections.Generic.List<string> friendZenmetorIDs = instance.friendZenmetorIDs;
        if (friendZenmetorIDs != null) {
            global::System.Collections.Generic.List<string>.Enumerator enumerator = friendZenmetorIDs.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    string item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
        }
        // A single nested object is written whenever the reference is non-null, whatever its
        // contents. The reader then sees field 34 and builds or merges a WeekendEvents. A null
        // reference writes nothing and leaves the loaded member as the target instance had it.
        global::PlayerSave.WeekendEvents weekendEvents = instance.weekendEvents;
        if (weekendEvents != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(weekendEvents, dest);
            WriteWeekendEvents(weekendEvents, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // oneTimeSales follows the same rule as weekendEvents, under field 35 with
        // WriteOneTimeSales.
        global::PlayerSave.OneTimeSales oneTimeSales = instance.oneTimeSales;
        if (oneTimeSales != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(oneTimeSales, dest);
            WriteOneTimeSales(oneTimeSales, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // guildData follows the same rule under field 36, with WriteGuildData producing the body.
        global::PlayerSave.GuildData guildData = instance.guildData;
        if (guildData != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guildData, dest);
            WriteGuildData(guildData, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Gift entries are written one length-delimited field-37 item per element, through
        // WriteGiftToSend.
        global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> giftsToSend = instance.giftsToSend;
        if (giftsToSend != null) {
            global::System.Collections.Generic.List<global::PlayerSave.GiftToSend>.Enumerator enumerator = giftsToSend.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    global::PlayerSave.GiftToSend item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    WriteGiftToSend(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // unfriends is the highest known field, 38, written one string per element like the other
        // ID lists.
        global::System.Collections.Generic.List<string> unfriends = instance.unfriends;
        if (unfriends != null) {
            global::System.Collections.Generic.List<string>.Enumerator enumerator = unfriends.GetEnumerator();
            using (enumerator) {
                while (enumerator.MoveNext()) {
                    string item = enumerator.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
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
                    string firstName;
                    // ReadString consumes the length-delimited bytes for field 1.
                    firstName = source.ReadString();
                    // A null read result never overwrites the existing firstName.
                    if (firstName != null) {
                        instance.firstName = firstName;
                    }
                    continue;
                }
                case 2: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string lastName;
                    lastName = source.ReadString();
                    if (lastName != null) {
                        instance.lastName = lastName;
                    }
                    continue;
                }
                case 3: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool isBoy;
                    // Field 3 only exists in the data when isBoy was true at save time. Absence
                    // leaves the instance's current value, which is not necessarily false.
                    isBoy = source.ReadBoolean();
                    instance.isBoy = isBoy;
                    continue;
                }
                case 4: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int curLevel;
                    // Zero was never written, so this case runs only for non-zero values. Reading
                    // data saved with curLevel 0 into an instance whose curLevel is 7 leaves 7 in
                    // place.
                    curLevel = source.ReadInt32();
                    instance.curLevel = curLevel;
                    continue;
                }
                case 5: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int highestRankAchieved;
                    highestRankAchieved = source.ReadInt32();
                    instance.highestRankAchieved = highestRankAchieved;
                    continue;
                }
                case 6: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int curXP;
                    curXP = source.ReadInt32();
                    instance.curXP = curXP;
                    continue;
                }
                case 7: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int cash;
                    // cash, prem and thirdCurrency are read as plain int32 varints. A value saved
                    // as 1500 comes back through the 3-byte encoding traced in the writer.
                    cash = source.ReadInt32();
                    instance.cash = cash;
                    continue;
                }
                case 8: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int prem;
                    prem = source.ReadInt32();
                    instance.prem = prem;
                    continue;
                }
                case 9: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int thirdCurrency;
                    thirdCurrency = source.ReadInt32();
                    instance.thirdCurrency = thirdCurrency;
                    continue;
                }
                case 10: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int curEnergy;
                    curEnergy = source.ReadInt32();
                    instance.curEnergy = curEnergy;
                    continue;
                }
                case 11: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int curInsp;
                    curInsp = source.ReadInt32();
                    instance.curInsp = curInsp;
                    continue;
                }
                case 12: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int curStyle;
                    curStyle = source.ReadInt32();
                    instance.curStyle = curStyle;
                    continue;
                }
                case 13: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    float curFame;
                    // ReadSingle consumes exactly 4 bytes, matching the Fixed32 wire type used
                    // when curFame was written.
                    curFame = source.ReadSingle();
                    instance.curFame = curFame;
                    continue;
                }
                case 14: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    ulong energyTime;
                    // energyTime is read back as the unsigned 64-bit varint that WriteUInt64
                    // produced.
                    energyTime = source.ReadUInt64();
                    instance.energyTime = energyTime;
                    continue;
                }
                case 15: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int timesMonetized;
                    timesMonetized = source.ReadInt32();
                    instance.timesMonetized = timesMonetized;
                    continue;
                }
                case 16: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int totalRevenue;
                    totalRevenue = source.ReadInt32();
                    instance.totalRevenue = totalRevenue;
                    continue;
                }
                case 17: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    float gameTime;
                    gameTime = source.ReadSingle();
                    instance.gameTime = gameTime;
                    continue;
                }
                case 18: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int todosClomplete;
                    todosClomplete = source.ReadInt32();
                    instance.todosClomplete = todosClomplete;
                    continue;
                }
                case 19: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int projectsComplete;
                    projectsComplete = source.ReadInt32();
                    instance.projectsComplete = projectsComplete;
                    continue;
                }
                case 20: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    int realFriends;
                    realFriends = source.ReadInt32();
                    instance.realFriends = realFriends;
                    continue;
                }
                case 21: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // When the instance already holds a tweeters list, the elements read here are
                    // appended after its current entries rather than replacing them.
                    global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> tweeters = instance.tweeters;
                    if (tweeters == null) {
                        tweeters = new global::System.Collections.Generic.List<global::PlayerSave.TweetInfo>();
                    }
                    {
                        // The field number is saved because the loop below consumes a run of
                        // consecutive field-21 entries in one go. The header of the first entry
                        // has already been read by the outer loop.
                        int fieldNumber = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.TweetInfo> target = tweeters;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. ReadTweetInfo therefore stops at the element's end, and
                            // EndSubItem restores the outer limit.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes ReadTweetInfo build a fresh object for every
                            // element, so no two entries share an instance.
                            global::PlayerSave.TweetInfo item = ReadTweetInfo(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                }
                case 22: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<int> numConsumables = instance.numConsumables;
                    if (numConsumables == null) {
                        numConsumables = new global::System.Collections.Generic.List<int>();
                    }
                    // Both repeated-int encodings are accepted. The writer emits unpacked Variant
                    // entries, but a packed, length-delimited block is also readable.
                    if (source.WireType != global::ProtoBuf.WireType.String) {
                        // Unpacked path: one varint per field-22 header, continuing while the
                        // following headers are also field 22.
                        int fieldNumber = source.FieldNumber;
                        do {
                            numConsumables.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    } else {
                        // Packed path: a single length prefix wraps several varints with no
                        // headers between them.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue returns true while bytes remain inside the packed block. A
                        // block holding the varints 1, 2 and 3 appends three elements and then
                        // stops at the block's end.
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
                            numConsumables.Add(source.ReadInt32());
                        }
                        // EndSubItem moves the reader past the packed block so the outer loop
                        // resumes at the next header.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    continue;
                }
                case 23: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string homeLocation;
                    // homeLocation and tipBarText share the string rule: a null result from
                    // ReadString leaves the member unchanged.
                    homeLocation = source.ReadString();
                    if (homeLocation != null) {
                        instance.homeLocation = homeLocation;
                    }
                    continue;
                }
                case 24: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    string tipBarText;
                    tipBarText = source.ReadString();
                    if (tipBarText != null) {
                        instance.tipBarText = tipBarText;
                    }
                    continue;
                }
                case 25: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool showLevelUpDialog;
                    // Each dialog flag is present only when it was true at save time. Absent flags
                    // keep the instance's current values.
                    showLevelUpDialog = source.ReadBoolean();
                    instance.showLevelUpDialog = showLevelUpDialog;
                    continue;
                }
                case 26: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool showRankUpDialog;
                    showRankUpDialog = source.ReadBoolean();
                    instance.showRankUpDialog = showRankUpDialog;
                    continue;
                }
                case 27: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool showNameEntryDialog;
                    showNameEntryDialog = source.ReadBoolean();
                    instance.showNameEntryDialog = showNameEntryDialog;
                    continue;
                }
                case 28: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool showMorningTab;
                    showMorningTab = source.ReadBoolean();
                    instance.showMorningTab = showMorningTab;
                    continue;
                }
                case 29: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    bool sendPushNotifications;
                    sendPushNotifications = source.ReadBoolean();
                    instance.sendPushNotifications = sendPushNotifications;
                    continue;
                }
                case 30: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // When huntAndPecks already holds entries, new pairs are appended after them.
                    // Reading twice into the same object doubles the list.
                    global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> huntAndPecks = instance.huntAndPecks;
                    if (huntAndPecks == null) {
                        huntAndPecks = new global::System.Collections.Generic.List<global::PlayerSave.IntLongPair>();
                    }
                    {
                        int fieldNumber = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.IntLongPair> target = huntAndPecks;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each pair is read into a new object bounded by its own sub-item
                            // length.
                            global::PlayerSave.IntLongPair item = ReadIntLongPair(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        } while (source.TryReadFieldHeader(fieldNumber));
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
                    global::System.Collections.Generic.List<string> blockedPlayerIDs = instance.blockedPlayerIDs;
                    if (blockedPlayerIDs == null) {
                        blockedPlayerIDs = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        // Blocked IDs are read one string per consecutive field-31 header, in the
                        // order they were written.
                        int fieldNumber = source.FieldNumber;
                        do {
                            blockedPlayerIDs.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                }
                case 32: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> savedAlbumData = instance.savedAlbumData;
                    if (savedAlbumData == null) {
                        savedAlbumData = new global::System.Collections.Generic.List<global::PlayerSave.AlbumSave>();
                    }
                    {
                        // Album entries are read in the same consecutive-run loop, each as its own
                        // bounded sub-item.
                        int fieldNumber = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.AlbumSave> target = savedAlbumData;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PlayerSave.AlbumSave item = ReadAlbumSave(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                }
                case 33: {
                    if ((object)instance == null) {
                        instance = new global::PlayerSave.PlayerGameData();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::System.Collections.Generic.List<string> friendZenmetorIDs = instance.friendZenmetorIDs;
                    if (friendZenmetorIDs == null) {
                        friendZenmetorIDs = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        // Friend IDs under field 33 are read one string per consecutive header, in
                        // stored order.
                        int fieldNumber = source.FieldNumber;
                        do {
                            friendZenmetorIDs.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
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
                    global::PlayerSave.WeekendEvents existing = instance.weekendEvents;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.WeekendEvents read = ReadWeekendEvents(existing, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::PlayerSave.WeekendEvents weekendEvents;
                    weekendEvents = read;
                    // The result is assigned only when non-null. A null result leaves the previous
                    // weekendEvents reference in place.
                    if (weekendEvents != null) {
                        instance.weekendEvents = weekendEvents;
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
                    global::PlayerSave.OneTimeSales existing = instance.oneTimeSales;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.OneTimeSales read = ReadOneTimeSales(existing, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::PlayerSave.OneTimeSales oneTimeSales;
                    oneTimeSales = read;
                    if (oneTimeSales != null) {
                        instance.oneTimeSales = oneTimeSales;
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
                    global::PlayerSave.GuildData existing = instance.guildData;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::PlayerSave.GuildData read = ReadGuildData(existing, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    global::PlayerSave.GuildData guildData;
                    guildData = read;
                    if (guildData != null) {
                        instance.guildData = guildData;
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
                    global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> giftsToSend = instance.giftsToSend;
                    if (giftsToSend == null) {
                        giftsToSend = new global::System.Collections.Generic.List<global::PlayerSave.GiftToSend>();
                    }
                    {
                        int fieldNumber = source.FieldNumber;
                        do {
                            global::System.Collections.Generic.List<global::PlayerSave.GiftToSend> target = giftsToSend;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::PlayerSave.GiftToSend item = ReadGiftToSend(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        } while (source.TryReadFieldHeader(fieldNumber));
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
                    global::System.Collections.Generic.List<string> unfriends = instance.unfriends;
                    if (unfriends == null) {
                        unfriends = new global::System.Collections.Generic.List<string>();
                    }
                    {
                        int fieldNumber = source.FieldNumber;
                        do {
                            unfriends.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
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
