/*
 * Converts the player-save classes to and from the protobuf wire format by hand, with one
 * Write/Read pair per message type and nested lists handed to the pair for the element type. Each
 * writer checks the object's exact type, emits its fields in ascending field-number order while
 * skipping null, empty, zero and false values, then appends any stored unknown fields. Each reader
 * loops over field headers and creates the target object on the first field, registering it with
 * the reader. It sends unknown field numbers to extension data and creates an empty object when
 * the message had no fields, so it never returns null. Nested messages are length-prefixed and
 * opened and closed in matched StartSubItem/EndSubItem pairs.
 */
#pragma warning disable CS1591, CS1573, CS0612, CS3021

using PlayerSave;
using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class MyPlayerSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Parses an NPCOwnedCustomizationsList body, where obj is either an existing instance to merge
    /// into or null to build a new one. Field 1 is a repeated nested ListListCustomizations, and
    /// every other field number is kept as extension data.
    /// </summary>
    private static global::PlayerSave.NPCOwnedCustomizationsList ReadNPCOwnedCustomizationsList(global::PlayerSave.NPCOwnedCustomizationsList obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
        // the loop; the caller's StartSubItem bounds decide where that end lies.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created only when the first field arrives, so a null obj is
                    // replaced once. NoteObject registers the new instance with the reader before
                    // any nested reads start.
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.NPCOwnedCustomizationsList();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // An existing list is reused, so entries it already holds stay in front of
                    // those read here.
                    List<global::PlayerSave.ListListCustomizations> list = obj.npcList;
                    if (list == null)
                    {
                        list = new List<global::PlayerSave.ListListCustomizations>();
                    }
                    // The field number is kept so the loop below can consume consecutive repeats
                    // of the same field without going back through the switch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.ListListCustomizations> local = list;
                        // The token marks the length-prefixed bounds of one element. EndSubItem
                        // with the same token checks that the nested read stopped exactly at that
                        // boundary, then restores the outer limit.
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes every element a fresh instance rather than a merge
                        // into an earlier one.
                        global::PlayerSave.ListListCustomizations item = ReadListListCustomizations(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        local.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.NPCOwnedCustomizationsList();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Unknown fields are stored raw on obj, so a later write can re-emit them
                    // unchanged through ProtoWriter.AppendExtensionData.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message, with zero bytes between the sub-item bounds, reaches here with obj
        // still null, so an all-default instance is returned instead of null.
        if (obj == null)
        {
            obj = new global::PlayerSave.NPCOwnedCustomizationsList();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a OneTimeSale as fields 1 to 5. Callers wrap it in a sub-item, which makes it a
    /// length-prefixed nested message.
    /// </summary>
    private static void WriteOneTimeSale(global::PlayerSave.OneTimeSale obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance throws, because this writer emits
        // only the fields declared by OneTimeSale itself.
        if ((object)(obj.GetType()) != (typeof(global::PlayerSave.OneTimeSale)))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.OneTimeSale), obj.GetType());

        string name_val = obj.name;
        // Null and empty names are both omitted, so a reader sees either one as an absent field
        // and leaves name at the constructor's value. Example: "abc" is written as header 0x0A
        // (field 1, length-delimited), then length 3, then its three UTF-8 bytes.
        if (name_val != null && name_val != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name_val, writer);
        }
        long startTime_val = obj.startTime;
        // Zero is skipped as the default value. A non-zero value is written as a varint: startTime
        // 5 becomes header 0x10 (field 2, varint) followed by 0x05, and any negative value takes
        // ten bytes.
        if (startTime_val != (default(long)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(startTime_val, writer);
        }
        bool purchased_val = obj.purchased;
        // false is never written, so only true, encoded as 1, reaches the stream.
        if (purchased_val != (default(bool)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(purchased_val, writer);
        }
        long purchaseTime_val = obj.purchaseTime;
        if (purchaseTime_val != (default(long)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(purchaseTime_val, writer);
        }
        // endTime follows the same zero-skipping rule. The ascending order 1 to 5 is the order
        // written, but the readers accept fields in any order.
        long endTime_val = obj.endTime;
        if (endTime_val != (default(long)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(endTime_val, writer);
        }
        // Unknown fields captured by an earlier read are appended last, after all known fields, so
        // fields this code does not know survive a load-and-save cycle.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a OneTimeSale body with one switch case per field number. A field absent from the
    /// stream leaves the value already on obj, because default values were never written.
    /// </summary>
    private static global::PlayerSave.OneTimeSale ReadOneTimeSale(global::PlayerSave.OneTimeSale obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    string name_val = reader.ReadString();
                    // The null check keeps an existing name from being overwritten with null.
                    if (name_val != null)
                    {
                        obj.name = name_val;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // The int64 is taken as stored; no range or ordering check links startTime,
                    // purchaseTime and endTime here.
                    long startTime_val = reader.ReadInt64();
                    obj.startTime = startTime_val;
                    break;
                case 3:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    bool purchased_val = reader.ReadBoolean();
                    // If field 3 appears more than once, the last value wins, as it does for every
                    // scalar case in these readers.
                    obj.purchased = purchased_val;
                    break;
                case 4:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    long purchaseTime_val = reader.ReadInt64();
                    obj.purchaseTime = purchaseTime_val;
                    break;
                case 5:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    long endTime_val = reader.ReadInt64();
                    obj.endTime = endTime_val;
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSale();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Unknown field numbers, such as a field 6, are kept here rather than thrown
                    // away.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new global::PlayerSave.OneTimeSale();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes OneTimeSales: each sale as its own field-1 entry, without packing, then the
    /// special-video string as field 2, then extension data.
    /// </summary>
    private static void WriteOneTimeSales(global::PlayerSave.OneTimeSales obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)(obj.GetType()) != (typeof(global::PlayerSave.OneTimeSales)))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.OneTimeSales), obj.GetType());

        List<global::PlayerSave.OneTimeSale> oneTimeSales_list = obj.oneTimeSales;
        // A null list and an empty list both write nothing, so a reader cannot tell them apart.
        // Each element must be non-null, because the nested writer calls GetType on it.
        if (oneTimeSales_list != null)
            foreach (var oneTimeSales_item in oneTimeSales_list)
            {
                // WireType.String marks the length-delimited form. StartSubItem reserves the
                // length prefix, and EndSubItem fills it in once WriteOneTimeSale has written the
                // body.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(oneTimeSales_item, writer);
                WriteOneTimeSale(oneTimeSales_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        string lastUnlockedSpecialVideo_val = obj.lastUnlockedSpecialVideo;
        // The value is omitted when it is null or empty, like every string field in these writers.
        if (lastUnlockedSpecialVideo_val != null && lastUnlockedSpecialVideo_val != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(lastUnlockedSpecialVideo_val, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads OneTimeSales. Field 1 repeats, so a stream holding three adjacent sale entries runs
    /// the do-while below three times.
    /// </summary>
    private static global::PlayerSave.OneTimeSales ReadOneTimeSales(global::PlayerSave.OneTimeSales obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSales();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.OneTimeSale> list = obj.oneTimeSales;
                    if (list == null)
                    {
                        list = new List<global::PlayerSave.OneTimeSale>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.OneTimeSale> local = list;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each sale is read with a null target, which gives a new OneTimeSale for
                        // every entry, even one whose fields were all defaults.
                        global::PlayerSave.OneTimeSale item = ReadOneTimeSale(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        local.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSales();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    string lastUnlockedSpecialVideo_val = reader.ReadString();
                    // A missing or null field 2 leaves lastUnlockedSpecialVideo as it was on obj.
                    if (lastUnlockedSpecialVideo_val != null)
                    {
                        obj.lastUnlockedSpecialVideo = lastUnlockedSpecialVideo_val;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.OneTimeSales();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new global::PlayerSave.OneTimeSales();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes PlayerClothingData in field order: firstName (1), then playerCustomizations as
    /// IntCustomizationPair entries (2). Next come four IntListCustomizationPair lists for
    /// ownedCustomizations, ownedColors, availableCustomizations and availableColors (3 to 6), then
    /// lastDressedTime (7).
    /// </summary>
    private static void WritePlayerClothingData(global::PlayerSave.PlayerClothingData obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)(obj.GetType()) != (typeof(global::PlayerSave.PlayerClothingData)))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PlayerClothingData), obj.GetType());

        string firstName_val = obj.firstName;
        if (firstName_val != null && firstName_val != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(firstName_val, writer);
        }
        List<global::PlayerSave.IntCustomizationPair> playerCustomizations_list = obj.playerCustomizations;
        // Lists keep their element order, and each element becomes a separate length-prefixed
        // entry under the same field number.
        if (playerCustomizations_list != null)
            foreach (var playerCustomizations_item in playerCustomizations_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerCustomizations_item, writer);
                WriteIntCustomizationPair(playerCustomizations_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        // The four IntListCustomizationPair lists differ only in field number. Swapping two
        // numbers here without swapping them in ReadPlayerClothingData would load each list's
        // entries into the other list.
        List<global::PlayerSave.IntListCustomizationPair> ownedCustomizations_list = obj.ownedCustomizations;
        if (ownedCustomizations_list != null)
            foreach (var ownedCustomizations_item in ownedCustomizations_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(ownedCustomizations_item, writer);
                WriteIntListCustomizationPair(ownedCustomizations_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        List<global::PlayerSave.IntListCustomizationPair> ownedColors_list = obj.ownedColors;
        if (ownedColors_list != null)
            foreach (var ownedColors_item in ownedColors_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(ownedColors_item, writer);
                WriteIntListCustomizationPair(ownedColors_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        List<global::PlayerSave.IntListCustomizationPair> availableCustomizations_list = obj.availableCustomizations;
        if (availableCustomizations_list != null)
            foreach (var availableCustomizations_item in availableCustomizations_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(availableCustomizations_item, writer);
                WriteIntListCustomizationPair(availableCustomizations_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        List<global::PlayerSave.IntListCustomizationPair> availableColors_list = obj.availableColors;
        if (availableColors_list != null)
            foreach (var availableColors_item in availableColors_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(availableColors_item, writer);
                WriteIntListCustomizationPair(availableColors_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        long lastDressedTime_val = obj.lastDressedTime;
        // A lastDressedTime of zero is not written, so it reads back as whatever value the fresh
        // object holds.
        if (lastDressedTime_val != (default(long)))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(lastDressedTime_val, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads PlayerClothingData. Cases 2 to 6 share one pattern: take the list on obj, read a run
    /// of adjacent nested entries with a null target for each, and return to the switch when the
    /// field number changes.
    /// </summary>
    private static global::PlayerSave.PlayerClothingData ReadPlayerClothingData(global::PlayerSave.PlayerClothingData obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    string firstName_val = reader.ReadString();
                    if (firstName_val != null)
                    {
                        obj.firstName = firstName_val;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.IntCustomizationPair> playerCustomizations_list = obj.playerCustomizations;
                    if (playerCustomizations_list == null)
                    {
                        playerCustomizations_list = new List<global::PlayerSave.IntCustomizationPair>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntCustomizationPair> local = playerCustomizations_list;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntCustomizationPair item = ReadIntCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        local.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                case 3:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Fields 3 to 6 all decode through ReadIntListCustomizationPair; only the case
                    // number decides which list an entry belongs to.
                    List<global::PlayerSave.IntListCustomizationPair> ownedCustomizations_list = obj.ownedCustomizations;
                    if (ownedCustomizations_list == null)
                    {
                        ownedCustomizations_list = new List<global::PlayerSave.IntListCustomizationPair>();
                    }
                    // Example: for entries with fields 3, 3, 4, this loop reads two
                    // ownedCustomizations entries. TryReadFieldHeader(3) then declines field 4,
                    // and the outer loop sends it to case 4.
                    int ownedCustomizations_field = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntListCustomizationPair> ownedCustomizations_local = ownedCustomizations_list;
                        SubItemToken ownedCustomizations_token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntListCustomizationPair ownedCustomizations_item = ReadIntListCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(ownedCustomizations_token, reader);
                        ownedCustomizations_local.Add(ownedCustomizations_item);
                    }
                    while (reader.TryReadFieldHeader(ownedCustomizations_field));
                    break;
                case 4:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.IntListCustomizationPair> ownedColors_list = obj.ownedColors;
                    if (ownedColors_list == null)
                    {
                        ownedColors_list = new List<global::PlayerSave.IntListCustomizationPair>();
                    }
                    int ownedColors_field = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntListCustomizationPair> ownedColors_local = ownedColors_list;
                        SubItemToken ownedColors_token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntListCustomizationPair ownedColors_item = ReadIntListCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(ownedColors_token, reader);
                        ownedColors_local.Add(ownedColors_item);
                    }
                    while (reader.TryReadFieldHeader(ownedColors_field));
                    break;
                case 5:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.IntListCustomizationPair> availableCustomizations_list = obj.availableCustomizations;
                    if (availableCustomizations_list == null)
                    {
                        availableCustomizations_list = new List<global::PlayerSave.IntListCustomizationPair>();
                    }
                    int availableCustomizations_field = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntListCustomizationPair> availableCustomizations_local = availableCustomizations_list;
                        SubItemToken availableCustomizations_token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntListCustomizationPair availableCustomizations_item = ReadIntListCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(availableCustomizations_token, reader);
                        availableCustomizations_local.Add(availableCustomizations_item);
                    }
                    while (reader.TryReadFieldHeader(availableCustomizations_field));
                    break;
                case 6:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.IntListCustomizationPair> availableColors_list = obj.availableColors;
                    if (availableColors_list == null)
                    {
                        availableColors_list = new List<global::PlayerSave.IntListCustomizationPair>();
                    }
                    int availableColors_field = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntListCustomizationPair> availableColors_local = availableColors_list;
                        SubItemToken availableColors_token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntListCustomizationPair availableColors_item = ReadIntListCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(availableColors_token, reader);
                        availableColors_local.Add(availableColors_item);
                    }
                    while (reader.TryReadFieldHeader(availableColors_field));
                    break;
                case 7:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    long lastDressedTime_val = reader.ReadInt64();
                    // If field 7 appears twice, the last value wins.
                    obj.lastDressedTime = lastDressedTime_val;
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerClothingData();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Unknown numbers, including 8 and above, go to extension data so they are
                    // written back on save.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new global::PlayerSave.PlayerClothingData();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes PlayerCurrentClothing, whose only known field is its IntCustomizationPair list under
    /// field 1. The same list sits under field 2 in PlayerClothingData, so the two messages cannot
    /// stand in for each other on the wire.
    /// </summary>
    private static void WritePlayerCurrentClothing(global::PlayerSave.PlayerCurrentClothing obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)(obj.GetType()) != (typeof(global::PlayerSave.PlayerCurrentClothing)))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.PlayerCurrentClothing), obj.GetType());

        List<global::PlayerSave.IntCustomizationPair> playerCustomizations_list = obj.playerCustomizations;
        if (playerCustomizations_list != null)
            foreach (var playerCustomizations_item in playerCustomizations_list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(playerCustomizations_item, writer);
                WriteIntCustomizationPair(playerCustomizations_item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        // Extension data goes after the list, matching the order used by every writer here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads PlayerCurrentClothing. An empty sub-message yields an instance with no fields set
    /// rather than null.
    /// </summary>
    private static global::PlayerSave.PlayerCurrentClothing ReadPlayerCurrentClothing(global::PlayerSave.PlayerCurrentClothing obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerCurrentClothing();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    List<global::PlayerSave.IntCustomizationPair> playerCustomizations_list = obj.playerCustomizations;
                    if (playerCustomizations_list == null)
                    {
                        playerCustomizations_list = new List<global::PlayerSave.IntCustomizationPair>();
                    }
                    // Adjacent field-1 entries are read in one run; entries separated by unknown
                    // fields re-enter this case, and the list on obj is reused when it exists.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::PlayerSave.IntCustomizationPair> local = playerCustomizations_list;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::PlayerSave.IntCustomizationPair item = ReadIntCustomizationPair(null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        local.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new global::PlayerSave.PlayerCurrentClothing();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Any field other than 1 is kept raw on obj for a later write.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new global::PlayerSave.PlayerCurrentClothing();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

}
