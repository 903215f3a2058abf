/*
 * Defines a protobuf-net message made of an optional PayloadSecurity block in field 1 and seven
 * repeated lists of user notification entries in fields 2 to 8, one list per entry type. Each list
 * is created with the object and exposed through a getter-only property. Serialization reads from
 * these lists, and deserialization appends decoded items into the same instances rather than
 * assigning new lists. Fields with tags the class does not declare are kept in an extension
 * object, so they survive a decode followed by a re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
    [global::System.Serializable, ProtoContract(Name = @"NotificationRequest")]
    public class NotificationRequest : IExtensible
    {
        /// <summary>
        /// Field 1 is optional; with DefaultValue(null) a null reference is not written, and a
        /// message without this field leaves the property null after decoding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity { get { return _payloadSecurity; } set { _payloadSecurity = value; } }
        private PayloadSecurity _payloadSecurity;
        /// <summary>
        /// Readonly and created up front, so this property never returns null; entries are sent by
        /// adding to this list, and an empty list writes nothing for field 2 and decodes back to an
        /// empty list.
        /// </summary>
        private readonly List<NotificationUserGiftGive> _notificationUserGiftGives = new List<NotificationUserGiftGive>();
        [ProtoMember(2, Name=@"notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGiftGive> notificationUserGiftGives
        {
            get { return _notificationUserGiftGives; }
        }
  
        private readonly List<NotificationUserFriendInvite> _notificationUserFriendInvites = new List<NotificationUserFriendInvite>();
        [ProtoMember(3, Name=@"notificationUserFriendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserFriendInvite> notificationUserFriendInvites
        {
            get { return _notificationUserFriendInvites; }
        }
  
        private readonly List<NotificationUserGuildApply> _notificationUserGuildApplies = new List<NotificationUserGuildApply>();
        [ProtoMember(4, Name=@"notificationUserGuildApplies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildApply> notificationUserGuildApplies
        {
            get { return _notificationUserGuildApplies; }
        }
  
        private readonly List<NotificationUserGuildInvite> _notificationUserGuildInvites = new List<NotificationUserGuildInvite>();
        [ProtoMember(5, Name=@"notificationUserGuildInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildInvite> notificationUserGuildInvites
        {
            get { return _notificationUserGuildInvites; }
        }
  
        private readonly List<NotificationUserPartyInvite> _notificationUserPartyInvites = new List<NotificationUserPartyInvite>();
        [ProtoMember(6, Name=@"notificationUserPartyInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserPartyInvite> notificationUserPartyInvites
        {
            get { return _notificationUserPartyInvites; }
        }
  
        private readonly List<NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new List<NotificationUserAlbumBroadcast>();
        [ProtoMember(7, Name=@"notificationUserAlbumBroadcasts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts
        {
            get { return _notificationUserAlbumBroadcasts; }
        }
  
        private readonly List<NotificationUserPrivateMsg> _notificationUserPrivateMsgs = new List<NotificationUserPrivateMsg>();
        [ProtoMember(8, Name=@"notificationUserPrivateMsgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserPrivateMsg> notificationUserPrivateMsgs
        {
            get { return _notificationUserPrivateMsgs; }
        }
  
        /// <summary>
        /// Holds fields captured while decoding whose tags this class does not declare; stays null
        /// until protobuf-net needs to store such a field or GetExtensionObject is called with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that passes the backing field by reference to
        /// Extensible.GetExtensionObject, which creates the store lazily when asked and otherwise
        /// returns whatever is already there.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
