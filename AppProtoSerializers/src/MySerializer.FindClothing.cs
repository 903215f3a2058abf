public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Converts the varint at the reader's position into an ErrorMessage. Only the numbers 1
    /// through 20 are accepted, so this switch is the complete set of values the wire may carry for
    /// this enum. Any other number, including 0 and negative values, goes to the default branch.
    /// </summary>
    private static AppProtos.Error.ErrorMessage ReadErrorMessage(AppProtos.Error.ErrorMessage value, ProtoBuf.ProtoReader reader)
    {
        // Starts at the enum's zero value. No case assigns zero, so every accepted key overwrites
        // it before the return.
        AppProtos.Error.ErrorMessage result = default(AppProtos.Error.ErrorMessage);
        // Reads the number as a signed 32-bit varint. The field header has already been consumed
        // by whoever positioned the reader, so this call reads only the value.
        int key = reader.ReadInt32();
        switch (key)
        {
            // Each case maps a wire number to the enum member with the same numeric value; for
            // example, key 7 becomes (ErrorMessage)7. A member added to the enum is rejected here
            // until a matching case is added.
            case 1:
            {
                result = (AppProtos.Error.ErrorMessage)1;
                break;
            }
            case 2:
            {
                result = (AppProtos.Error.ErrorMessage)2;
                break;
            }
            case 3:
            {
                result = (AppProtos.Error.ErrorMessage)3;
                break;
            }
            case 4:
            {
                result = (AppProtos.Error.ErrorMessage)4;
                break;
            }
            case 5:
            {
                result = (AppProtos.Error.ErrorMessage)5;
                break;
            }
            case 6:
            {
                result = (AppProtos.Error.ErrorMessage)6;
                break;
            }
            case 7:
            {
                result = (AppProtos.Error.ErrorMessage)7;
                break;
            }
            case 8:
            {
                result = (AppProtos.Error.ErrorMessage)8;
                break;
            }
            case 9:
            {
                result = (AppProtos.Error.ErrorMessage)9;
                break;
            }
            case 10:
            {
                result = (AppProtos.Error.ErrorMessage)10;
                break;
            }
            case 11:
            {
                result = (AppProtos.Error.ErrorMessage)11;
                break;
            }
            case 12:
            {
                result = (AppProtos.Error.ErrorMessage)12;
                break;
            }
            case 13:
            {
                result = (AppProtos.Error.ErrorMessage)13;
                break;
            }
            case 14:
            {
                result = (AppProtos.Error.ErrorMessage)14;
                break;
            }
            case 15:
            {
                result = (AppProtos.Error.ErrorMessage)15;
                break;
            }
            case 16:
            {
                result = (AppProtos.Error.ErrorMessage)16;
                break;
            }
            case 17:
            {
                result = (AppProtos.Error.ErrorMessage)17;
                break;
            }
            case 18:
            {
                result = (AppProtos.Error.ErrorMessage)18;
                break;
            }
            case 19:
            {
                result = (AppProtos.Error.ErrorMessage)19;
                break;
            }
            case 20:
            {
                result = (AppProtos.Error.ErrorMessage)20;
                break;
            }
            case 21:
            {
                result = (AppProtos.Error.ErrorMessage)21;
                break;
            }
            case 22:
            {
                result = (AppProtos.Error.ErrorMessage)22;
                break;
            }
            case 23:
            {
                result = (AppProtos.Error.ErrorMessage)23;
                break;
            }
            case 24:
            {
                result = (AppProtos.Error.ErrorMessage)24;
                break;
            }
            case 25:
            {
                result = (AppProtos.Error.ErrorMessage)25;
                break;
            }
            case 26:
            {
                result = (AppProtos.Error.ErrorMessage)26;
                break;
            }
            case 27:
            {
                result = (AppProtos.Error.ErrorMessage)27;
                break;
            }
            // Numbers outside 1 to 27 are not kept as raw integers or as extension data.
            // ThrowEnumException is given the enum type and the offending key so the failure names
            // both.
            default:
            {
                reader.ThrowEnumException(typeof(AppProtos.Error.ErrorMessage), key);
                break;
            }
        }

        return result;
    }
    
    /// <summary>
    /// Writes an ErrorCode as field 1 with the varint wire type. Under protobuf's key rule, (field
    /// &lt;&lt; 3) | wire type, the header is the single byte 0x08. ErrorCode 5 therefore appears
    /// on the wire as the two bytes 08 05.
    /// </summary>
    private static void WriteErrorCode(AppProtos.ErrorCode value, ProtoBuf.ProtoWriter writer)
    {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        // Only members 1 to 13 can be written. Each case writes back the same number it matched,
        // so the wire value always equals the enum's numeric value.
        switch (value)
        {
            case (AppProtos.ErrorCode)1:
            {
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            }
            case (AppProtos.ErrorCode)2:
            {
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            }
            case (AppProtos.ErrorCode)3:
            {
                ProtoBuf.ProtoWriter.WriteInt32(3, writer);
                break;
            }
            case (AppProtos.ErrorCode)4:
            {
                ProtoBuf.ProtoWriter.WriteInt32(4, writer);
                break;
            }
            case (AppProtos.ErrorCode)5:
            {
                ProtoBuf.ProtoWriter.WriteInt32(5, writer);
                break;
            }
            case (AppProtos.ErrorCode)6:
            {
                ProtoBuf.ProtoWriter.WriteInt32(6, writer);
                break;
            }
            case (AppProtos.ErrorCode)7:
            {
                ProtoBuf.ProtoWriter.WriteInt32(7, writer);
                break;
            }
            case (AppProtos.ErrorCode)8:
            {
                ProtoBuf.ProtoWriter.WriteInt32(8, writer);
                break;
            }
            case (AppProtos.ErrorCode)9:
            {
                ProtoBuf.ProtoWriter.WriteInt32(9, writer);
                break;
            }
            case (AppProtos.ErrorCode)10:
            {
                ProtoBuf.ProtoWriter.WriteInt32(10, writer);
                break;
            }
            case (AppProtos.ErrorCode)11:
            {
                ProtoBuf.ProtoWriter.WriteInt32(11, writer);
                break;
            }
            case (AppProtos.ErrorCode)12:
            {
                ProtoBuf.ProtoWriter.WriteInt32(12, writer);
                break;
            }
            case (AppProtos.ErrorCode)13:
            {
                ProtoBuf.ProtoWriter.WriteInt32(13, writer);
                break;
            }
            // Any other value, including the enum's default of 0 or a number cast in from outside
            // the defined range, is passed to ThrowEnumException together with the writer.
            default:
            {
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value);
                break;
            }
        }
    }
    
    /// <summary>
    /// Reading counterpart of WriteErrorCode with the same accepted range, 1 to 13. Any code one of
    /// them accepts, the other accepts too, and a number outside the range throws on either side.
    /// </summary>
    private static AppProtos.ErrorCode ReadErrorCode(AppProtos.ErrorCode value, ProtoBuf.ProtoReader reader)
    {
        AppProtos.ErrorCode result = default(AppProtos.ErrorCode);
        // Reads the varint value of the field whose header was read before this call.
        int key = reader.ReadInt32();
        switch (key)
        {
            // Each case maps a wire number to the member with the same number; for example, key 12
            // becomes (ErrorCode)12.
            case 1:
            {
                result = (AppProtos.ErrorCode)1;
                break;
            }
            case 2:
            {
                result = (AppProtos.ErrorCode)2;
                break;
            }
            case 3:
            {
                result = (AppProtos.ErrorCode)3;
                break;
            }
            case 4:
            {
                result = (AppProtos.ErrorCode)4;
                break;
            }
            case 5:
            {
                result = (AppProtos.ErrorCode)5;
                break;
            }
            case 6:
            {
                result = (AppProtos.ErrorCode)6;
                break;
            }
            case 7:
            {
                result = (AppProtos.ErrorCode)7;
                break;
            }
            case 8:
            {
                result = (AppProtos.ErrorCode)8;
                break;
            }
            case 9:
            {
                result = (AppProtos.ErrorCode)9;
                break;
            }
            case 10:
            {
                result = (AppProtos.ErrorCode)10;
                break;
            }
            case 11:
            {
                result = (AppProtos.ErrorCode)11;
                break;
            }
            case 12:
            {
                result = (AppProtos.ErrorCode)12;
                break;
            }
            case 13:
            {
                result = (AppProtos.ErrorCode)13;
                break;
            }
            // A number such as 0 or 14 is reported through ThrowEnumException with the enum type
            // and the key, rather than being stored as an undefined enum value.
            default:
            {
                reader.ThrowEnumException(typeof(AppProtos.ErrorCode), key);
                break;
            }
        }

        return result;
    }
    
    /// <summary>
    /// Writes the body of a FindAlbumsRequest in field-number order. Field 1 is the optional
    /// payload security, field 2 is one entry per album id, and any unknown fields kept from an
    /// earlier read come last.
    /// </summary>
    private static void WriteFindAlbumsRequest(AppProtos.FindAlbumsRequest value, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. This method writes just the fields declared on
        // FindAlbumsRequest, so a subtype's extra members would have no place on the wire;
        // ThrowUnexpectedSubtype reports both types instead.
        if (value.GetType() != typeof(AppProtos.FindAlbumsRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindAlbumsRequest), value.GetType());
        }

        // Field 1 is written only when set. A null payloadSecurity writes no bytes at all, and on
        // reading, the target's existing payloadSecurity is then left as it was.
        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            // The length-delimited wire type gives header byte 0x0A for field 1. StartSubItem and
            // EndSubItem bracket the nested write so the library can place the nested message's
            // byte length in front of it. The token must go to the matching EndSubItem, and these
            // pairs must nest properly.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // The ids are written unpacked, each with its own header. For example, ids "a" and "b"
        // become 12 01 61 12 01 62: header 0x12 for field 2 length-delimited, a length of 1, then
        // the character. An empty list writes nothing, exactly like null.
        System.Collections.Generic.List<string> albumIds = value.albumIds;
        if (albumIds != null)
        {
            System.Collections.Generic.List<string> list = albumIds;
            int index = 0;
            // Count is read once before the loop, so the list must not change size while it is
            // being written.
            int count = list.Count;
            while (index < count)
            {
                string albumId = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(albumId, writer);
                index++;
            }
        }

        // Appends the raw bytes of fields that were unknown when this object was read, after the
        // known fields. Data this code does not understand thus passes through a read and write
        // unchanged.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
    /// sub-item. Fields are merged into value when one is passed in. The object is created lazily
    /// on the first field and once more after the loop, so even an empty message returns a new
    /// instance and the result is never null.
    /// </summary>
    private static AppProtos.FindAlbumsRequest ReadFindAlbumsRequest(AppProtos.FindAlbumsRequest value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // Each pass handles one field header. The cases that recognize a field end with continue,
        // so only unknown field numbers reach the code after the switch.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    // Lazy creation appears in every branch because value may still be null when
                    // any field comes first. NoteObject registers the new instance with the reader
                    // straight after construction, before any field is read into it.
                    if (value == null)
                    {
                        AppProtos.FindAlbumsRequest created = new AppProtos.FindAlbumsRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // The current payloadSecurity is handed to ReadPayloadSecurity, so a second
                    // field 1 in the same message merges into the first rather than starting over.
                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    // StartSubItem reads the length prefix and limits the reader to the nested
                    // bytes. EndSubItem, given the same token, checks that the nested read stopped
                    // exactly at that limit and restores the outer one, so the two calls must
                    // always be paired.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    // A null result from the nested read does not clear a payloadSecurity the
                    // target already has; only a non-null result replaces it.
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindAlbumsRequest created = new AppProtos.FindAlbumsRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Reuses the value's albumIds list when there is one; otherwise a new list is
                    // started for the ids read in this pass.
                    var albumIds = value.albumIds;
                    if (albumIds == null)
                    {
                        albumIds = new System.Collections.Generic.List<string>();
                    }

                    // FieldNumber is the field just read, here 2. TryReadFieldHeader(2) consumes
                    // the next header only when it is field 2 again, so a run of adjacent ids is
                    // read in one pass. For headers 2, 2, 1, 2, the loop takes the first two ids,
                    // the outer loop handles field 1, and case 2 starts again for the last id.
                    int index = reader.FieldNumber;
                    do
                    {
                        albumIds.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            // Reached only for field numbers the switch does not list, such as 3 in this message.
            // The object still has to exist to hold the unknown data.
            if (value == null)
            {
                AppProtos.FindAlbumsRequest created = new AppProtos.FindAlbumsRequest();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            // Stores the unknown field's bytes in the object's extension data instead of
            // discarding them. WriteFindAlbumsRequest writes them back out through
            // AppendExtensionData.
            reader.AppendExtensionData(value);
        }

        // A zero-length message never enters the loop, so the instance is created and registered
        // here and the caller always receives an object.
        if (value == null)
        {
            AppProtos.FindAlbumsRequest created = new AppProtos.FindAlbumsRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
    
    /// <summary>
    /// Writes a FindAlbumsResponse body in field order: payload security as field 1, the error as
    /// field 2, each album as its own field 3, then extension data. Each present field is framed as
    /// a length-prefixed sub-message.
    /// </summary>
    private static void WriteFindAlbumsResponse(AppProtos.FindAlbumsResponse value, ProtoBuf.ProtoWriter writer)
    {
        // Same exact-type rule as the request writers; a subtype is refused rather than partly
        // written.
        if (value.GetType() != typeof(AppProtos.FindAlbumsResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindAlbumsResponse), value.GetType());
        }

        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // The error is written as field 2, with header byte 0x12 for length-delimited, only when
        // it is not null. An absent error therefore leaves no bytes in the response.
        AppProtos.Error error = value.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
        }

        // Each album becomes a separate field 3 sub-message with header byte 0x1A and its own
        // start and end token. Three albums give three length-prefixed blocks one after another,
        // and an empty or null list gives none.
        System.Collections.Generic.List<AppProtos.Album> albums = value.albums;
        if (albums != null)
        {
            System.Collections.Generic.List<AppProtos.Album> list = albums;
            int index = 0;
            int count = list.Count;
            while (index < count)
            {
                AppProtos.Album album = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(album, writer);
                WriteAlbum(album, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                index++;
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads a FindAlbumsResponse the same way ReadFindAlbumsRequest reads its request. Fields 1
    /// and 2 merge into existing nested objects, field 3 collects one album per block, and unknown
    /// fields go to extension data. The result is never null.
    /// </summary>
    private static AppProtos.FindAlbumsResponse ReadFindAlbumsResponse(AppProtos.FindAlbumsResponse value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (value == null)
                    {
                        AppProtos.FindAlbumsResponse created = new AppProtos.FindAlbumsResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // The existing security object is passed in so that repeated field 1 blocks
                    // merge, and a null result keeps the previous value.
                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindAlbumsResponse created = new AppProtos.FindAlbumsResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Like field 1, the current error is passed to ReadError for merging. The
                    // field is overwritten only when the nested read returns a non-null Error.
                    AppProtos.Error error = value.error;
                    // Each nested read is enclosed by its own StartSubItem and EndSubItem pair, so
                    // ReadError sees only the bytes of this field 2 block.
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.Error readError = ReadError(error, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    error = readError;
                    if (error != null)
                    {
                        value.error = error;
                    }

                    continue;
                }
                case 3:
                {
                    if (value == null)
                    {
                        AppProtos.FindAlbumsResponse created = new AppProtos.FindAlbumsResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Reuses the value's albums list when present; otherwise a new list is started
                    // for the albums read in this pass.
                    var albums = value.albums;
                    if (albums == null)
                    {
                        albums = new System.Collections.Generic.List<AppProtos.Album>();
                    }

                    // Adjacent field 3 blocks are read in one pass through TryReadFieldHeader, as
                    // with the album ids in the request. A field 3 that appears after some other
                    // field is picked up on a later trip through the outer loop.
                    int index = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<AppProtos.Album> target = albums;
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // ReadAlbum gets null rather than an existing album, so each block
                        // produces a fresh Album and consecutive blocks never merge into one
                        // element.
                        AppProtos.Album album = ReadAlbum(null, reader);

                        ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                        target.Add(album);
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            // Unknown field numbers, anything other than 1 to 3, end up here after the object has
            // been made sure to exist.
            if (value == null)
            {
                AppProtos.FindAlbumsResponse created = new AppProtos.FindAlbumsResponse();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        // An empty response message still produces a registered, empty FindAlbumsResponse.
        if (value == null)
        {
            AppProtos.FindAlbumsResponse created = new AppProtos.FindAlbumsResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
    
    /// <summary>
    /// Writes a FindClothingInfoRequest with the same layout as the album request: optional payload
    /// security as field 1, each zenmetorId as its own unpacked field 2 string, then extension
    /// data.
    /// </summary>
    private static void WriteFindClothingInfoRequest(AppProtos.FindClothingInfoRequest value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(AppProtos.FindClothingInfoRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindClothingInfoRequest), value.GetType());
        }

        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // Each id gets header 0x12 and a length-prefixed string, so n ids take n headers. An empty
        // or null list writes nothing.
        System.Collections.Generic.List<string> zenmetorIds = value.zenmetorIds;
        if (zenmetorIds != null)
        {
            System.Collections.Generic.List<string> list = zenmetorIds;
            int index = 0;
            int count = list.Count;
            while (index < count)
            {
                string zenmetorId = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(zenmetorId, writer);
                index++;
            }
        }

        // Unknown fields kept from reading come after the known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads a FindClothingInfoRequest with the same scheme as ReadFindAlbumsRequest: lazy creation
    /// with NoteObject, merging of field 1, runs of field 2 strings, and extension data for
    /// anything else. A message with no fields still returns a new instance.
    /// </summary>
    private static AppProtos.FindClothingInfoRequest ReadFindClothingInfoRequest(AppProtos.FindClothingInfoRequest value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (value == null)
                    {
                        AppProtos.FindClothingInfoRequest created = new AppProtos.FindClothingInfoRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Merges into an existing payloadSecurity; only a non-null result replaces it.
                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindClothingInfoRequest created = new AppProtos.FindClothingInfoRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Reuses the value's zenmetorIds list when present, otherwise starts a new one
                    // for this pass.
                    var zenmetorIds = value.zenmetorIds;
                    if (zenmetorIds == null)
                    {
                        zenmetorIds = new System.Collections.Generic.List<string>();
                    }

                    // Consumes every adjacent field 2 header in one pass. A later non-adjacent
                    // field 2 re-enters this case through the outer loop.
                    int index = reader.FieldNumber;
                    do
                    {
                        zenmetorIds.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            // Only field numbers other than 1 and 2 reach this point.
            if (value == null)
            {
                AppProtos.FindClothingInfoRequest created = new AppProtos.FindClothingInfoRequest();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            // The unknown bytes are kept so WriteFindClothingInfoRequest can emit them again.
            reader.AppendExtensionData(value);
        }

        if (value == null)
        {
            AppProtos.FindClothingInfoRequest created = new AppProtos.FindClothingInfoRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
    
    /// <summary>
    /// Writes a FindClothingInfoResponse in field order: payload security (1), error (2), each
    /// ZenmetorIdClothing as a separate field 3 sub-message, then extension data. Null members are
    /// skipped.
    /// </summary>
    private static void WriteFindClothingInfoResponse(AppProtos.FindClothingInfoResponse value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(AppProtos.FindClothingInfoResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindClothingInfoResponse), value.GetType());
        }

        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // Field 2 is present only when an error object is set.
        AppProtos.Error error = value.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
        }

        // Each clothing entry is framed by its own sub-item token, so every element carries its
        // own length prefix under header 0x1A.
        System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> zenmetorIdClothings = value.zenmetorIdClothings;
        if (zenmetorIdClothings != null)
        {
            System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> list = zenmetorIdClothings;
            int index = 0;
            int count = list.Count;
            while (index < count)
            {
                AppProtos.ZenmetorIdClothing clothing = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(clothing, writer);
                WriteZenmetorIdClothing(clothing, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                index++;
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads a FindClothingInfoResponse like ReadFindAlbumsResponse. Nested security and error
    /// objects are merged, clothing entries are built fresh per block, and unknown fields are kept.
    /// An instance is always returned.
    /// </summary>
    private static AppProtos.FindClothingInfoResponse ReadFindClothingInfoResponse(AppProtos.FindClothingInfoResponse value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (value == null)
                    {
                        AppProtos.FindClothingInfoResponse created = new AppProtos.FindClothingInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindClothingInfoResponse created = new AppProtos.FindClothingInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // The existing error is passed in to be merged; a null result leaves the
                    // current value in place.
                    AppProtos.Error error = value.error;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.Error readError = ReadError(error, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    error = readError;
                    if (error != null)
                    {
                        value.error = error;
                    }

                    continue;
                }
                case 3:
                {
                    if (value == null)
                    {
                        AppProtos.FindClothingInfoResponse created = new AppProtos.FindClothingInfoResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Reuses the value's zenmetorIdClothings list when present, otherwise starts a
                    // new list for this pass.
                    var zenmetorIdClothings = value.zenmetorIdClothings;
                    if (zenmetorIdClothings == null)
                    {
                        zenmetorIdClothings = new System.Collections.Generic.List<AppProtos.ZenmetorIdClothing>();
                    }

                    // Adjacent field 3 blocks are read in one pass; TryReadFieldHeader stops at
                    // the first header with a different number.
                    int index = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> target = zenmetorIdClothings;
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A null target means each block creates a new ZenmetorIdClothing rather
                        // than merging with an earlier one.
                        AppProtos.ZenmetorIdClothing clothing = ReadZenmetorIdClothing(null, reader);

                        ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                        target.Add(clothing);
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            // Reached only for field numbers outside 1 to 3.
            if (value == null)
            {
                AppProtos.FindClothingInfoResponse created = new AppProtos.FindClothingInfoResponse();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        if (value == null)
        {
            AppProtos.FindClothingInfoResponse created = new AppProtos.FindClothingInfoResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
    
    /// <summary>
    /// Writes a FindCurrentClothingRequest with the same wire layout as FindClothingInfoRequest:
    /// payload security as field 1, unpacked zenmetorIds as field 2, then extension data.
    /// </summary>
    private static void WriteFindCurrentClothingRequest(AppProtos.FindCurrentClothingRequest value, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check, as in the other writers.
        if (value.GetType() != typeof(AppProtos.FindCurrentClothingRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindCurrentClothingRequest), value.GetType());
        }

        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        // One header per id, so a list of two ids writes two field 2 entries. An empty list writes
        // nothing.
        System.Collections.Generic.List<string> zenmetorIds = value.zenmetorIds;
        if (zenmetorIds != null)
        {
            System.Collections.Generic.List<string> list = zenmetorIds;
            int index = 0;
            int count = list.Count;
            while (index < count)
            {
                string zenmetorId = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(zenmetorId, writer);
                index++;
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads a FindCurrentClothingRequest with the same field handling as
    /// ReadFindClothingInfoRequest. The loop ends when ReadFieldHeader returns 0, and a new
    /// instance is returned even for an empty message.
    /// </summary>
    private static AppProtos.FindCurrentClothingRequest ReadFindCurrentClothingRequest(AppProtos.FindCurrentClothingRequest value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (value == null)
                    {
                        AppProtos.FindCurrentClothingRequest created = new AppProtos.FindCurrentClothingRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // Merges into any existing payloadSecurity, replacing it only with a non-null
                    // result.
                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindCurrentClothingRequest created = new AppProtos.FindCurrentClothingRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    var zenmetorIds = value.zenmetorIds;
                    if (zenmetorIds == null)
                    {
                        zenmetorIds = new System.Collections.Generic.List<string>();
                    }

                    // Field number 2 is captured so the do-while reads every adjacent id before
                    // returning to the outer loop.
                    int index = reader.FieldNumber;
                    do
                    {
                        zenmetorIds.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            // Only field numbers other than 1 and 2 arrive here; the object is created if needed
            // before the unknown data is stored.
            if (value == null)
            {
                AppProtos.FindCurrentClothingRequest created = new AppProtos.FindCurrentClothingRequest();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            reader.AppendExtensionData(value);
        }

        if (value == null)
        {
            AppProtos.FindCurrentClothingRequest created = new AppProtos.FindCurrentClothingRequest();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Writes a FindCurrentClothingResponse with the same field layout as FindClothingInfoResponse:
    /// security (1), error (2), repeated ZenmetorIdClothing (3), then extension data.
    /// </summary>
    private static void WriteFindCurrentClothingResponse(AppProtos.FindCurrentClothingResponse value, ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(AppProtos.FindCurrentClothingResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.FindCurrentClothingResponse), value.GetType());
        }

        AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }

        AppProtos.Error error = value.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
        }

        // Every clothing entry is written as its own field 3 block with its own token. An empty or
        // null list writes nothing.
        System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> zenmetorIdClothings = value.zenmetorIdClothings;
        if (zenmetorIdClothings != null)
        {
            System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> list = zenmetorIdClothings;
            int index = 0;
            int count = list.Count;
            while (index < count)
            {
                AppProtos.ZenmetorIdClothing clothing = list[index];
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(clothing, writer);
                WriteZenmetorIdClothing(clothing, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
                index++;
            }
        }

        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    
    /// <summary>
    /// Reads a FindCurrentClothingResponse the same way ReadFindClothingInfoResponse reads its
    /// message. Field 3 blocks become fresh ZenmetorIdClothing objects, and unknown fields are
    /// stored as extension data. The method never returns null.
    /// </summary>
    private static AppProtos.FindCurrentClothingResponse ReadFindCurrentClothingResponse(AppProtos.FindCurrentClothingResponse value, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (value == null)
                    {
                        AppProtos.FindCurrentClothingResponse created = new AppProtos.FindCurrentClothingResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.PayloadSecurity readSecurity = ReadPayloadSecurity(payloadSecurity, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    payloadSecurity = readSecurity;
                    if (payloadSecurity != null)
                    {
                        value.payloadSecurity = payloadSecurity;
                    }

                    continue;
                }
                case 2:
                {
                    if (value == null)
                    {
                        AppProtos.FindCurrentClothingResponse created = new AppProtos.FindCurrentClothingResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    // The current error is passed in for merging and is replaced only by a
                    // non-null result.
                    AppProtos.Error error = value.error;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.Error readError = ReadError(error, reader);

                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    error = readError;
                    if (error != null)
                    {
                        value.error = error;
                    }

                    continue;
                }
                case 3:
                {
                    if (value == null)
                    {
                        AppProtos.FindCurrentClothingResponse created = new AppProtos.FindCurrentClothingResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }

                    var zenmetorIdClothings = value.zenmetorIdClothings;
                    if (zenmetorIdClothings == null)
                    {
                        zenmetorIdClothings = new System.Collections.Generic.List<AppProtos.ZenmetorIdClothing>();
                    }

                    // Reads the whole run of adjacent field 3 blocks before returning to the outer
                    // loop.
                    int index = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<AppProtos.ZenmetorIdClothing> target = zenmetorIdClothings;
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes each block its own new element.
                        AppProtos.ZenmetorIdClothing clothing = ReadZenmetorIdClothing(null, reader);

                        ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                        target.Add(clothing);
                    } while (reader.TryReadFieldHeader(index));

                    continue;
                }
            }

            if (value == null)
            {
                AppProtos.FindCurrentClothingResponse created = new AppProtos.FindCurrentClothingResponse();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }

            // Keeps the unknown field so a later write reproduces it.
            reader.AppendExtensionData(value);
        }

        // With no fields at all, an empty registered instance is returned here.
        if (value == null)
        {
            AppProtos.FindCurrentClothingResponse created = new AppProtos.FindCurrentClothingResponse();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }

        return value;
    }
}
