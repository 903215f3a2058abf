using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class MySerializer : TypeModel
{
    private static global::AppProtos.SyncResponse ReadSyncResponse(global::AppProtos.SyncResponse instance, global::ProtoBuf.ProtoReader source)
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
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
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
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerGeneral> list = instance.notificationServerGenerals;
                        if (list == null)
                        {
                            list = new List<global::AppProtos.NotificationServerGeneral>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerGeneral> obj = list;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerGeneral item = ReadNotificationServerGeneral(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerGift> list3 = instance.notificationServerGifts;
                        if (list3 == null)
                        {
                            list3 = new List<global::AppProtos.NotificationServerGift>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerGift> obj = list3;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerGift item = ReadNotificationServerGift(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 4:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerEvent> list5 = instance.notificationServerEvents;
                        if (list5 == null)
                        {
                            list5 = new List<global::AppProtos.NotificationServerEvent>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerEvent> obj = list5;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerEvent item = ReadNotificationServerEvent(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 5:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecific> list7 = instance.notificationServerSpecifics;
                        if (list7 == null)
                        {
                            list7 = new List<global::AppProtos.NotificationServerSpecific>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecific> obj = list7;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecific item = ReadNotificationServerSpecific(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 6:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecificGift> list9 = instance.notificationServerSpecificGifts;
                        if (list9 == null)
                        {
                            list9 = new List<global::AppProtos.NotificationServerSpecificGift>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecificGift> obj = list9;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecificGift item = ReadNotificationServerSpecificGift(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 7:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationServerSpecificGems> list11 = instance.notificationServerSpecificGemses;
                        if (list11 == null)
                        {
                            list11 = new List<global::AppProtos.NotificationServerSpecificGems>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationServerSpecificGems> obj = list11;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationServerSpecificGems item = ReadNotificationServerSpecificGems(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 8:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGiftGive> list13 = instance.notificationUserGiftGives;
                        if (list13 == null)
                        {
                            list13 = new List<global::AppProtos.NotificationUserGiftGive>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGiftGive> obj = list13;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGiftGive item = ReadNotificationUserGiftGive(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 9:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserFriendInvite> list15 = instance.notificationUserFriendInvites;
                        if (list15 == null)
                        {
                            list15 = new List<global::AppProtos.NotificationUserFriendInvite>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserFriendInvite> obj = list15;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserFriendInvite item = ReadNotificationUserFriendInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 10:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildApply> list17 = instance.notificationUserGuildApplies;
                        if (list17 == null)
                        {
                            list17 = new List<global::AppProtos.NotificationUserGuildApply>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildApply> obj = list17;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildApply item = ReadNotificationUserGuildApply(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 11:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildInvite> list19 = instance.notificationUserGuildInvites;
                        if (list19 == null)
                        {
                            list19 = new List<global::AppProtos.NotificationUserGuildInvite>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildInvite> obj = list19;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildInvite item = ReadNotificationUserGuildInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 12:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserPartyInvite> list21 = instance.notificationUserPartyInvites;
                        if (list21 == null)
                        {
                            list21 = new List<global::AppProtos.NotificationUserPartyInvite>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserPartyInvite> obj = list21;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserPartyInvite item = ReadNotificationUserPartyInvite(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 13:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserAlbumBroadcast> list23 = instance.notificationUserAlbumBroadcasts;
                        if (list23 == null)
                        {
                            list23 = new List<global::AppProtos.NotificationUserAlbumBroadcast>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserAlbumBroadcast> obj = list23;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserAlbumBroadcast item = ReadNotificationUserAlbumBroadcast(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 14:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        global::AppProtos.Error oldVal = instance.error;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.Error newVal = ReadError(oldVal, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.error = newVal;
                        }
                        continue;
                    }
                case 15:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.FriendsOnlineStatus> list25 = instance.friendsOnlineStatus;
                        if (list25 == null)
                        {
                            list25 = new List<global::AppProtos.FriendsOnlineStatus>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.FriendsOnlineStatus> obj = list25;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.FriendsOnlineStatus item = ReadFriendsOnlineStatus(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 16:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildJoined> list27 = instance.notificationUserGuildJoined;
                        if (list27 == null)
                        {
                            list27 = new List<global::AppProtos.NotificationUserGuildJoined>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildJoined> obj = list27;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildJoined item = ReadNotificationUserGuildJoined(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 17:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildLeft> list29 = instance.notificationUserGuildLeft;
                        if (list29 == null)
                        {
                            list29 = new List<global::AppProtos.NotificationUserGuildLeft>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildLeft> obj = list29;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildLeft item = ReadNotificationUserGuildLeft(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 18:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        List<global::AppProtos.NotificationUserGuildUpdate> list31 = instance.notificationUserGuildUpdate;
                        if (list31 == null)
                        {
                            list31 = new List<global::AppProtos.NotificationUserGuildUpdate>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.NotificationUserGuildUpdate> obj = list31;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.NotificationUserGuildUpdate item = ReadNotificationUserGuildUpdate(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 19:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                        }
                        long num2 = source.ReadInt64();
                        instance.dateLastUpdated = num2;
                        continue;
                    }
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.SyncResponse(), source);
        }
        return instance;
    }

    private static void WriteUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::AppProtos.UpsertAlbumsRequest))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsRequest), ((object)instance).GetType());
        }
        global::AppProtos.PayloadSecurity foreignObj = instance.payloadSecurity;
        if (foreignObj != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(foreignObj, dest);
            WritePayloadSecurity(foreignObj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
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
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    WriteAlbum(current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
            }
        }
        int num = instance.updateNames;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static global::AppProtos.UpsertAlbumsRequest ReadUpsertAlbumsRequest(global::AppProtos.UpsertAlbumsRequest instance, global::ProtoBuf.ProtoReader source)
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
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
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
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
                        List<global::AppProtos.Album> list5 = instance.albums;
                        if (list5 == null)
                        {
                            list5 = new List<global::AppProtos.Album>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.Album> obj = list5;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.Album item = ReadAlbum(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                        }
                        var num2 = source.ReadInt32();
                        instance.updateNames = num2;
                        continue;
                    }
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsRequest(), source);
        }
        return instance;
    }

    private static void WriteUpsertAlbumsResponse(global::AppProtos.UpsertAlbumsResponse instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::AppProtos.UpsertAlbumsResponse))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.UpsertAlbumsResponse), ((object)instance).GetType());
        }
        global::AppProtos.PayloadSecurity foreignObj = instance.payloadSecurity;
        if (foreignObj != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(foreignObj, dest);
            WritePayloadSecurity(foreignObj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::AppProtos.Error foreignObj2 = instance.error;
        if (foreignObj2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(foreignObj2, dest);
            WriteError(foreignObj2, dest);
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
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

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
                        global::AppProtos.Error error = instance.error;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::AppProtos.Error newVal = ReadError(error, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (newVal != null)
                        {
                            instance.error = newVal;
                        }
                        continue;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                        }
                        List<global::AppProtos.Album> list5 = instance.albums;
                        if (list5 == null)
                        {
                            list5 = new List<global::AppProtos.Album>();
                        }
                        int num2 = source.FieldNumber;
                        do
                        {
                            List<global::AppProtos.Album> obj = list5;
                            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::AppProtos.Album item = ReadAlbum(null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                            obj.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        continue;
                    }
                default:
                    if (instance == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null)
        {
            ProtoBuf.ProtoReader.NoteObject(instance = new global::AppProtos.UpsertAlbumsResponse(), source);
        }
        return instance;
    }
}
