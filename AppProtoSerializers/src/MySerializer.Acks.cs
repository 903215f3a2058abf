/*
 * Turns ack request, ack response and album objects into protobuf wire data, and turns wire data
 * back into ack requests and responses, using protobuf-net's ProtoWriter and ProtoReader. Each
 * writer rejects subclasses and emits fields in ascending field-number order, skipping null, empty
 * or default values. It wraps every nested message in a length-prefixed sub-item, opened by
 * StartSubItem and closed by EndSubItem around the child's own writer, and finishes with any
 * stored extension data. Each reader loops over field headers until the reader returns 0 and
 * branches on the field number. It creates and registers its target only when first needed and
 * keeps unknown fields as extension data.
 */
#pragma warning disable CS1591

#pragma warning disable CS0612

#pragma warning disable CS3021

#pragma warning disable IDE1006

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes up to eleven fields: field 1 is a single nested security message, and fields 2
    /// through 11 are repeated nested messages, one list each. Each list element gets its own
    /// header, so a list of three entries yields three field 2 records, and an empty or null list
    /// yields none. obj must not be null, because GetType on null throws a NullReferenceException
    /// before any byte is written.
    /// </summary>
    private static void WriteAckRequest(AppProtos.AckRequest obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact AckRequest type is accepted; an instance of a derived class makes
        // ThrowUnexpectedSubtype throw, since only the fields listed below would be written for
        // it.
        if (obj.GetType() != typeof(AppProtos.AckRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.AckRequest), obj.GetType());
        }
        // A null security object means field 1 is left out entirely, and ReadAckRequest then
        // leaves payloadSecurity untouched on its target.
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            // The header for field 1 with wire type String (length-delimited) is the single byte
            // 10, from (1 << 3) | 2; nested messages use this wire type because their byte length
            // is written in front of them.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem and EndSubItem must pair up around the child writer: the token marks
            // where the child starts so EndSubItem can close it with its length, and anything
            // written between them for the parent would land inside the child.
            var token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, dest);
            WritePayloadSecurity(payloadSecurity, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // A list holding the same entry object twice writes it twice, since nothing here tracks
        // duplicates.
        var ackEntries = obj.ackEntries;
        if (ackEntries != null)
        {
            // The cast requires the field to hold a List at runtime; any other collection type
            // throws an InvalidCastException here.
            foreach (var entry in (global::System.Collections.Generic.List<AppProtos.AckEntry>)ackEntries)
            {
                // The header is repeated inside the loop, once per element, which is how protobuf
                // encodes a repeated message field; these elements are not packed. Field 2 as
                // String gives the header byte 18.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(entry, dest);
                WriteAckEntry(entry, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Fields 3 through 11 follow the same pattern as field 2, each list tied to one fixed
        // field number; these numbers must stay in step with the matching branches of
        // ReadAckRequest, or a round trip would put elements into the wrong list.
        var giftGives = obj.notificationUserGiftGives;
        if (giftGives != null)
        {
            foreach (var giftGive in (global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive>)giftGives)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(giftGive, dest);
                WriteNotificationUserGiftGive(giftGive, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var friendInvites = obj.notificationUserFriendInvites;
        if (friendInvites != null)
        {
            foreach (var friendInvite in (global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite>)friendInvites)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(friendInvite, dest);
                WriteNotificationUserFriendInvite(friendInvite, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildApplies = obj.notificationUserGuildApplies;
        if (guildApplies != null)
        {
            foreach (var guildApply in (global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply>)guildApplies)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(guildApply, dest);
                WriteNotificationUserGuildApply(guildApply, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildInvites = obj.notificationUserGuildInvites;
        if (guildInvites != null)
        {
            foreach (var guildInvite in (global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite>)guildInvites)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(guildInvite, dest);
                WriteNotificationUserGuildInvite(guildInvite, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var partyInvites = obj.notificationUserPartyInvites;
        if (partyInvites != null)
        {
            foreach (var partyInvite in (global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite>)partyInvites)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(partyInvite, dest);
                WriteNotificationUserPartyInvite(partyInvite, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var albumBroadcasts = obj.notificationUserAlbumBroadcasts;
        if (albumBroadcasts != null)
        {
            foreach (var albumBroadcast in (global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast>)albumBroadcasts)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(albumBroadcast, dest);
                WriteNotificationUserAlbumBroadcast(albumBroadcast, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildJoineds = obj.notificationUserGuildJoineds;
        if (guildJoineds != null)
        {
            foreach (var guildJoined in (global::System.Collections.Generic.List<AppProtos.NotificationUserGuildJoined>)guildJoineds)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(guildJoined, dest);
                WriteNotificationUserGuildJoined(guildJoined, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildLefts = obj.notificationUserGuildLefts;
        if (guildLefts != null)
        {
            foreach (var guildLeft in (global::System.Collections.Generic.List<AppProtos.NotificationUserGuildLeft>)guildLefts)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(guildLeft, dest);
                WriteNotificationUserGuildLeft(guildLeft, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        var guildUpdates = obj.notificationUserGuildUpdates;
        if (guildUpdates != null)
        {
            foreach (var guildUpdate in (global::System.Collections.Generic.List<AppProtos.NotificationUserGuildUpdate>)guildUpdates)
            {
                // Field 11's header is 90, from (11 << 3) | 2; every field of this message fits a
                // one-byte header because the numbers stay below 16.
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(guildUpdate, dest);
                WriteNotificationUserGuildUpdate(guildUpdate, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Appends any extension data obj carries after the known fields, so fields that
        // ReadAckRequest stored as unknown are written out again instead of being dropped.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads fields until the reader reports the end of the current message or stream, filling obj
    /// when one is given and a new AckRequest otherwise; the result is never null. Field 1 is read
    /// into the existing security object. Fields 2 through 11 each read a run of repeated nested
    /// messages, and any other number goes to extension data.
    /// </summary>
    private static AppProtos.AckRequest ReadAckRequest(AppProtos.AckRequest obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or of the stream, which
        // ends the loop; inside a nested call the limit set by StartSubItem makes this happen at
        // the child's length boundary.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            // The nested if/else chain dispatches on the field number. Field 1 is handled in the
            // outermost else near the bottom and field 2 in the next else inward, and so on, while
            // numbers outside 1 to 11, including ones above 11, reach the innermost branch.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    if (num != 11)
                                                    {
                                                        // Every branch creates the target lazily, right
                                                        // before it is used, so a caller passing null gets a
                                                        // fresh AckRequest; NoteObject registers it with the
                                                        // reader for reference tracking before any child is
                                                        // read.
                                                        if (obj == null)
                                                        {
                                                            var created = new AppProtos.AckRequest();
                                                            ProtoBuf.ProtoReader.NoteObject(created, source);
                                                            obj = created;
                                                        }
                                                        // Unknown field numbers are not dropped:
                                                        // AppendExtensionData stores the field on obj when
                                                        // the type keeps extension data, so WriteAckRequest
                                                        // can emit it again.
                                                        source.AppendExtensionData(obj);
                                                    }
                                                    else
                                                    {
                                                        if (obj == null)
                                                        {
                                                            var created = new AppProtos.AckRequest();
                                                            ProtoBuf.ProtoReader.NoteObject(created, source);
                                                            obj = created;
                                                        }
                                                        global::System.Collections.Generic.List<AppProtos.NotificationUserGuildUpdate> list;
                                                        // The list is fetched from the target's existing
                                                        // field, so items read here are added after any it
                                                        // already holds.
                                                        list = obj.notificationUserGuildUpdates;
                                                        if (list == null)
                                                        {
                                                            list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildUpdate>();
                                                        }
                                                        int fieldNumber;
                                                        // TryReadFieldHeader(fieldNumber) consumes the next
                                                        // header only when it carries this same number, so
                                                        // consecutive field 11 records are read in one pass.
                                                        // For example, three field 11 records followed by a
                                                        // field 2 record add three items, and field 2 is
                                                        // left for the outer ReadFieldHeader.
                                                        fieldNumber = source.FieldNumber;
                                                        // Each element is its own length-delimited record:
                                                        // StartSubItem reads the length and limits the
                                                        // reader to it, the child reader is passed null so
                                                        // it builds a fresh element, and EndSubItem returns
                                                        // to the parent's limit.
                                                        do
                                                        {
                                                            token = ProtoBuf.ProtoReader.StartSubItem(source);
                                                            global::AppProtos.NotificationUserGuildUpdate item = ReadNotificationUserGuildUpdate(null, source);
                                                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                            list.Add(item);
                                                        }
                                                        while (source.TryReadFieldHeader(fieldNumber));
                                                    }
                                                }
                                                else
                                                {
                                                    // The branches for fields 10 down to 2 repeat the
                                                    // field 11 steps, each with its own list and element
                                                    // reader, so a change to one branch usually needs
                                                    // the same change in the others.
                                                    if (obj == null)
                                                    {
                                                        var created = new AppProtos.AckRequest();
                                                        ProtoBuf.ProtoReader.NoteObject(created, source);
                                                        obj = created;
                                                    }
                                                    global::System.Collections.Generic.List<AppProtos.NotificationUserGuildLeft> list;
                                                    list = obj.notificationUserGuildLefts;
                                                    if (list == null)
                                                    {
                                                        list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildLeft>();
                                                    }
                                                    int fieldNumber;
                                                    fieldNumber = source.FieldNumber;
                                                    do
                                                    {
                                                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                                                        global::AppProtos.NotificationUserGuildLeft item = ReadNotificationUserGuildLeft(null, source);
                                                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                        list.Add(item);
                                                    }
                                                    while (source.TryReadFieldHeader(fieldNumber));
                                                }
                                            }
                                            else
                                            {
                                                // Like every list branch, this one reads each
                                                // element with a null target, so repeated records
                                                // always become new items and never merge into an
                                                // element already in the list.
                                                if (obj == null)
                                                {
                                                    var created = new AppProtos.AckRequest();
                                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                                    obj = created;
                                                }
                                                global::System.Collections.Generic.List<AppProtos.NotificationUserGuildJoined> list;
                                                list = obj.notificationUserGuildJoineds;
                                                if (list == null)
                                                {
                                                    list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildJoined>();
                                                }
                                                int fieldNumber;
                                                fieldNumber = source.FieldNumber;
                                                do
                                                {
                                                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                                                    global::AppProtos.NotificationUserGuildJoined item = ReadNotificationUserGuildJoined(null, source);
                                                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                    list.Add(item);
                                                }
                                                while (source.TryReadFieldHeader(fieldNumber));
                                            }
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                var created = new AppProtos.AckRequest();
                                                ProtoBuf.ProtoReader.NoteObject(created, source);
                                                obj = created;
                                            }
                                            global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast> list;
                                            list = obj.notificationUserAlbumBroadcasts;
                                            if (list == null)
                                            {
                                                list = new global::System.Collections.Generic.List<AppProtos.NotificationUserAlbumBroadcast>();
                                            }
                                            int fieldNumber;
                                            fieldNumber = source.FieldNumber;
                                            do
                                            {
                                                token = ProtoBuf.ProtoReader.StartSubItem(source);
                                                global::AppProtos.NotificationUserAlbumBroadcast item = ReadNotificationUserAlbumBroadcast(null, source);
                                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                list.Add(item);
                                            }
                                            while (source.TryReadFieldHeader(fieldNumber));
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            var created = new AppProtos.AckRequest();
                                            ProtoBuf.ProtoReader.NoteObject(created, source);
                                            obj = created;
                                        }
                                        global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite> list;
                                        list = obj.notificationUserPartyInvites;
                                        if (list == null)
                                        {
                                            list = new global::System.Collections.Generic.List<AppProtos.NotificationUserPartyInvite>();
                                        }
                                        int fieldNumber;
                                        fieldNumber = source.FieldNumber;
                                        do
                                        {
                                            token = ProtoBuf.ProtoReader.StartSubItem(source);
                                            global::AppProtos.NotificationUserPartyInvite item = ReadNotificationUserPartyInvite(null, source);
                                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                                            list.Add(item);
                                        }
                                        while (source.TryReadFieldHeader(fieldNumber));
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        var created = new AppProtos.AckRequest();
                                        ProtoBuf.ProtoReader.NoteObject(created, source);
                                        obj = created;
                                    }
                                    global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite> list;
                                    list = obj.notificationUserGuildInvites;
                                    if (list == null)
                                    {
                                        list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildInvite>();
                                    }
                                    int fieldNumber;
                                    fieldNumber = source.FieldNumber;
                                    do
                                    {
                                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                                        global::AppProtos.NotificationUserGuildInvite item = ReadNotificationUserGuildInvite(null, source);
                                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                                        list.Add(item);
                                    }
                                    while (source.TryReadFieldHeader(fieldNumber));
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    var created = new AppProtos.AckRequest();
                                    ProtoBuf.ProtoReader.NoteObject(created, source);
                                    obj = created;
                                }
                                global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply> list;
                                list = obj.notificationUserGuildApplies;
                                if (list == null)
                                {
                                    list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGuildApply>();
                                }
                                int fieldNumber;
                                fieldNumber = source.FieldNumber;
                                do
                                {
                                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                                    global::AppProtos.NotificationUserGuildApply item = ReadNotificationUserGuildApply(null, source);
                                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                                    list.Add(item);
                                }
                                while (source.TryReadFieldHeader(fieldNumber));
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                var created = new AppProtos.AckRequest();
                                ProtoBuf.ProtoReader.NoteObject(created, source);
                                obj = created;
                            }
                            global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite> list;
                            list = obj.notificationUserFriendInvites;
                            if (list == null)
                            {
                                list = new global::System.Collections.Generic.List<AppProtos.NotificationUserFriendInvite>();
                            }
                            int fieldNumber;
                            fieldNumber = source.FieldNumber;
                            do
                            {
                                token = ProtoBuf.ProtoReader.StartSubItem(source);
                                global::AppProtos.NotificationUserFriendInvite item = ReadNotificationUserFriendInvite(null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            var created = new AppProtos.AckRequest();
                            ProtoBuf.ProtoReader.NoteObject(created, source);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive> list;
                        list = obj.notificationUserGiftGives;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<AppProtos.NotificationUserGiftGive>();
                        }
                        int fieldNumber;
                        fieldNumber = source.FieldNumber;
                        do
                        {
                            token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGiftGive item = ReadNotificationUserGiftGive(null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                else
                {
                    // Field 2 records interrupted by another field, for example the order 2, 2, 3,
                    // 2, take two passes of the outer loop: the do loop reads the first two, field
                    // 3 is handled, and a later pass reads the last. Each pass fetches the list
                    // again from obj.ackEntries.
                    if (obj == null)
                    {
                        var created = new AppProtos.AckRequest();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        obj = created;
                    }
                    global::System.Collections.Generic.List<AppProtos.AckEntry> list;
                    list = obj.ackEntries;
                    if (list == null)
                    {
                        list = new global::System.Collections.Generic.List<AppProtos.AckEntry>();
                    }
                    int fieldNumber;
                    fieldNumber = source.FieldNumber;
                    do
                    {
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.AckEntry item = ReadAckEntry(null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                }
            }
            else
            {
                // Field 1 is a single message, not a list: its current value is passed to
                // ReadPayloadSecurity, so the child reader is given the existing object to read
                // into rather than null.
                if (obj == null)
                {
                    var created = new AppProtos.AckRequest();
                    ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                AppProtos.PayloadSecurity current;
                current = obj.payloadSecurity;
                token = ProtoBuf.ProtoReader.StartSubItem(source);
                var read = ReadPayloadSecurity(current, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                AppProtos.PayloadSecurity result;
                result = read;
                // The result is stored only when non-null, so a null from ReadPayloadSecurity
                // leaves the existing value in place.
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
        }
        // Reached when no field was read at all, for example from an empty sub-item of length 0;
        // an empty object is still created and registered, so callers never receive null.
        if (obj == null)
        {
            var created = new AppProtos.AckRequest();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes at most two nested messages, security in field 1 and error in field 2, each skipped
    /// when null, followed by extension data. obj must be non-null and exactly an AckResponse.
    /// </summary>
    private static void WriteAckResponse(AppProtos.AckResponse obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(AppProtos.AckResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.AckResponse), obj.GetType());
        }
        var payloadSecurity = obj.payloadSecurity;
        if (payloadSecurity != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, dest);
            WritePayloadSecurity(payloadSecurity, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // A null error writes nothing for field 2; when present, it is the length-prefixed output
        // of WriteError under header byte 18.
        var error = obj.error;
        if (error != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
            WriteError(error, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Uses the same loop as ReadAckRequest with only two known fields, both singular messages
    /// whose current values are passed to their readers. Other numbers go to extension data, and
    /// the returned object is never null.
    /// </summary>
    private static AppProtos.AckResponse ReadAckResponse(AppProtos.AckResponse obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            ProtoBuf.SubItemToken token;
            // Field 1 is handled in the outer else, field 2 in the inner else, and every other
            // number in the innermost branch.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        var created = new AppProtos.AckResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        obj = created;
                    }
                    source.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        var created = new AppProtos.AckResponse();
                        ProtoBuf.ProtoReader.NoteObject(created, source);
                        obj = created;
                    }
                    // As with security, the existing error is handed to ReadError, and the outcome
                    // replaces obj.error only when it is non-null.
                    AppProtos.Error current;
                    current = obj.error;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var read = ReadError(current, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    AppProtos.Error result;
                    result = read;
                    if (result != null)
                    {
                        obj.error = result;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    var created = new AppProtos.AckResponse();
                    ProtoBuf.ProtoReader.NoteObject(created, source);
                    obj = created;
                }
                AppProtos.PayloadSecurity current;
                current = obj.payloadSecurity;
                token = ProtoBuf.ProtoReader.StartSubItem(source);
                var read = ReadPayloadSecurity(current, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                AppProtos.PayloadSecurity result;
                result = read;
                if (result != null)
                {
                    obj.payloadSecurity = result;
                }
            }
        }
        // If no field was read, an empty AckResponse is created and registered here.
        if (obj == null)
        {
            var created = new AppProtos.AckResponse();
            ProtoBuf.ProtoReader.NoteObject(created, source);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Writes an album as flat scalar, string and bytes fields numbered 1 to 26, with no nested
    /// messages. A field is left out when it is null, empty, or equal to a fixed default: 100.0 for
    /// finalScore, 1.0 for baseSales, 1 for bracketWeight, and -1 for finalGlobalRank,
    /// finalBracketRank, finalVoteCounter and finalBracketAlbumCount. The default is false for
    /// banned and 0 for the other numbers. Nothing marks an omitted field, so the receiver must
    /// assume the same defaults to rebuild the same values.
    /// </summary>
    private static void WriteAlbum(AppProtos.Album obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(AppProtos.Album))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.Album), obj.GetType());
        }
        // A null id and an empty id are treated alike: neither writes field 1, so the wire data
        // cannot tell them apart.
        var id = obj.id;
        if (id != null && id != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(id, dest);
        }
        var authorId = obj.authorId;
        if (authorId != null && authorId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(authorId, dest);
        }
        // content is a list of byte arrays, and each array becomes its own field 3 record with its
        // length in front. A list of two arrays gives two records, an empty list gives none, and
        // list order is wire order.
        var content = obj.content;
        if (content != null)
        {
            foreach (var bytes in (global::System.Collections.Generic.List<byte[]>)content)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteBytes(bytes, dest);
            }
        }
        // The comparison is an exact != on double, so only exactly 100.0 is skipped: 99.999 is
        // written, and NaN is always written because NaN never equals 100.0.
        var finalScore = obj.finalScore;
        if (finalScore != 100.0)
        {
            // Fixed64 stores the double as eight little-endian bytes after the header byte 33,
            // from (4 << 3) | 1, so a written score always takes nine bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(finalScore, dest);
        }
        // Only -1 is left out here. Any other negative value written with WriteInt32 as a varint
        // is sign-extended to 64 bits and takes ten bytes, -2 for example, while 0 and small
        // positive ranks take one byte.
        var finalGlobalRank = obj.finalGlobalRank;
        if (finalGlobalRank != -1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(finalGlobalRank, dest);
        }
        var finalBracketRank = obj.finalBracketRank;
        if (finalBracketRank != -1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(finalBracketRank, dest);
        }
        var bracketKey = obj.bracketKey;
        if (bracketKey != null && bracketKey != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(bracketKey, dest);
        }
        // baseSales is skipped only at exactly 1.0; 0.0 is written as nine bytes under header 65,
        // from (8 << 3) | 1.
        var baseSales = obj.baseSales;
        if (baseSales != 1.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(baseSales, dest);
        }
        // bracketWeight's default is 1, not 0, so a weight of 0 is written (header 72, then a 0
        // byte), while 1 produces nothing.
        var bracketWeight = obj.bracketWeight;
        if (bracketWeight != 1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(bracketWeight, dest);
        }
        // Only true is written, since false is the default, so field 10 on the wire is always the
        // two bytes 80, 1.
        bool banned;
        banned = obj.banned;
        if (banned)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(banned, dest);
        }
        // The three long fields at 11 to 13 are skipped when 0 and otherwise written as 64-bit
        // varints; a value of 1,000,000 takes three bytes and a negative value takes ten.
        long dateCreated;
        dateCreated = obj.dateCreated;
        if (dateCreated != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(dateCreated, dest);
        }
        long dateLastUpdated;
        dateLastUpdated = obj.dateLastUpdated;
        if (dateLastUpdated != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(dateLastUpdated, dest);
        }
        long datePublished;
        datePublished = obj.datePublished;
        if (datePublished != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(datePublished, dest);
        }
        // popularIndex at field 14 is skipped at 0; when written, its header is 112.
        int popularIndex;
        popularIndex = obj.popularIndex;
        if (popularIndex != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(popularIndex, dest);
        }
        // songName at field 15 has tag 122, the last field number whose tag fits in one byte.
        // genre at field 16 gives tag 130, written as the two bytes 0x82 0x01, and every later
        // field also needs a two-byte tag.
        var songName = obj.songName;
        if (songName != null && songName != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(songName, dest);
        }
        var genre = obj.genre;
        if (genre != null && genre != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(genre, dest);
        }
        var globalKey = obj.globalKey;
        if (globalKey != null && globalKey != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(globalKey, dest);
        }
        // finalVoteCounter is another field left out only at -1, so a count of 0 is written.
        var finalVoteCounter = obj.finalVoteCounter;
        if (finalVoteCounter != -1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(finalVoteCounter, dest);
        }
        // projectSales is skipped at 0, unlike the -1 field just before it.
        var projectSales = obj.projectSales;
        if (projectSales != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(projectSales, dest);
        }
        // The four frame lists at fields 20 to 23 follow the content rule: one length-prefixed
        // record per array, none for a null or empty list. Their two-byte tags run from 162 (0xA2
        // 0x01) to 186.
        var frameOne = obj.frameOne;
        if (frameOne != null)
        {
            foreach (var bytes in (global::System.Collections.Generic.List<byte[]>)frameOne)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteBytes(bytes, dest);
            }
        }
        var frameTwo = obj.frameTwo;
        if (frameTwo != null)
        {
            foreach (var bytes in (global::System.Collections.Generic.List<byte[]>)frameTwo)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteBytes(bytes, dest);
            }
        }
        var frameThree = obj.frameThree;
        if (frameThree != null)
        {
            foreach (var bytes in (global::System.Collections.Generic.List<byte[]>)frameThree)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteBytes(bytes, dest);
            }
        }
        var frameFour = obj.frameFour;
        if (frameFour != null)
        {
            foreach (var bytes in (global::System.Collections.Generic.List<byte[]>)frameFour)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteBytes(bytes, dest);
            }
        }
        var creatorName = obj.creatorName;
        if (creatorName != null && creatorName != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(creatorName, dest);
        }
        // finalBracketAlbumCount, like the rank fields, is left out only at -1.
        var finalBracketAlbumCount = obj.finalBracketAlbumCount;
        if (finalBracketAlbumCount != -1)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(finalBracketAlbumCount, dest);
        }
        // guildName at field 26 is the last known field; its tag 210 comes before the string's
        // length and its UTF-8 bytes.
        var guildName = obj.guildName;
        if (guildName != null && guildName != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(guildName, dest);
        }
        // Any extension data obj carries is written after field 26, so unknown fields end up
        // behind all known ones on the wire.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}

#pragma warning restore CS1591

#pragma warning restore CS0612

#pragma warning restore CS3021

#pragma warning restore IDE1006
