/*
 * Returns a PayloadSecurity, an Error, a dateLastUpdated long and sixteen lists of notification,
 * invite and status entries as one protobuf message. The lists take tags 2 to 13 and 15 to 18,
 * while payloadSecurity is tag 1, error is 14 and dateLastUpdated is 19. protobuf-net places
 * fields by these numbers, not by their order in the class. Each list exists from construction, so
 * a reader can walk any of them without a null check, and a list absent from the message reads
 * back as empty.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SyncResponse")]
    public class SyncResponse : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Like every list here, this one is readonly with only a getter, so protobuf-net fills it
        /// by adding items instead of assigning a new list. Decoding the same bytes twice into one
        /// instance therefore leaves each entry in it twice.
        /// </summary>
        private readonly List<NotificationServerGeneral> _notificationServerGenerals = new List<NotificationServerGeneral>();
        [ProtoMember(2, Name=@"notificationServerGenerals", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerGeneral> notificationServerGenerals
        {
            get { return _notificationServerGenerals; }
        }

        /// <summary>
        /// Each element is written as its own length-prefixed sub-message under the same tag,
        /// repeated once per item: a list of two gifts writes tag 3 twice, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<NotificationServerGift> _notificationServerGifts = new List<NotificationServerGift>();
        [ProtoMember(3, Name=@"notificationServerGifts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerGift> notificationServerGifts
        {
            get { return _notificationServerGifts; }
        }

        private readonly List<NotificationServerEvent> _notificationServerEvents = new List<NotificationServerEvent>();
        [ProtoMember(4, Name=@"notificationServerEvents", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerEvent> notificationServerEvents
        {
            get { return _notificationServerEvents; }
        }

        private readonly List<NotificationServerSpecific> _notificationServerSpecifics = new List<NotificationServerSpecific>();
        [ProtoMember(5, Name=@"notificationServerSpecifics", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerSpecific> notificationServerSpecifics
        {
            get { return _notificationServerSpecifics; }
        }

        private readonly List<NotificationServerSpecificGift> _notificationServerSpecificGifts = new List<NotificationServerSpecificGift>();
        [ProtoMember(6, Name=@"notificationServerSpecificGifts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerSpecificGift> notificationServerSpecificGifts
        {
            get { return _notificationServerSpecificGifts; }
        }

        /// <summary>
        /// Only tag 7 appears in the binary form; the Name text matters for schema output, so
        /// changing the property name alone leaves the encoding unchanged.
        /// </summary>
        private readonly List<NotificationServerSpecificGems> _notificationServerSpecificGemses = new List<NotificationServerSpecificGems>();
        [ProtoMember(7, Name=@"notificationServerSpecificGemses", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationServerSpecificGems> notificationServerSpecificGemses
        {
            get { return _notificationServerSpecificGemses; }
        }

        private readonly List<NotificationUserGiftGive> _notificationUserGiftGives = new List<NotificationUserGiftGive>();
        [ProtoMember(8, Name=@"notificationUserGiftGives", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGiftGive> notificationUserGiftGives
        {
            get { return _notificationUserGiftGives; }
        }

        private readonly List<NotificationUserFriendInvite> _notificationUserFriendInvites = new List<NotificationUserFriendInvite>();
        [ProtoMember(9, Name=@"notificationUserFriendInvites", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserFriendInvite> notificationUserFriendInvites
        {
            get { return _notificationUserFriendInvites; }
        }

        private readonly List<NotificationUserGuildApply> _notificationUserGuildApplies = new List<NotificationUserGuildApply>();
        [ProtoMember(10, Name=@"notificationUserGuildApplies", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildApply> notificationUserGuildApplies
        {
            get { return _notificationUserGuildApplies; }
        }

        private readonly List<NotificationUserGuildInvite> _notificationUserGuildInvites = new List<NotificationUserGuildInvite>();
        [ProtoMember(11, Name=@"notificationUserGuildInvites", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildInvite> notificationUserGuildInvites
        {
            get { return _notificationUserGuildInvites; }
        }

        private readonly List<NotificationUserPartyInvite> _notificationUserPartyInvites = new List<NotificationUserPartyInvite>();
        [ProtoMember(12, Name=@"notificationUserPartyInvites", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserPartyInvite> notificationUserPartyInvites
        {
            get { return _notificationUserPartyInvites; }
        }

        private readonly List<NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new List<NotificationUserAlbumBroadcast>();
        [ProtoMember(13, Name=@"notificationUserAlbumBroadcasts", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts
        {
            get { return _notificationUserAlbumBroadcasts; }
        }

        /// <summary>
        /// Tag 15 follows 13 because tag 14 belongs to error below. Every number from 1 to 19 is
        /// taken, so a new member needs 20 or above, since protobuf-net rejects a tag used twice in
        /// one contract.
        /// </summary>
        private readonly List<FriendsOnlineStatus> _friendsOnlineStatus = new List<FriendsOnlineStatus>();
        [ProtoMember(15, Name=@"friendsOnlineStatus", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<FriendsOnlineStatus> friendsOnlineStatus
        {
            get { return _friendsOnlineStatus; }
        }

        private readonly List<NotificationUserGuildJoined> _notificationUserGuildJoined = new List<NotificationUserGuildJoined>();
        [ProtoMember(16, Name=@"notificationUserGuildJoined", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildJoined> notificationUserGuildJoined
        {
            get { return _notificationUserGuildJoined; }
        }

        private readonly List<NotificationUserGuildLeft> _notificationUserGuildLeft = new List<NotificationUserGuildLeft>();
        [ProtoMember(17, Name=@"notificationUserGuildLeft", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildLeft> notificationUserGuildLeft
        {
            get { return _notificationUserGuildLeft; }
        }

        private readonly List<NotificationUserGuildUpdate> _notificationUserGuildUpdate = new List<NotificationUserGuildUpdate>();
        [ProtoMember(18, Name=@"notificationUserGuildUpdate", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildUpdate> notificationUserGuildUpdate
        {
            get { return _notificationUserGuildUpdate; }
        }

        private PayloadSecurity _payloadSecurity;
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// Null by default and skipped while null, so a receiver can test it against null to learn
        /// whether tag 14 arrived.
        /// </summary>
        private Error _error;
        [ProtoMember(14, IsRequired = false, Name=@"error", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// A long written as a plain varint. Its default of 0 is not written, so a receiver sees
        /// the same 0 whether the sender set 0 or left tag 19 out.
        /// </summary>
        private long _dateLastUpdated;
        [ProtoMember(19, IsRequired = false, Name=@"dateLastUpdated", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long dateLastUpdated
        {
            get { return _dateLastUpdated; }
            set { _dateLastUpdated = value; }
        }
        /// <summary>
        /// Holds fields with tags not declared above, so a message from a wider schema keeps them
        /// through a decode and re-encode.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
