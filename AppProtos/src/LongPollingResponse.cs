/*
 * Holds the result of one long poll as a protobuf-net contract: an optional payloadSecurity and
 * error, a timeout flag, and thirteen repeated lists, one per notification kind, at field numbers
 * 4 through 16. Each list is readonly and exposed only through a getter, so a new response has
 * thirteen empty lists and reading appends into them. Notifications of different kinds sit in
 * separate lists, so this type does not carry their order across kinds; within one list, the wire
 * order is kept. Beyond the extension store, the class holds no logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LongPollingResponse")]
  [global::System.Serializable]
  public partial class LongPollingResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like error, this starts null, and a null member is not written.
    /// </summary>
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    /// <summary>
    /// Null by default with DefaultValue null, so an absent error reads back as null. Nothing here
    /// clears the lists when an error is set.
    /// </summary>
    private global::AppProtos.Error _error = null;
    /// <summary>
    /// False is the default and is omitted when written, so a reader sees timeout only when it was
    /// true.
    /// </summary>
    private bool _timeout = default(bool);
    /// <summary>
    /// Readonly, so the reference never changes and the getter never returns null. Protobuf-net
    /// adds each field-4 record to this instance, and an empty list writes no bytes at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral> _notificationServerGenerals = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerGift> _notificationServerGifts = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerGift>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerEvent> _notificationServerEvents = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerEvent>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific> _notificationServerSpecifics = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift> _notificationServerSpecificGifts = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems> _notificationServerSpecificGemses = new global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive> _notificationUserGiftGives = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite> _notificationUserFriendInvites = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply> _notificationUserGuildApplies = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite> _notificationUserGuildInvites = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite> _notificationUserPartyInvites = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast>();
    private readonly global::System.Collections.Generic.List<global::AppProtos.NotificationUserPrivateMsg> _notificationUserPrivateMsgs = new global::System.Collections.Generic.List<global::AppProtos.NotificationUserPrivateMsg>();
    /// <summary>
    /// Backs GetExtensionObject. It stays null until protobuf-net asks for the store with
    /// createIfMissing true, as when reading a field number this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// The field initializers have already created all thirteen lists, so callers can add to any
    /// list right after construction.
    /// </summary>
    public LongPollingResponse()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }
    /// <summary>
    /// The elements are messages, so each notification is written as its own length-delimited
    /// field-4 record. Three entries mean three separate records, and the same holds for every list
    /// property below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"notificationServerGenerals", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral> notificationServerGenerals
    {
      get { return _notificationServerGenerals; }
    }
  
    [global::ProtoBuf.ProtoMember(5, Name=@"notificationServerGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerGift> notificationServerGifts
    {
      get { return _notificationServerGifts; }
    }
  
    [global::ProtoBuf.ProtoMember(6, Name=@"notificationServerEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerEvent> notificationServerEvents
    {
      get { return _notificationServerEvents; }
    }
  
    [global::ProtoBuf.ProtoMember(7, Name=@"notificationServerSpecifics", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific> notificationServerSpecifics
    {
      get { return _notificationServerSpecifics; }
    }
  
    [global::ProtoBuf.ProtoMember(8, Name=@"notificationServerSpecificGifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift> notificationServerSpecificGifts
    {
      get { return _notificationServerSpecificGifts; }
    }
  
    /// <summary>
    /// The binary encoding uses only the field number 9, so renaming the property leaves the wire
    /// format as it is, while changing the number changes how peers read the data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"notificationServerSpecificGemses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems> notificationServerSpecificGemses
    {
      get { return _notificationServerSpecificGemses; }
    }
  
    /// <summary>
    /// Fields 10 to 16 hold the user-to-user notification kinds. Because reading appends, reusing
    /// one response object across polls keeps earlier notifications unless the caller clears each
    /// list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive> notificationUserGiftGives
    {
      get { return _notificationUserGiftGives; }
    }
  
    [global::ProtoBuf.ProtoMember(11, Name=@"notificationUserFriendInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites
    {
      get { return _notificationUserFriendInvites; }
    }
  
    [global::ProtoBuf.ProtoMember(12, Name=@"notificationUserGuildApplies", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply> notificationUserGuildApplies
    {
      get { return _notificationUserGuildApplies; }
    }
  
    [global::ProtoBuf.ProtoMember(13, Name=@"notificationUserGuildInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite> notificationUserGuildInvites
    {
      get { return _notificationUserGuildInvites; }
    }
  
    [global::ProtoBuf.ProtoMember(14, Name=@"notificationUserPartyInvites", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites
    {
      get { return _notificationUserPartyInvites; }
    }
  
    [global::ProtoBuf.ProtoMember(15, Name=@"notificationUserAlbumBroadcasts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts
    {
      get { return _notificationUserAlbumBroadcasts; }
    }
  
    /// <summary>
    /// Field 16 is the highest number in this contract, so a new notification kind needs a number
    /// not already used in 1 to 16.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"notificationUserPrivateMsgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.NotificationUserPrivateMsg> notificationUserPrivateMsgs
    {
      get { return _notificationUserPrivateMsgs; }
    }
  
    /// <summary>
    /// Returns the unknown-field store, allocating it on first request when createIfMissing is
    /// true. This lets undeclared field numbers survive a read followed by a rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
