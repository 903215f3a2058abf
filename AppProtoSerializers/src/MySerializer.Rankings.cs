/*
 * Reads and writes protocol-buffer messages for leaderboard rankings, recent albums and push
 * registration, through protobuf-net's ProtoReader and ProtoWriter. Each Write method first
 * rejects any runtime type other than the exact declared type. It then emits the set fields in
 * ascending field-number order, wrapping each nested message in a StartSubItem/EndSubItem pair
 * around a sibling Write method, and finishes with any saved extension data. Each Read method
 * loops over field headers and creates its target object lazily, registering it with NoteObject.
 * It dispatches on the field number, keeps unknown fields as extension data, and creates an empty
 * instance when no field arrives, so it never returns null. A nested single message is merged into
 * the value already on the object, while the elements of a repeated message field are each read
 * into a new object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Fills obj, or a new RankLeaderboardList when obj is null, from the current message.
    /// ReadRankLeaderboardResponse calls it with null for each list element. Field 1 holds repeated
    /// LeaderboardEntry messages, field 2 holds the key string, and fields 3, 4 and 5 hold int64
    /// values.
    /// </summary>
    private static AppProtos.RankLeaderboardList ReadRankLeaderboardList(AppProtos.RankLeaderboardList obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns the next field number, or 0 once the current message or sub-item
        // limit is reached, and that 0 ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            System.Collections.Generic.List<AppProtos.LeaderboardEntry> entries;
            int fieldNumber;
            ProtoBuf.SubItemToken token;
            if (field == 1)
            {
                // The object is only created when its first field arrives, and it repeats in each
                // branch so every field sees a non-null obj. NoteObject hands the new instance to
                // the reader before any of its nested fields are read.
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The element list starts from the one already on obj; when that is null a fresh
                // List is made here for the loop below.
                entries = obj.leaderboardEntries;
                if (entries == null)
                {
                    entries = new System.Collections.Generic.List<AppProtos.LeaderboardEntry>();
                }
                // The field number is remembered so the do/while can take further entries with the
                // same number without returning to the outer loop. For the sequence 1, 1, 2, both
                // field-1 entries are read here; TryReadFieldHeader then sees 2, does not match,
                // and leaves that header for the outer ReadFieldHeader.
                fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<AppProtos.LeaderboardEntry> target = entries;
                    // StartSubItem reads the entry's length prefix and limits the reader to it.
                    // EndSubItem checks that the entry was consumed and restores the outer limit.
                    // Passing null to ReadLeaderboardEntry gives each element its own new object.
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.LeaderboardEntry item = ReadLeaderboardEntry(null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else if (field == 2)
            {
                string text;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // The null check keeps any key already on obj when ReadString yields no string. A
                // second field-2 entry replaces the first.
                text = reader.ReadString();
                if (text != null)
                {
                    obj.key = text;
                }
            }
            else if (field == 3)
            {
                long date;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // Fields 3 to 5 are each read with ReadInt64 and stored unchanged. If the same
                // field appears twice, the later value overwrites the earlier one.
                date = reader.ReadInt64();
                obj.dateCreated = date;
            }
            else if (field == 4)
            {
                long date;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                date = reader.ReadInt64();
                obj.dateEnd = date;
            }
            else if (field == 5)
            {
                long date;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                date = reader.ReadInt64();
                obj.dateReward = date;
            }
            else
            {
                // Field numbers other than 1 to 5 are copied into obj's extension data instead of
                // being dropped, so a later write can emit them again.
                if (obj == null)
                {
                    AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                reader.AppendExtensionData(obj);
            }
        }
        // An empty message, with no header before the end of the item, still yields a registered
        // instance rather than null.
        if (obj == null)
        {
            AppProtos.RankLeaderboardList created = new AppProtos.RankLeaderboardList();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RankLeaderboardRequest as field 1 (PayloadSecurity) followed by repeated field 2
    /// (RankLeaderboard). ReadRankLeaderboardRequest reads that layout back.
    /// </summary>
    private static void WriteRankLeaderboardRequest(AppProtos.RankLeaderboardRequest obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, because this method knows only the fields of
        // RankLeaderboardRequest. Passing a subclass throws through ThrowUnexpectedSubtype before
        // anything is written.
        if (obj.GetType() != typeof(AppProtos.RankLeaderboardRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RankLeaderboardRequest), obj.GetType());
        }
        // A null payloadSecurity writes nothing for field 1. Otherwise WireType.String marks the
        // field as length-delimited; StartSubItem opens the nested item and EndSubItem completes
        // it after WritePayloadSecurity has written the body.
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        // One token variable serves every nested item here, because each StartSubItem is matched
        // by its EndSubItem before the next one begins.
        ProtoBuf.SubItemToken token;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Each list element gets its own field-2 header and nested item, so three elements produce
        // three separate field-2 entries. A null or empty list writes no field 2.
        System.Collections.Generic.List<AppProtos.RankLeaderboard> rankLeaderboard = obj.rankLeaderboard;
        if (rankLeaderboard != null)
        {
            System.Collections.Generic.List<AppProtos.RankLeaderboard> items = rankLeaderboard;
            foreach (AppProtos.RankLeaderboard leaderboard in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(leaderboard, writer);
                WriteRankLeaderboard(leaderboard, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data goes last, so fields kept from an earlier read follow the known fields in
        // the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RankLeaderboardRequest when obj is null. Field 1 is a nested
    /// PayloadSecurity, field 2 is repeated RankLeaderboard messages, and anything else goes to
    /// extension data.
    /// </summary>
    private static AppProtos.RankLeaderboardRequest ReadRankLeaderboardRequest(AppProtos.RankLeaderboardRequest obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RankLeaderboardRequest request = new AppProtos.RankLeaderboardRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The existing payloadSecurity is passed in, so a second field-1 entry merges into
                // the same object instead of starting over. The result is stored only when it is
                // non-null.
                AppProtos.PayloadSecurity security = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = security;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else if (field == 2)
            {
                System.Collections.Generic.List<AppProtos.RankLeaderboard> items;
                int fieldNumber;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardRequest request = new AppProtos.RankLeaderboardRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                items = obj.rankLeaderboard;
                if (items == null)
                {
                    items = new System.Collections.Generic.List<AppProtos.RankLeaderboard>();
                }
                // This uses the same batching as the entry list in ReadRankLeaderboardList.
                // Consecutive field-2 entries are read in one pass, and each goes through
                // ReadRankLeaderboard with null so every element is a new object.
                fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<AppProtos.RankLeaderboard> target = items;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.RankLeaderboard item = ReadRankLeaderboard(null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RankLeaderboardRequest request = new AppProtos.RankLeaderboardRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                // Unknown field numbers are kept on obj so WriteRankLeaderboardRequest can append
                // them again through AppendExtensionData.
                reader.AppendExtensionData(obj);
            }
        }
        // A request with no fields at all still comes back as a registered empty instance.
        if (obj == null)
        {
            AppProtos.RankLeaderboardRequest request = new AppProtos.RankLeaderboardRequest();
            ProtoBuf.ProtoReader.NoteObject(request, reader);
            obj = request;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RankLeaderboardResponse as field 1 (PayloadSecurity), field 2 (Error) and repeated
    /// field 3 (RankLeaderboardList), each as a length-delimited nested item and each skipped when
    /// null.
    /// </summary>
    private static void WriteRankLeaderboardResponse(AppProtos.RankLeaderboardResponse obj, ProtoBuf.ProtoWriter writer)
    {
        // The unqualified RankLeaderboardResponse resolves through the AppProtos using directive,
        // so it is the same type named in the throw below.
        if (obj.GetType() != typeof(RankLeaderboardResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RankLeaderboardResponse), obj.GetType());
        }
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        ProtoBuf.SubItemToken token;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // The error sub-message is optional. When it is null, the output has no field 2 and the
        // reader leaves the object's error as it was created.
        AppProtos.Error error = obj.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.List<AppProtos.RankLeaderboardList> rankLeaderboardList = obj.rankLeaderboardList;
        if (rankLeaderboardList != null)
        {
            System.Collections.Generic.List<AppProtos.RankLeaderboardList> items = rankLeaderboardList;
            // Each RankLeaderboardList is written by WriteRankLeaderboardList inside its own
            // field-3 item. ReadRankLeaderboardResponse reads each one back through
            // ReadRankLeaderboardList with a null target.
            foreach (AppProtos.RankLeaderboardList leaderboard in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(leaderboard, writer);
                WriteRankLeaderboardList(leaderboard, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RankLeaderboardResponse when obj is null, from fields 1 to 3 in any
    /// order. Repeated headers are handled per field as described below.
    /// </summary>
    private static AppProtos.RankLeaderboardResponse ReadRankLeaderboardResponse(AppProtos.RankLeaderboardResponse obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RankLeaderboardResponse response = new AppProtos.RankLeaderboardResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // This merges into the current payloadSecurity, as in ReadRankLeaderboardRequest,
                // so split occurrences of field 1 combine into one object.
                AppProtos.PayloadSecurity security = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = security;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    AppProtos.RankLeaderboardResponse response = new AppProtos.RankLeaderboardResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Error is merged the same way. The existing error is passed in, and the field is
                // replaced only by a non-null result.
                AppProtos.Error item = ReadError(obj.error, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.Error result = item;
                if (result != null)
                {
                    obj.error = result;
                }
            }
            else if (field == 3)
            {
                System.Collections.Generic.List<AppProtos.RankLeaderboardList> items;
                int fieldNumber;
                if (obj == null)
                {
                    AppProtos.RankLeaderboardResponse response = new AppProtos.RankLeaderboardResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                items = obj.rankLeaderboardList;
                if (items == null)
                {
                    items = new System.Collections.Generic.List<AppProtos.RankLeaderboardList>();
                }
                // Consecutive field-3 entries are consumed in this loop. For the sequence 3, 3, 1,
                // two lists are read here and the field-1 header is left for the outer loop.
                fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<AppProtos.RankLeaderboardList> target = items;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.RankLeaderboardList leaderboard = ReadRankLeaderboardList(null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(leaderboard);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RankLeaderboardResponse response = new AppProtos.RankLeaderboardResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            AppProtos.RankLeaderboardResponse response = new AppProtos.RankLeaderboardResponse();
            ProtoBuf.ProtoReader.NoteObject(response, reader);
            obj = response;
        }
        return obj;
    }

    /// <summary>
    /// Writes RecentAlbums as field 1 (gludId string) and repeated field 2 (Album messages), then
    /// the saved extension data.
    /// </summary>
    private static void WriteRecentAlbums(AppProtos.RecentAlbums obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RecentAlbums))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RecentAlbums), obj.GetType());
        }
        string gludId = obj.gludId;
        // gludId is written only when it is neither null nor empty. Both null and "" produce no
        // field 1, so after a round trip the reader cannot tell them apart and keeps whatever the
        // new object held.
        if (gludId != null)
        {
            if (gludId != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(gludId, writer);
            }
        }
        System.Collections.Generic.List<AppProtos.Album> albums = obj.albums;
        if (albums != null)
        {
            System.Collections.Generic.List<AppProtos.Album> items = albums;
            // Every album is written through WriteAlbum inside its own field-2 nested item. The
            // order of elements in the list is the order in the stream.
            foreach (AppProtos.Album album in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(album, writer);
                WriteAlbum(album, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RecentAlbums when obj is null. ReadRecentAlbumsResponse calls it with
    /// null for each element of its field 2.
    /// </summary>
    private static AppProtos.RecentAlbums ReadRecentAlbums(AppProtos.RecentAlbums obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                string text;
                if (obj == null)
                {
                    AppProtos.RecentAlbums albums = new AppProtos.RecentAlbums();
                    ProtoBuf.ProtoReader.NoteObject(albums, reader);
                    obj = albums;
                }
                // A field-1 string replaces gludId only when ReadString returns non-null; repeated
                // field-1 entries leave the last one in place.
                text = reader.ReadString();
                if (text != null)
                {
                    obj.gludId = text;
                }
            }
            else if (field == 2)
            {
                System.Collections.Generic.List<AppProtos.Album> items;
                int fieldNumber;
                if (obj == null)
                {
                    AppProtos.RecentAlbums albums = new AppProtos.RecentAlbums();
                    ProtoBuf.ProtoReader.NoteObject(albums, reader);
                    obj = albums;
                }
                items = obj.albums;
                if (items == null)
                {
                    items = new System.Collections.Generic.List<AppProtos.Album>();
                }
                // This batches consecutive field-2 albums. Each one is read inside its own
                // sub-item into a new Album through ReadAlbum(null, ...).
                fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<AppProtos.Album> target = items;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.Album item = ReadAlbum(null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RecentAlbums albums = new AppProtos.RecentAlbums();
                    ProtoBuf.ProtoReader.NoteObject(albums, reader);
                    obj = albums;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            AppProtos.RecentAlbums albums = new AppProtos.RecentAlbums();
            ProtoBuf.ProtoReader.NoteObject(albums, reader);
            obj = albums;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RecentAlbumsRequest as field 1 (PayloadSecurity), repeated field 2 (strings) and
    /// field 3 (numberOfAlbums as a varint), then the saved extension data.
    /// </summary>
    private static void WriteRecentAlbumsRequest(AppProtos.RecentAlbumsRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RecentAlbumsRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RecentAlbumsRequest), obj.GetType());
        }
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.List<string> zenmetorIds = obj.zenmetorIds;
        if (zenmetorIds != null)
        {
            System.Collections.Generic.List<string> items = zenmetorIds;
            // Each string gets its own field-2 header and there is no empty-string filter here.
            // For example, ["a", ""] writes two field-2 entries, unlike the single gludId string
            // in WriteRecentAlbums.
            foreach (string str in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(str, writer);
            }
        }
        int numberOfAlbums = obj.numberOfAlbums;
        // The value 5 is left out of the stream entirely. For example, 5 writes nothing, 10 writes
        // a field-3 header and the varint 10, and a negative number, written as an Int32 varint,
        // takes ten bytes. When field 3 is absent, the reader keeps whatever value the new object
        // starts with.
        if (numberOfAlbums != 5)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(numberOfAlbums, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RecentAlbumsRequest when obj is null. Field 1 is handled first and the
    /// else branch dispatches fields 2, 3 and unknown numbers.
    /// </summary>
    private static AppProtos.RecentAlbumsRequest ReadRecentAlbumsRequest(AppProtos.RecentAlbumsRequest obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            // The token and item are declared per loop pass, and are used only by the field-1
            // branch.
            AppProtos.PayloadSecurity item;
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RecentAlbumsRequest request = new AppProtos.RecentAlbumsRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The existing payloadSecurity is merged as in the other readers, and it is
                // replaced only by a non-null result.
                item = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = item;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else
            {
                System.Collections.Generic.List<string> ids;
                int number;
                if (field == 2)
                {
                    if (obj == null)
                    {
                        AppProtos.RecentAlbumsRequest request = new AppProtos.RecentAlbumsRequest();
                        ProtoBuf.ProtoReader.NoteObject(request, reader);
                        obj = request;
                    }
                    ids = obj.zenmetorIds;
                    if (ids == null)
                    {
                        ids = new System.Collections.Generic.List<string>();
                    }
                    // Repeated strings need no sub-item, because each string is already
                    // length-delimited. ReadString takes each value and TryReadFieldHeader
                    // continues while the next header is also field 2.
                    number = reader.FieldNumber;
                    do
                    {
                        ids.Add(reader.ReadString());
                    }
                    while (reader.TryReadFieldHeader(number));
                }
                else if (field == 3)
                {
                    if (obj == null)
                    {
                        AppProtos.RecentAlbumsRequest request = new AppProtos.RecentAlbumsRequest();
                        ProtoBuf.ProtoReader.NoteObject(request, reader);
                        obj = request;
                    }
                    // Whatever arrives is stored, including 5. The writer never sends 5, so a
                    // stream from WriteRecentAlbumsRequest carries field 3 only for other values.
                    number = reader.ReadInt32();
                    obj.numberOfAlbums = number;
                }
                else
                {
                    if (obj == null)
                    {
                        AppProtos.RecentAlbumsRequest request = new AppProtos.RecentAlbumsRequest();
                        ProtoBuf.ProtoReader.NoteObject(request, reader);
                        obj = request;
                    }
                    // Any field other than 1, 2 or 3 goes to extension data, so it survives into a
                    // later WriteRecentAlbumsRequest.
                    reader.AppendExtensionData(obj);
                }
            }
        }
        if (obj == null)
        {
            AppProtos.RecentAlbumsRequest request = new AppProtos.RecentAlbumsRequest();
            ProtoBuf.ProtoReader.NoteObject(request, reader);
            obj = request;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RecentAlbumsResponse as field 1 (PayloadSecurity) and repeated field 2
    /// (RecentAlbums), each as a length-delimited nested item.
    /// </summary>
    private static void WriteRecentAlbumsResponse(AppProtos.RecentAlbumsResponse obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RecentAlbumsResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RecentAlbumsResponse), obj.GetType());
        }
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        ProtoBuf.SubItemToken token;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        System.Collections.Generic.List<AppProtos.RecentAlbums> recentAlbums = obj.recentAlbums;
        if (recentAlbums != null)
        {
            System.Collections.Generic.List<AppProtos.RecentAlbums> items = recentAlbums;
            // Each RecentAlbums element is written by WriteRecentAlbums, so its own gludId and
            // album rules apply inside every field-2 item.
            foreach (AppProtos.RecentAlbums albums in items)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(albums, writer);
                WriteRecentAlbums(albums, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RecentAlbumsResponse when obj is null. Field 1 merges into the existing
    /// payloadSecurity, field 2 reads each RecentAlbums element through ReadRecentAlbums with null,
    /// and other fields go to extension data.
    /// </summary>
    private static AppProtos.RecentAlbumsResponse ReadRecentAlbumsResponse(AppProtos.RecentAlbumsResponse obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RecentAlbumsResponse response = new AppProtos.RecentAlbumsResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity security = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = security;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else if (field == 2)
            {
                System.Collections.Generic.List<AppProtos.RecentAlbums> items;
                int fieldNumber;
                if (obj == null)
                {
                    AppProtos.RecentAlbumsResponse response = new AppProtos.RecentAlbumsResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                items = obj.recentAlbums;
                if (items == null)
                {
                    items = new System.Collections.Generic.List<AppProtos.RecentAlbums>();
                }
                // Consecutive field-2 entries are read in one pass. Each entry is bounded by its
                // own StartSubItem/EndSubItem pair so ReadRecentAlbums stops at the entry's end.
                fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<AppProtos.RecentAlbums> target = items;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    AppProtos.RecentAlbums item = ReadRecentAlbums(null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RecentAlbumsResponse response = new AppProtos.RecentAlbumsResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                reader.AppendExtensionData(obj);
            }
        }
        // A response with no fields still yields a registered empty instance.
        if (obj == null)
        {
            AppProtos.RecentAlbumsResponse response = new AppProtos.RecentAlbumsResponse();
            ProtoBuf.ProtoReader.NoteObject(response, reader);
            obj = response;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RegPushRequest as field 1 (PayloadSecurity), field 2 (deviceType as a varint) and
    /// field 3 (deviceToken string), then the saved extension data.
    /// </summary>
    private static void WriteRegPushRequest(AppProtos.RegPushRequest obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RegPushRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RegPushRequest), obj.GetType());
        }
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        AppProtos.DeviceType deviceType = obj.deviceType;
        // ios is treated as the default and writes no field 2. For example, android writes a
        // field-2 header followed by the varint 2.
        if (deviceType != DeviceType.ios)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // The enum member is mapped to its wire number by this switch, not by casting, so the
            // output does not depend on the enum's underlying values. A value outside the listed
            // members reaches ThrowEnumException.
            switch (deviceType)
            {
                case DeviceType.ios:
                    ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;

                case DeviceType.android:
                    ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;

                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(writer, deviceType);
                    break;
            }
        }
        string deviceToken = obj.deviceToken;
        // deviceToken is written only when it is neither null nor empty, so "" and null both leave
        // field 3 out.
        if (deviceToken != null)
        {
            if (deviceToken != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(deviceToken, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RegPushRequest when obj is null. Field 1 is PayloadSecurity, field 2 is
    /// the device type number and field 3 is the token string.
    /// </summary>
    private static AppProtos.RegPushRequest ReadRegPushRequest(AppProtos.RegPushRequest obj, ProtoBuf.ProtoReader reader)
    {
        // type lives outside the loop and starts at default(DeviceType). Each field-2 entry
        // overwrites it before it is copied onto obj.
        AppProtos.DeviceType type = default(AppProtos.DeviceType);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RegPushRequest request = new AppProtos.RegPushRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity security = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = security;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    AppProtos.RegPushRequest request = new AppProtos.RegPushRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                // Wire number 1 maps to ios and 2 maps to android. Any other number, such as 3,
                // goes to ThrowEnumException with the DeviceType type instead of being cast onto
                // the enum.
                int value = reader.ReadInt32();
                switch (value)
                {
                    case 1:
                        type = DeviceType.ios;
                        break;

                    case 2:
                        type = DeviceType.android;
                        break;

                    default:
                        reader.ThrowEnumException(typeof(AppProtos.DeviceType), value);
                        break;
                }
                // When several field-2 entries arrive, each assignment replaces the previous one,
                // so the last one read is kept.
                obj.deviceType = type;
            }
            else if (field == 3)
            {
                string text;
                if (obj == null)
                {
                    AppProtos.RegPushRequest request = new AppProtos.RegPushRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                // A field-3 string replaces deviceToken only when ReadString returns non-null.
                text = reader.ReadString();
                if (text != null)
                {
                    obj.deviceToken = text;
                }
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RegPushRequest request = new AppProtos.RegPushRequest();
                    ProtoBuf.ProtoReader.NoteObject(request, reader);
                    obj = request;
                }
                // Unknown fields are kept on obj for WriteRegPushRequest to append later.
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            AppProtos.RegPushRequest request = new AppProtos.RegPushRequest();
            ProtoBuf.ProtoReader.NoteObject(request, reader);
            obj = request;
        }
        return obj;
    }

    /// <summary>
    /// Writes a RegPushResponse as field 1 (PayloadSecurity) and field 2 (Error), each an optional
    /// length-delimited nested item, then the saved extension data.
    /// </summary>
    private static void WriteRegPushResponse(AppProtos.RegPushResponse obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(RegPushResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.RegPushResponse), obj.GetType());
        }
        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
        ProtoBuf.SubItemToken token;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
            WritePayloadSecurity(payloadSecurity, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // A null error writes no field 2, in the same way that a null payloadSecurity skips field
        // 1.
        AppProtos.Error error = obj.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(error, writer);
            WriteError(error, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills obj, or a new RegPushResponse when obj is null. Fields 1 and 2 are merged into the
    /// existing payloadSecurity and error, and everything else goes to extension data.
    /// </summary>
    private static AppProtos.RegPushResponse ReadRegPushResponse(AppProtos.RegPushResponse obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            if (field == 1)
            {
                if (obj == null)
                {
                    AppProtos.RegPushResponse response = new AppProtos.RegPushResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                AppProtos.PayloadSecurity security = ReadPayloadSecurity(obj.payloadSecurity, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.PayloadSecurity result = security;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    AppProtos.RegPushResponse response = new AppProtos.RegPushResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The current error is passed in so repeated field-2 entries merge, and the field
                // is replaced only by a non-null result.
                AppProtos.Error item = ReadError(obj.error, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                AppProtos.Error result = item;
                if (result != null)
                {
                    obj.error = result;
                }
            }
            else
            {
                if (obj == null)
                {
                    AppProtos.RegPushResponse response = new AppProtos.RegPushResponse();
                    ProtoBuf.ProtoReader.NoteObject(response, reader);
                    obj = response;
                }
                reader.AppendExtensionData(obj);
            }
        }
        // If the stream holds no fields, a registered empty RegPushResponse is returned instead of
        // null.
        if (obj == null)
        {
            AppProtos.RegPushResponse response = new AppProtos.RegPushResponse();
            ProtoBuf.ProtoReader.NoteObject(response, reader);
            obj = response;
        }
        return obj;
    }
}
