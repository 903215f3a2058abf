/*
 * Encodes and decodes with protobuf-net the init handshake messages, inventory records, item
 * purchase requests and responses, and guild join requests, as one part of the partial
 * MySerializer type model. Each message type has a Write method and a Read method. The Write
 * method emits known fields in ascending field-number order and skips any field that equals its
 * default. The Read method loops over field headers and fills either a caller-supplied instance or
 * one it creates on first use. Nested messages and list elements are framed with
 * StartSubItem/EndSubItem pairs and handed to the matching Write or Read method in MySerializer,
 * such as WriteError, ReadPayloadSecurity or ReadCurrency. Unrecognised fields are stored as
 * extension data when read and appended after the known fields when written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Writes InitRequest as gameVersion in field 1, os in field 2 and checksum in field 3. The
    /// method writes only the fields and no length prefix of its own, so when the message is
    /// nested, the caller supplies the sub-item framing.
    /// </summary>
    private static void WriteInitRequest(AppProtos.InitRequest obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. An instance of a subclass throws here instead of being
        // written with this layout, because the layout below would drop any members the subclass
        // adds.
        if (obj.GetType() != typeof(AppProtos.InitRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.InitRequest), obj.GetType());
        string gameVersion = obj.gameVersion;
        // Null and empty strings are both omitted, so a reader cannot tell them apart. In both
        // cases the reading side leaves its field untouched instead of setting it to empty.
        if (gameVersion != null && gameVersion != "")
        {
            // Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 0x0A. The varint
            // byte length and the string's UTF-8 bytes follow it.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(gameVersion, writer);
        }
        AppProtos.OsEnum os = obj.os;
        // iOS is treated as the default and nothing is written for it. The reader then never sees
        // field 2, so iOS survives a round trip only if the receiving object already holds iOS
        // before the read.
        if (os != AppProtos.OsEnum.iOS)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // Each member is mapped to its wire number by hand, so the encoding does not depend on
            // the enum's underlying values. For example, Android writes tag 0x10 and then varint
            // 2. A value outside the listed members throws instead of writing a number that
            // ReadInitRequest would reject.
            switch (os)
            {
                case AppProtos.OsEnum.iOS:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case AppProtos.OsEnum.Android:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                case AppProtos.OsEnum.Facebook:
                    ProtoWriter.WriteInt32(3, writer);
                    break;
                case AppProtos.OsEnum.PC:
                    ProtoWriter.WriteInt32(4, writer);
                    break;
                case AppProtos.OsEnum.Mac:
                    ProtoWriter.WriteInt32(5, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, os);
                    break;
            }
        }
        string checksum = obj.checksum;
        if (checksum != null && checksum != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(checksum, writer);
        }
        // Appends, after the known fields, any unknown fields that were captured when this object
        // was read. This lets fields that this code does not model pass through unchanged.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which happens at the end of the message or of
    /// the current sub-item. When obj is null, an instance is created at the first field, or after
    /// the loop for an empty message, so the result is never null. When obj is non-null, it is
    /// updated in place, and fields absent from the input keep their earlier values.
    /// </summary>
    private static AppProtos.InitRequest ReadInitRequest(AppProtos.InitRequest obj, ProtoReader reader)
    {
        // Holds the decoded enum value. It is copied to obj only when field 2 actually appears.
        AppProtos.OsEnum os = default(AppProtos.OsEnum);
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    string gameVersion;
                    // Every case creates the instance before touching it and registers the new
                    // object with the reader through NoteObject. The same guard repeats in each
                    // case because any field may be the first one read.
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitRequest(), reader);
                    // A null result keeps the existing value. An empty string on the wire does
                    // overwrite it with empty.
                    if ((gameVersion = reader.ReadString()) != null)
                        obj.gameVersion = gameVersion;
                    break;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitRequest(), reader);
                    int key = reader.ReadInt32();
                    // Reverses the writer's mapping: wire values 1 to 5 become iOS, Android,
                    // Facebook, PC and Mac, so a varint 4 yields PC. Any other number, including
                    // 0, throws instead of storing an unnamed enum value.
                    switch (key)
                    {
                        case 1:
                            os = AppProtos.OsEnum.iOS;
                            break;
                        case 2:
                            os = AppProtos.OsEnum.Android;
                            break;
                        case 3:
                            os = AppProtos.OsEnum.Facebook;
                            break;
                        case 4:
                            os = AppProtos.OsEnum.PC;
                            break;
                        case 5:
                            os = AppProtos.OsEnum.Mac;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(AppProtos.OsEnum), key);
                            break;
                    }
                    obj.os = os;
                    break;
                case 3:
                    string checksum;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitRequest(), reader);
                    if ((checksum = reader.ReadString()) != null)
                        obj.checksum = checksum;
                    break;
                // Unknown field numbers are kept on obj as extension data instead of being
                // skipped. The matching Write method relies on this to emit them again.
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitRequest(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Guarantees a non-null result even for a zero-length input with no field headers at all.
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.InitRequest(), reader);
        return obj;
    }
    /// <summary>
    /// Writes InitResponse as the two URL strings in fields 1 and 2, serverTime as a varint in
    /// field 3 and a nested Error in field 4. Each field is omitted when it is null, empty or zero.
    /// </summary>
    private static void WriteInitResponse(AppProtos.InitResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.InitResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.InitResponse), obj.GetType());
        string appURL = obj.appURL;
        if (appURL != null && appURL != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(appURL, writer);
        }
        string gamedataURL = obj.gamedataURL;
        if (gamedataURL != null && gamedataURL != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(gamedataURL, writer);
        }
        long serverTime = obj.serverTime;
        // Zero is the skipped default. Any other value is written as a varint; a negative long
        // uses the full ten bytes, and 1 uses a single byte.
        if (serverTime != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(serverTime, writer);
        }
        AppProtos.Error error = obj.error;
        if (error != null)
        {
            // The nested Error is length-delimited. StartSubItem and EndSubItem bracket
            // WriteError's output and produce the length prefix, so the token must go back to
            // EndSubItem after WriteError returns, with no other sub-item left open in between.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(error, writer);
            MySerializer.WriteError(error, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same loop and lazy-creation pattern as ReadInitRequest. Field 4 is decoded as a
    /// nested Error message.
    /// </summary>
    private static AppProtos.InitResponse ReadInitResponse(AppProtos.InitResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    string appURL;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
                    if ((appURL = reader.ReadString()) != null)
                        obj.appURL = appURL;
                    break;
                case 2:
                    string gamedataURL;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
                    if ((gamedataURL = reader.ReadString()) != null)
                        obj.gamedataURL = gamedataURL;
                    break;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
                    long serverTime = reader.ReadInt64();
                    obj.serverTime = serverTime;
                    break;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
                    // The current error is passed to ReadError, so a second field 4 in the same
                    // input merges into the existing object instead of replacing it, following
                    // protobuf's merge rule for singular message fields.
                    AppProtos.Error error = obj.error;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so ReadError's loop stops at the nested message's end. EndSubItem
                    // then restores the outer limit.
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    AppProtos.Error serializableTypeInst = MySerializer.ReadError(error, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    AppProtos.Error error2 = serializableTypeInst;
                    // Only a non-null result is stored. Because ReadError creates an instance when
                    // given null, this branch is normally taken.
                    if (error2 != null)
                    {
                        obj.error = error2;
                        break;
                    }
                    break;
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.InitResponse(), reader);
        return obj;
    }
    /// <summary>
    /// Writes one Inventory record. The ids and text go in string fields 1, 2, 3, 7 and 8, quantity
    /// and the two timestamps go in varint fields 4 to 6, and npcId goes in field 9.
    /// </summary>
    private static void WriteInventory(AppProtos.Inventory obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.Inventory))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.Inventory), obj.GetType());
        string id = obj.id;
        if (id != null && id != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(id, writer);
        }
        string playerId = obj.playerId;
        if (playerId != null && playerId != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(playerId, writer);
        }
        string itemId = obj.itemId;
        if (itemId != null && itemId != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(itemId, writer);
        }
        int quantity = obj.quantity;
        // A quantity of 0 is omitted. A quantity of 300 writes tag (4 << 3) | 0 = 0x20 and then
        // the varint bytes 0xAC 0x02, because 300 = 0b1_0010_1100 splits into 7-bit groups, low
        // group first.
        if (quantity != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
        }
        long dateCreated = obj.dateCreated;
        // Both timestamps are raw 64-bit integers. A value of 0 is skipped, so the reading side
        // keeps whatever value it already had.
        if (dateCreated != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(dateCreated, writer);
        }
        long dateLastUpdated = obj.dateLastUpdated;
        if (dateLastUpdated != 0L)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt64(dateLastUpdated, writer);
        }
        string name = obj.name;
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        string category = obj.category;
        if (category != null && category != "")
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(category, writer);
        }
        int npcId = obj.npcId;
        // npcId treats -1 as its default instead of 0: -1 is skipped, while 0 is written as tag
        // 0x48 and byte 0x00. Any other negative int32 is sign-extended and takes ten varint
        // bytes.
        if (npcId != -1)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(npcId, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Uses the same lazy-creation and merge pattern as the other Read methods. Fields 4 to 6 and 9
    /// are stored exactly as read, with no range check, so negative quantities or timestamps pass
    /// through.
    /// </summary>
    private static AppProtos.Inventory ReadInventory(AppProtos.Inventory obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            string itemId;
            string name;
            string category;
            switch (fieldNumber)
            {
                case 1:
                    string id;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    if ((id = reader.ReadString()) != null)
                        obj.id = id;
                    break;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    // Same rule as the other string fields: a null result leaves playerId as it
                    // was.
                    string playerId = reader.ReadString();
                    if (playerId != null)
                    {
                        obj.playerId = playerId;
                        break;
                    }
                    break;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    if ((itemId = reader.ReadString()) != null)
                        obj.itemId = itemId;
                    break;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    int quantity = reader.ReadInt32();
                    obj.quantity = quantity;
                    break;
                case 5:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    long dateCreated = reader.ReadInt64();
                    obj.dateCreated = dateCreated;
                    break;
                case 6:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    long dateLastUpdated = reader.ReadInt64();
                    obj.dateLastUpdated = dateLastUpdated;
                    break;
                case 7:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    if ((name = reader.ReadString()) != null)
                        obj.name = name;
                    break;
                case 8:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    if ((category = reader.ReadString()) != null)
                        obj.category = category;
                    break;
                case 9:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    // When field 9 is absent, npcId keeps whatever obj already held. A record
                    // written with npcId -1 therefore comes back as -1 only if the target object
                    // starts at -1.
                    int npcId = reader.ReadInt32();
                    obj.npcId = npcId;
                    break;
                default:
                    // Any field number outside 1 to 9 is kept as extension data, not skipped.
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.Inventory(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a purchase request as an optional PayloadSecurity sub-message in field 1 and each
    /// ItemQuantity in items as its own field 2 entry.
    /// </summary>
    private static void WriteItemPurchasesRequest(AppProtos.ItemPurchasesRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.ItemPurchasesRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.ItemPurchasesRequest), obj.GetType());
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            MySerializer.WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        List<AppProtos.ItemQuantity> items = obj.items;
        // A null list and an empty list both write nothing, so the reading side cannot tell them
        // apart.
        if (items != null)
        {
            // Elements are written unpacked and in list order, each as a 0x12 tag plus a
            // length-prefixed sub-message. A null element throws when WriteItemQuantity calls
            // GetType on it.
            foreach (AppProtos.ItemQuantity current in items)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken subItemToken = ProtoWriter.StartSubItem(current, writer);
                MySerializer.WriteItemQuantity(current, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes field 1 by merging into the existing PayloadSecurity. It gathers runs of field 2
    /// entries as ItemQuantity elements and keeps unknown fields as extension data.
    /// </summary>
    private static AppProtos.ItemPurchasesRequest ReadItemPurchasesRequest(AppProtos.ItemPurchasesRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesRequest(), reader);
                    // The existing payloadSecurity, possibly null, is passed in, so repeated field
                    // 1 entries merge into one object.
                    AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                    SubItemToken subItemToken1 = ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity serializableTypeInst1 = MySerializer.ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoReader.EndSubItem(subItemToken1, reader);
                    AppProtos.PayloadSecurity payloadSecurity2 = serializableTypeInst1;
                    if (payloadSecurity2 != null)
                    {
                        obj.payloadSecurity = payloadSecurity2;
                        break;
                    }
                    break;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesRequest(), reader);
                    List<AppProtos.ItemQuantity> items1 = obj.items;
                    // Starts a new list only when obj has none yet. Each element that follows is
                    // added to items1.
                    if (items1 == null)
                        items1 = new List<AppProtos.ItemQuantity>();
                    // Saves field 2's number so that the do-while loop keeps consuming elements
                    // while the next header repeats it. TryReadFieldHeader advances only on a
                    // match and leaves any other header for the outer loop.
                    int parentFieldNumber1 = reader.FieldNumber;
                    do
                    {
                        List<AppProtos.ItemQuantity> itemQuantityList = items1;
                        SubItemToken subItemToken2 = ProtoReader.StartSubItem(reader);
                        // Each element is read from null, so ReadItemQuantity builds a fresh
                        // object. For example, three consecutive field 2 entries add three
                        // separate ItemQuantity instances in wire order.
                        AppProtos.ItemQuantity serializableTypeInst2 = MySerializer.ReadItemQuantity(null, reader);
                        ProtoReader.EndSubItem(subItemToken2, reader);
                        itemQuantityList.Add(serializableTypeInst2);
                    }
                    while (reader.TryReadFieldHeader(parentFieldNumber1));
                    break;
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesRequest(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesRequest(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a purchase response as PayloadSecurity in field 1, Error in field 2, success in field
    /// 3 and one Currency sub-message per list entry in field 4.
    /// </summary>
    private static void WriteItemPurchasesResponse(AppProtos.ItemPurchasesResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.ItemPurchasesResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.ItemPurchasesResponse), obj.GetType());
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            MySerializer.WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        AppProtos.Error error = obj.error;
        if (error != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(error, writer);
            MySerializer.WriteError(error, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        bool success = obj.success;
        // Only true is written, as tag 0x18 and byte 0x01. False is the omitted default.
        if (success)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(success, writer);
        }
        List<AppProtos.Currency> currencies = obj.currencies;
        if (currencies != null)
        {
            // Written unpacked, one tagged sub-message per currency. A null or empty list writes
            // nothing.
            foreach (AppProtos.Currency current in currencies)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken subItemToken = ProtoWriter.StartSubItem(current, writer);
                MySerializer.WriteCurrency(current, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes the two nested messages by merging into existing instances. It reads success as a
    /// boolean and collects consecutive field 4 entries as new Currency objects.
    /// </summary>
    private static AppProtos.ItemPurchasesResponse ReadItemPurchasesResponse(AppProtos.ItemPurchasesResponse obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
                    AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                    SubItemToken subItemToken1 = ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity serializableTypeInst1 = MySerializer.ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoReader.EndSubItem(subItemToken1, reader);
                    AppProtos.PayloadSecurity payloadSecurity2 = serializableTypeInst1;
                    if (payloadSecurity2 != null)
                    {
                        obj.payloadSecurity = payloadSecurity2;
                        break;
                    }
                    break;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
                    // As with field 1, a repeated Error entry merges into the error already on
                    // obj.
                    AppProtos.Error error = obj.error;
                    SubItemToken subItemToken2 = ProtoReader.StartSubItem(reader);
                    AppProtos.Error serializableTypeInst2 = MySerializer.ReadError(error, reader);
                    ProtoReader.EndSubItem(subItemToken2, reader);
                    AppProtos.Error error2 = serializableTypeInst2;
                    if (error2 != null)
                    {
                        obj.error = error2;
                        break;
                    }
                    break;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
                    // An explicit false on the wire is also stored, overwriting a previous true.
                    bool success = reader.ReadBoolean();
                    obj.success = success;
                    break;
                case 4:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
                    List<AppProtos.Currency> currencies1 = obj.currencies;
                    if (currencies1 == null)
                        currencies1 = new List<AppProtos.Currency>();
                    // The same run-collecting loop as for items. Each element starts from null,
                    // and the loop stops at the first header that is not field 4.
                    int parentFieldNumber2 = reader.FieldNumber;
                    do
                    {
                        List<AppProtos.Currency> currencyList = currencies1;
                        SubItemToken subItemToken3 = ProtoReader.StartSubItem(reader);
                        AppProtos.Currency serializableTypeInst3 = MySerializer.ReadCurrency(null, reader);
                        ProtoReader.EndSubItem(subItemToken3, reader);
                        currencyList.Add(serializableTypeInst3);
                    }
                    while (reader.TryReadFieldHeader(parentFieldNumber2));
                    break;
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.ItemPurchasesResponse(), reader);
        return obj;
    }
    /// <summary>
    /// Writes one purchase line: itemId in field 1, quantity in field 2 and npc in field 3. The
    /// callers supply the sub-item framing around it.
    /// </summary>
    private static void WriteItemQuantity(AppProtos.ItemQuantity obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.ItemQuantity))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.ItemQuantity), obj.GetType());
        string itemId = obj.itemId;
        if (itemId != null && itemId != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(itemId, writer);
        }
        int quantity = obj.quantity;
        // Quantity's default is 1, not 0. A quantity of 1 is omitted, while 0 is written
        // explicitly as tag 0x10 and byte 0x00. After a round trip, an omitted quantity reads back
        // as 1 only if a fresh ItemQuantity starts at 1.
        if (quantity != 1)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(quantity, writer);
        }
        int npc = obj.npc;
        // Like Inventory.npcId, -1 is the skipped default here, and any other negative value costs
        // ten varint bytes.
        if (npc != -1)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(npc, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// The list readers call this with null, so a new object is created for every element. A
    /// non-null obj is updated in place instead. Fields 2 and 3 store any int32 as read.
    /// </summary>
    private static AppProtos.ItemQuantity ReadItemQuantity(AppProtos.ItemQuantity obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    string itemId;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemQuantity(), reader);
                    if ((itemId = reader.ReadString()) != null)
                        obj.itemId = itemId;
                    break;
                case 2:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemQuantity(), reader);
                    int quantity = reader.ReadInt32();
                    obj.quantity = quantity;
                    break;
                case 3:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemQuantity(), reader);
                    int npc = reader.ReadInt32();
                    obj.npc = npc;
                    break;
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.ItemQuantity(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.ItemQuantity(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a guild join request as an optional PayloadSecurity sub-message in field 1 and the
    /// name string in field 2.
    /// </summary>
    private static void WriteJoinGuildRequest(AppProtos.JoinGuildRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(AppProtos.JoinGuildRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.JoinGuildRequest), obj.GetType());
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(payloadSecurity, writer);
            MySerializer.WritePayloadSecurity(payloadSecurity, writer);
            ProtoWriter.EndSubItem(subItemToken, writer);
        }
        string name = obj.name;
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same pattern as the other Read methods: field 1 merges into the existing
    /// PayloadSecurity, and field 2 replaces name unless the read string is null.
    /// </summary>
    private static AppProtos.JoinGuildRequest ReadJoinGuildRequest(AppProtos.JoinGuildRequest obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.JoinGuildRequest(), reader);
                    AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    // The existing payloadSecurity is passed in, so ReadPayloadSecurity merges
                    // into it instead of starting over.
                    AppProtos.PayloadSecurity serializableTypeInst = MySerializer.ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    AppProtos.PayloadSecurity payloadSecurity2 = serializableTypeInst;
                    if (payloadSecurity2 != null)
                    {
                        obj.payloadSecurity = payloadSecurity2;
                        break;
                    }
                    break;
                case 2:
                    string name;
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.JoinGuildRequest(), reader);
                    if ((name = reader.ReadString()) != null)
                        obj.name = name;
                    break;
                default:
                    if (obj == null)
                        ProtoReader.NoteObject(obj = new AppProtos.JoinGuildRequest(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Ensures that a zero-length message still yields a new, registered JoinGuildRequest
        // instead of null.
        if (obj == null)
            ProtoReader.NoteObject(obj = new AppProtos.JoinGuildRequest(), reader);
        return obj;
    }
}
