/*
 * Decodes and encodes the protobuf wire form of three message kinds by hand, as static members of
 * a partial TypeModel: a sync response that carries many repeated notification lists, and the
 * request and response that carry album lists. Each reader loops over field headers and switches
 * on the field number. It creates its object when it meets the first field and hands nested
 * messages to sibling Read methods between StartSubItem and EndSubItem calls on the shared reader.
 * Each writer rejects subtypes and emits set fields in ascending field order. Nested messages get
 * length-delimited headers, and any unknown fields are replayed at the end. The field numbers in a
 * Write method and its matching Read method must agree, or values land in the wrong member or drop
 * into extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class MySerializer : TypeModel
{
    /// <summary>
    /// Fills a SyncResponse from the reader until ReadFieldHeader returns zero. A caller may pass
    /// an existing instance to merge into, or null to have one created, and in either case the
    /// returned object is not null. Nested messages are decoded by sibling Read methods. This
    /// method only looks at each field number and decides where the value read for it goes.
    /// </summary>
    private static global::AppProtos.SyncResponse ReadSyncResponse(global::AppProtos.SyncResponse instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // A field number of zero or less ends the loop. When this runs inside a sub-item, the
        // reader stops at that sub-item's length limit, so the loop ends at the nested message's
        // boundary rather than at the end of the whole stream.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Cases 1 and 14 hold single nested messages and case 19 holds a 64-bit integer. Every
            // other numbered case holds a repeated nested message, and unlisted numbers go to
            // default. Every branch ends in continue, so control always returns to the while loop.
            switch (num)
            {
                case 1:
                    {
                        // The instance is created lazily in each case, so a message whose first
                        // field has any number still gets an object. NoteObject registers that
                        // object with the reader as soon as it exists.
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        // The current value is passed as the target, matching the way this method
                        // itself takes an existing instance. A non-null result replaces the
                        // member, and a null result keeps what was already there.
                        global::AppProtos.PayloadSecurity oldVal = instance.payloadSecurity;
                        // StartSubItem reads the length prefix and confines the reader to that
                        // many bytes, so ReadPayloadSecurity stops at the end of the nested
                        // message. The token must go back to EndSubItem on the same reader.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.PayloadSecurity newVal = ReadPayloadSecurity(oldVal, source);
                        // EndSubItem lifts the confinement and returns the reader to the outer
                        // message. Without it, the outer loop would stay limited to the nested
                        // message's bytes.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.payloadSecurity = newVal;
                        }
                        continue;
                    }
                // Repeated field: each entry on the wire carries its own header and length prefix.
                // A list of three general notifications therefore arrives as three field-2
                // records, not one packed block.
                case 2:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        // When the instance already holds a list, new items are appended after its
                        // existing entries.
                        List<global::AppProtos.NotificationServerGeneral> notificationServerGenerals = instance.notificationServerGenerals;
                        if (notificationServerGenerals == null)
                        {
                            notificationServerGenerals = new List<global::AppProtos.NotificationServerGeneral>();
                        }
                        // The field number is saved so the inner loop can keep consuming records
                        // with this same number without going back through the switch.
                        int fieldNumber = source.FieldNumber;
                        // The do-while handles the header already read, then TryReadFieldHeader
                        // consumes the next header only if it has the same number. A different
                        // number is left for the outer ReadFieldHeader. Example: headers 2, 2, 3
                        // add two items here, then case 3 runs.
                        do
                        {
                            List<global::AppProtos.NotificationServerGeneral> target = notificationServerGenerals;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Null is passed as the target, so each record becomes a new object
                            // instead of merging into an earlier item.
                            global::AppProtos.NotificationServerGeneral item = ReadNotificationServerGeneral(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Same repeated pattern as case 2, for gift notifications. Records with number 3
                // that appear after another field come back to this case and are added to the same
                // list.
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerGift> notificationServerGifts = instance.notificationServerGifts;
                        if (notificationServerGifts == null)
                        {
                            notificationServerGifts = new List<global::AppProtos.NotificationServerGift>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerGift> target = notificationServerGifts;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // ReadNotificationServerGift gets null and the length-bracketed
                            // reader, so it builds one item per record.
                            global::AppProtos.NotificationServerGift item = ReadNotificationServerGift(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated event notifications, gathered by the same consecutive-header loop.
                case 4:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerEvent> notificationServerEvents = instance.notificationServerEvents;
                        if (notificationServerEvents == null)
                        {
                            notificationServerEvents = new List<global::AppProtos.NotificationServerEvent>();
                        }
                        // Saved so TryReadFieldHeader only matches further field-4 headers.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerEvent> target = notificationServerEvents;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerEvent item = ReadNotificationServerEvent(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 5, read record by record with its own sub-item bracket for each.
                case 5:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecific> notificationServerSpecifics = instance.notificationServerSpecifics;
                        if (notificationServerSpecifics == null)
                        {
                            notificationServerSpecifics = new List<global::AppProtos.NotificationServerSpecific>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecific> target = notificationServerSpecifics;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecific item = ReadNotificationServerSpecific(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 6. Each entry is framed by StartSubItem and EndSubItem, and their
                // order around the Read call must not change.
                case 6:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecificGift> notificationServerSpecificGifts = instance.notificationServerSpecificGifts;
                        if (notificationServerSpecificGifts == null)
                        {
                            notificationServerSpecificGifts = new List<global::AppProtos.NotificationServerSpecificGift>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecificGift> target = notificationServerSpecificGifts;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecificGift item = ReadNotificationServerSpecificGift(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 7, handled like field 2.
                case 7:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecificGems> notificationServerSpecificGemses = instance.notificationServerSpecificGemses;
                        if (notificationServerSpecificGemses == null)
                        {
                            notificationServerSpecificGemses = new List<global::AppProtos.NotificationServerSpecificGems>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecificGems> target = notificationServerSpecificGemses;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecificGems item = ReadNotificationServerSpecificGems(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 8. Items keep the order in which they appear on the wire.
                case 8:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGiftGive> notificationUserGiftGives = instance.notificationUserGiftGives;
                        if (notificationUserGiftGives == null)
                        {
                            notificationUserGiftGives = new List<global::AppProtos.NotificationUserGiftGive>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGiftGive> target = notificationUserGiftGives;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGiftGive item = ReadNotificationUserGiftGive(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 9, collected by the do-while until the next header has another
                // number.
                case 9:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites = instance.notificationUserFriendInvites;
                        if (notificationUserFriendInvites == null)
                        {
                            notificationUserFriendInvites = new List<global::AppProtos.NotificationUserFriendInvite>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserFriendInvite> target = notificationUserFriendInvites;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserFriendInvite item = ReadNotificationUserFriendInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 10. Each record is decoded into a new object by
                // ReadNotificationUserGuildApply.
                case 10:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildApply> notificationUserGuildApplies = instance.notificationUserGuildApplies;
                        if (notificationUserGuildApplies == null)
                        {
                            notificationUserGuildApplies = new List<global::AppProtos.NotificationUserGuildApply>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildApply> target = notificationUserGuildApplies;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildApply item = ReadNotificationUserGuildApply(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 11, using the same saved field number and TryReadFieldHeader
                // loop.
                case 11:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildInvite> notificationUserGuildInvites = instance.notificationUserGuildInvites;
                        if (notificationUserGuildInvites == null)
                        {
                            notificationUserGuildInvites = new List<global::AppProtos.NotificationUserGuildInvite>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildInvite> target = notificationUserGuildInvites;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildInvite item = ReadNotificationUserGuildInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 12, handled like the other repeated notification fields.
                case 12:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites = instance.notificationUserPartyInvites;
                        if (notificationUserPartyInvites == null)
                        {
                            notificationUserPartyInvites = new List<global::AppProtos.NotificationUserPartyInvite>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserPartyInvite> target = notificationUserPartyInvites;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserPartyInvite item = ReadNotificationUserPartyInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 13. The last repeated field before the single error message.
                case 13:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts = instance.notificationUserAlbumBroadcasts;
                        if (notificationUserAlbumBroadcasts == null)
                        {
                            notificationUserAlbumBroadcasts = new List<global::AppProtos.NotificationUserAlbumBroadcast>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserAlbumBroadcast> target = notificationUserAlbumBroadcasts;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserAlbumBroadcast item = ReadNotificationUserAlbumBroadcast(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Field 14 is a single nested message like field 1. The existing error is offered
                // to ReadError and is replaced only by a non-null result.
                case 14:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        global::AppProtos.Error oldVal = instance.error;
                        // The length prefix bounds ReadError, so a malformed or short error body
                        // cannot run into the fields that follow.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.Error newVal = ReadError(oldVal, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.error = newVal;
                        }
                        continue;
                    }
                // Repeated field 15, read one record at a time like the notification lists.
                case 15:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.FriendsOnlineStatus> friendsOnlineStatus = instance.friendsOnlineStatus;
                        if (friendsOnlineStatus == null)
                        {
                            friendsOnlineStatus = new List<global::AppProtos.FriendsOnlineStatus>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.FriendsOnlineStatus> target = friendsOnlineStatus;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.FriendsOnlineStatus item = ReadFriendsOnlineStatus(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 16. Consecutive field-16 headers are consumed without returning
                // to the switch.
                case 16:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildJoined> notificationUserGuildJoined = instance.notificationUserGuildJoined;
                        if (notificationUserGuildJoined == null)
                        {
                            notificationUserGuildJoined = new List<global::AppProtos.NotificationUserGuildJoined>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildJoined> target = notificationUserGuildJoined;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildJoined item = ReadNotificationUserGuildJoined(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 17, same bracketed read and add as above.
                case 17:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildLeft> notificationUserGuildLeft = instance.notificationUserGuildLeft;
                        if (notificationUserGuildLeft == null)
                        {
                            notificationUserGuildLeft = new List<global::AppProtos.NotificationUserGuildLeft>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildLeft> target = notificationUserGuildLeft;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildLeft item = ReadNotificationUserGuildLeft(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Repeated field 18, the last repeated field in this message.
                case 18:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildUpdate> notificationUserGuildUpdate = instance.notificationUserGuildUpdate;
                        if (notificationUserGuildUpdate == null)
                        {
                            notificationUserGuildUpdate = new List<global::AppProtos.NotificationUserGuildUpdate>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildUpdate> target = notificationUserGuildUpdate;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildUpdate item = ReadNotificationUserGuildUpdate(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Field 19 is a scalar, so there is no sub-item bracket. If it appears more than
                // once, each occurrence overwrites the previous one and the last value wins.
                case 19:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        // ReadInt64 decodes according to the wire type of the header just read.
                        long dateLastUpdated = source.ReadInt64();
                        instance.dateLastUpdated = dateLastUpdated;
                        continue;
                    }
                // Unknown field numbers are not dropped. AppendExtensionData stores the raw field
                // on the instance, so a writer that calls ProtoWriter.AppendExtensionData, as the
                // Write methods below do, can emit it again.
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        // An empty message arrives here with instance still null. Creating it here gives the
        // caller an object holding constructor defaults rather than null.
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes an UpsertAlbumsRequest as field 1 payload security, field 2 albums and field 3
    /// updateNames, followed by any preserved unknown fields. This layout must mirror
    /// ReadUpsertAlbumsRequest.
    /// </summary>
    private static void WriteUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type passes, so an instance of a subclass is rejected by
        // ThrowUnexpectedSubtype instead of being written as the base type. The instance must be
        // non-null, because GetType is called on it.
        if (((object)instance).GetType() != typeof(global::AppProtos.UpsertAlbumsRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsRequest), ((object)instance).GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = instance.payloadSecurity;
        // A null payloadSecurity writes nothing for field 1, and the reader then leaves that
        // member as the constructor set it.
        if (payloadSecurity != null)
        {
            // Field 1 with wire type String, which is length-delimited with value 2, encodes as
            // the header byte (1 << 3) | 2 = 10.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem reserves room for the length prefix, and EndSubItem fills in the byte
            // count once WritePayloadSecurity returns. These three calls must stay in this order.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, dest);
            WritePayloadSecurity(payloadSecurity, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        List<global::AppProtos.Album> albums = instance.albums;
        // A null list and an empty list both write nothing, so after a round trip the reader
        // cannot tell which one was sent.
        if (albums != null)
        {
            // Albums are written in list order, and ReadUpsertAlbumsRequest adds them back in that
            // order. Changing the list during this loop makes MoveNext throw.
            List<global::AppProtos.Album>.Enumerator enumerator = albums.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::AppProtos.Album current = enumerator.Current;
                    // Each album gets its own field-2 header, byte (2 << 3) | 2 = 18. This is the
                    // unpacked repeated form that the reader's do-while loop consumes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    // WriteAlbum writes only the album's own fields. The length framing comes from
                    // the StartSubItem and EndSubItem calls around it.
                    WriteAlbum(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
            }
        }
        int num = instance.updateNames;
        // Zero is the protobuf default and is skipped, so updateNames = 0 adds no bytes.
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // Example: updateNames = 5 writes header (3 << 3) | 0 = 24 followed by the varint byte
            // 5. A negative value takes ten bytes, because int32 varints are sign-extended to 64
            // bits.
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // Unknown fields captured by the reader's default case are written after the known fields,
        // so a decode followed by an encode keeps data that has no member here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads an UpsertAlbumsRequest, merging into the given instance or creating one. Field numbers
    /// 1 to 3 match WriteUpsertAlbumsRequest, and the returned object is not null.
    /// </summary>
    private static global::AppProtos.UpsertAlbumsRequest ReadUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // Loops until the end of the current message or sub-item, which ReadFieldHeader signals
        // with zero.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
                        // As in ReadSyncResponse, the existing payloadSecurity is handed to
                        // ReadPayloadSecurity, and only a non-null result replaces it.
                        global::AppProtos.PayloadSecurity oldVal = instance.payloadSecurity;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.PayloadSecurity newVal = ReadPayloadSecurity(oldVal, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.payloadSecurity = newVal;
                        }
                        continue;
                    }
                // Consecutive field-2 records are gathered by the do-while. A field-2 record that
                // comes after some other field starts this case again.
                case 2:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
                        List<global::AppProtos.Album> albums = instance.albums;
                        if (albums == null)
                        {
                            albums = new List<global::AppProtos.Album>();
                        }
                        // Saved so TryReadFieldHeader stops at the first header whose number is
                        // not 2.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.Album> target = albums;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each album is read with a null target, so every record yields its
                            // own Album object.
                            global::AppProtos.Album item = ReadAlbum(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
                        // Reads the varint written by WriteUpsertAlbumsRequest. A later field 3
                        // overwrites an earlier one, and when the field is absent the member keeps
                        // its constructed value.
                        var updateNames = source.ReadInt32();
                        instance.updateNames = updateNames;
                        continue;
                    }
                // Unknown fields are kept as extension data for WriteUpsertAlbumsRequest to append
                // again.
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        // Covers an empty message, so the caller receives a constructed object rather than null.
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes an UpsertAlbumsResponse. Its numbering differs from the request: error takes field 2
    /// and albums move to field 3. For that reason this output must be read with
    /// ReadUpsertAlbumsResponse, not the request reader.
    /// </summary>
    private static void WriteUpsertAlbumsResponse(global::AppProtos.UpsertAlbumsResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Same exact-type check as the request writer, which also requires a non-null instance.
        if (((object)instance).GetType() != typeof(global::AppProtos.UpsertAlbumsResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsResponse), ((object)instance).GetType());
        }
        global::AppProtos.PayloadSecurity payloadSecurity = instance.payloadSecurity;
        if (payloadSecurity != null)
        {
            // Header byte 10 again: field 1, length-delimited.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, dest);
            WritePayloadSecurity(payloadSecurity, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::AppProtos.Error error = instance.error;
        // A null error is omitted. Written in number order 1, 2, 3, the fields reach the reader as
        // payload security, then error, then albums.
        if (error != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // The error body is length-framed like payload security, and its token must close it
            // before albums start.
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(error, dest);
            WriteError(error, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
        }
        List<global::AppProtos.Album> albums = instance.albums;
        if (albums != null)
        {
            List<global::AppProtos.Album>.Enumerator enumerator = albums.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::AppProtos.Album current = enumerator.Current;
                    // Album headers here are (3 << 3) | 2 = 26, where the request uses 18 for the
                    // same albums.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    WriteAlbum(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
            }
        }
        // Replays unknown fields kept by ReadUpsertAlbumsResponse after the known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads an UpsertAlbumsResponse, merging into the given instance or creating one. Field
    /// numbers 1, 2 and 3 match WriteUpsertAlbumsResponse.
    /// </summary>
    private static global::AppProtos.UpsertAlbumsResponse ReadUpsertAlbumsResponse(global::AppProtos.UpsertAlbumsResponse instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                        }
                        // The existing payloadSecurity is offered as the target, and a null result
                        // leaves the member unchanged.
                        global::AppProtos.PayloadSecurity oldVal = instance.payloadSecurity;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.PayloadSecurity newVal = ReadPayloadSecurity(oldVal, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.payloadSecurity = newVal;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                        }
                        // Field 2 is the error in this message, whereas field 2 holds albums in
                        // the request. The current error is passed in so ReadError receives it.
                        global::AppProtos.Error error = instance.error;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.Error newVal = ReadError(error, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // A null result keeps the error already on the instance.
                        if (newVal != null)
                        {
                            instance.error = newVal;
                        }
                        continue;
                    }
                // Albums arrive as field 3 here. Consecutive records are collected by the do-while
                // until a header with another number appears.
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                        }
                        List<global::AppProtos.Album> albums = instance.albums;
                        if (albums == null)
                        {
                            albums = new List<global::AppProtos.Album>();
                        }
                        // Saved so only further field-3 headers keep the inner loop running.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.Album> target = albums;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each record is decoded into a new Album because the target passed is
                            // null.
                            global::AppProtos.Album item = ReadAlbum(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                // Unknown numbers, including any number above 3, are stored as extension data
                // rather than rejected.
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        // Reached with a null instance only when the message had no fields. Creating it here means
        // the caller never receives null.
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
        }
        return instance;
    }
}
