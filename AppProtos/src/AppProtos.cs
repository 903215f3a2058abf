/*
 * Declares protobuf-net message contracts for acknowledgements, albums, analytics data, a purchase
 * receipt validation request and currency awards; the classes only hold data and run no logic of
 * their own. Each property is bound to a field number by ProtoMember, and that number, not the C#
 * name, identifies the value on the wire, so numbers must stay stable for both sides to read each
 * other. Scalar members pair a field initializer with an equal DefaultValue, so a value equal to
 * the default is not written and is restored by the initializer on reading. Repeated members are
 * read-only lists that the serializer fills through their getters. Every class keeps unrecognised
 * fields in a lazily created extension object, so they survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;

namespace AppProtos
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckEntry")]
    public partial class AckEntry : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Public parameterless constructor that protobuf-net uses to create an empty instance
        /// before reading fields into it; the field initializers below then supply the value for
        /// any field absent from the input.
        /// </summary>
        public AckEntry() {}
        
        /// <summary>
        /// Empty string is the declared default, so an empty id is left out when writing; a null
        /// reference is skipped as well, and either way the reader gets "" back from this
        /// initializer.
        /// </summary>
        private string _notificationId = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notificationId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string notificationId
        {
            get { return _notificationId; }
            set { _notificationId = value; }
        }

        /// <summary>
        /// AckType has no member with value 0, so this initializer, not default(AckType), gives a
        /// new entry a defined value. Because it equals the DefaultValue, an ACCEPTED entry writes
        /// no field 2, and a reader that finds field 2 missing keeps ACCEPTED.
        /// </summary>
        private AckType _ack = AckType.ACCEPTED;
        /// <summary>
        /// TwosComplement writes the enum's number as a plain varint: REJECTED goes out as the tag
        /// byte 0x10 (field 2, varint wire type) followed by 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "ack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(AckType.ACCEPTED)]
        public AckType ack
        {
            get { return _ack; }
            set { _ack = value; }
        }

        /// <summary>
        /// Same pattern as ack: NotificationUserFriendInvite (1) is both initializer and
        /// DefaultValue, so such entries carry no field 3, while NotificationUserGuildUpdate, for
        /// example, is written as field 3 with value 15.
        /// </summary>
        private NotificationType _type = NotificationType.NotificationUserFriendInvite;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(NotificationType.NotificationUserFriendInvite)]
        public NotificationType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Holds fields from the input whose numbers this class does not declare; it stays null
        /// until protobuf-net needs to store such data, and those fields are written back out when
        /// the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, callable only through the interface; it passes the
        /// field by ref to Extensible.GetExtensionObject, which creates the buffer there when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// The wire carries these numbers, not the names, so renaming a member is harmless but
        /// changing or reusing a number breaks messages already exchanged; on every member the
        /// ProtoEnum Value matches the C# constant, and new members should keep the two equal.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"AckType")]
        public enum AckType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"ACCEPTED", Value=1)]
            ACCEPTED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"REJECTED", Value=2)]
            REJECTED = 2
        }
        
        /// <summary>
        /// Numbers run from 1 to 15 with no gaps and no 0, so a new member needs an unused number
        /// such as 16.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"NotificationType")]
        public enum NotificationType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserFriendInvite", Value=1)]
            NotificationUserFriendInvite = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGiftGive", Value=2)]
            NotificationUserGiftGive = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGuildApply", Value=3)]
            NotificationUserGuildApply = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGuildInvite", Value=4)]
            NotificationUserGuildInvite = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserPartyInvite", Value=5)]
            NotificationUserPartyInvite = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerSpecific", Value=6)]
            NotificationServerSpecific = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerSpecificGift", Value=7)]
            NotificationServerSpecificGift = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerSpecificGems", Value=8)]
            NotificationServerSpecificGems = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserAlbumBroadcast", Value=9)]
            NotificationUserAlbumBroadcast = 9,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerGeneral", Value=10)]
            NotificationServerGeneral = 10,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerGift", Value=11)]
            NotificationServerGift = 11,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationServerEvent", Value=12)]
            NotificationServerEvent = 12,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGuildJoined", Value=13)]
            NotificationUserGuildJoined = 13,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGuildLeft", Value=14)]
            NotificationUserGuildLeft = 14,
            
            [global::ProtoBuf.ProtoEnum(Name=@"NotificationUserGuildUpdate", Value=15)]
            NotificationUserGuildUpdate = 15
        }
        
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckRequest")]
    public partial class AckRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Needed for protobuf-net to construct the request before it reads fields; the list fields
        /// below are created by their initializers, so a new request starts with ten empty lists.
        /// </summary>
        public AckRequest() {}
        
        /// <summary>
        /// Starts null; a null reference is not written, and DefaultValue(null) records that null
        /// is the state a reader sees when field 1 is absent.
        /// </summary>
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Read-only with a getter only: protobuf-net appends decoded AckEntry items to this
        /// existing list instead of replacing it, so merging data into an instance that already has
        /// entries adds to them. Each item is written as its own length-delimited field 2 entry in
        /// list order, and an empty list writes nothing.
        /// </summary>
        private readonly List<AckEntry> _ackEntries = new List<AckEntry>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "ackEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AckEntry> ackEntries
        {
            get { return _ackEntries; }
        }

        /// <summary>
        /// Fields 3 through 11 each carry a list of one notification class and follow the same
        /// append-on-read rule as ackEntries; nothing in this class links an item in one list to an
        /// item in another.
        /// </summary>
        private readonly List<NotificationUserGiftGive> _notificationUserGiftGives = new List<NotificationUserGiftGive>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = "notificationUserGiftGives", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGiftGive> notificationUserGiftGives
        {
            get { return _notificationUserGiftGives; }
        }

        private readonly List<NotificationUserFriendInvite> _notificationUserFriendInvites = new List<NotificationUserFriendInvite>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "notificationUserFriendInvites",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserFriendInvite> notificationUserFriendInvites
        {
            get { return _notificationUserFriendInvites; }
        }
        
        private readonly List<NotificationUserGuildApply> _notificationUserGuildApplies = new List<NotificationUserGuildApply>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = "notificationUserGuildApplies",
                 DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildApply> notificationUserGuildApplies
        {
            get{ return _notificationUserGuildApplies; }
        }
        
        private readonly List<NotificationUserGuildInvite> _notificationUserGuildInvites = new List<NotificationUserGuildInvite>();
        [global::ProtoBuf.ProtoMemberAttribute(6, Name = "notificationUserGuildInvites",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildInvite> notificationUserGuildInvites
        {
            get { return _notificationUserGuildInvites; }
        }
        
        private readonly List<NotificationUserPartyInvite> _notificationUserPartyInvites = new List<NotificationUserPartyInvite>();
        [global::ProtoBuf.ProtoMemberAttribute(7, Name = "notificationUserPartyInvites",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserPartyInvite> notificationUserPartyInvites
        {
            get { return _notificationUserPartyInvites; }
        }
        
        private readonly List<NotificationUserAlbumBroadcast> _notificationUserAlbumBroadcasts = new List<NotificationUserAlbumBroadcast>();
        [global::ProtoBuf.ProtoMemberAttribute(8, Name = "notificationUserAlbumBroadcasts",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts
        {
            get { return _notificationUserAlbumBroadcasts; }
        }

        /// <summary>
        /// The verbatim @"..." form is the same string as the plain literals used by the
        /// neighbouring members, since it holds no escapes; only the number 9 affects the wire.
        /// </summary>
        private readonly List<NotificationUserGuildJoined> _notificationUserGuildJoineds = new List<NotificationUserGuildJoined>();
        [global::ProtoBuf.ProtoMemberAttribute(9, Name = @"notificationUserGuildJoineds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildJoined> notificationUserGuildJoineds
        {
            get { return _notificationUserGuildJoineds; }
        }
        
        private readonly List<NotificationUserGuildLeft> _notificationUserGuildLefts = new List<NotificationUserGuildLeft>();
        [global::ProtoBuf.ProtoMemberAttribute(10, Name = "notificationUserGuildLefts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildLeft> notificationUserGuildLefts
        {
            get { return _notificationUserGuildLefts; }
        }
        
        private readonly List<NotificationUserGuildUpdate> _notificationUserGuildUpdates = new List<NotificationUserGuildUpdate>();
        [global::ProtoBuf.ProtoMemberAttribute(11, Name = "notificationUserGuildUpdates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NotificationUserGuildUpdate> notificationUserGuildUpdates
        {
            get { return _notificationUserGuildUpdates; }
        }

        /// <summary>
        /// Preserves unknown fields for AckRequest, so a message carrying numbers above 11 can be
        /// read and written again without losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AckResponse")]
    public partial class AckResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Constructed empty by protobuf-net; both members start null, so an empty response
        /// serializes to zero bytes.
        /// </summary>
        public AckResponse() {}
        
        private PayloadSecurity _payloadSecurity = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        
        /// <summary>
        /// Null when no error is set, and then field 2 is not written, so a reader sees error as
        /// null; any non-null Error is written as a nested length-delimited field.
        /// </summary>
        private Error _error = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Album")]
    public partial class Album : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The largest message here, with 26 members numbered 1 to 26 in declaration order; several
        /// use non-zero defaults (100, 1, -1), so a missing field does not read as zero for those.
        /// </summary>
        public Album() {}
        
        private string _id = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        private string _authorId = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "authorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string authorId
        {
            get { return _authorId; }
            set { _authorId = value; }
        }
        /// <summary>
        /// Repeated bytes: each byte[] becomes one separate length-delimited field 3 entry, so a
        /// reader rebuilds the same number of arrays in the same order; the arrays are not joined
        /// into one.
        /// </summary>
        private readonly List<byte[]> _content = new List<byte[]>();
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = "content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> content
        {
            get { return _content; }
        }

        /// <summary>
        /// Defaults to 100 rather than 0: a score of exactly 100 is not written and a missing field
        /// reads as 100, while a score of 0 is written.
        /// </summary>
        private double _finalScore = 100D;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "finalScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(100D)]
        public double finalScore
        {
            get { return _finalScore; }
            set { _finalScore = value; }
        }

        /// <summary>
        /// Uses -1 as its default, so -1 is omitted; 0 is written as a one-byte varint, and any
        /// other negative value such as -2 is sign-extended to 64 bits under TwosComplement and
        /// takes ten bytes.
        /// </summary>
        private int _finalGlobalRank = -1;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "finalGlobalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int finalGlobalRank
        {
            get { return _finalGlobalRank; }
            set { _finalGlobalRank = value; }
        }

        /// <summary>
        /// Same -1 default and encoding as finalGlobalRank, so an unset bracket rank costs no bytes
        /// on the wire.
        /// </summary>
        private int _finalBracketRank = -1;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "finalBracketRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int finalBracketRank
        {
            get { return _finalBracketRank; }
            set { _finalBracketRank = value; }
        }
        
        /// <summary>
        /// Empty string default; an empty or null key is not written and reads back as "".
        /// </summary>
        private string _bracketKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "bracketKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bracketKey
        {
            get { return _bracketKey; }
            set { _bracketKey = value; }
        }
        
        /// <summary>
        /// Defaults to 1, so a missing field reads as 1 and an explicit 0 is written.
        /// </summary>
        private double _baseSales = 1D;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = "baseSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1D)]
        public double baseSales
        {
            get { return _baseSales; }
            set { _baseSales = value; }
        }
        
        /// <summary>
        /// Default 1 matches its initializer: a weight of 1 is omitted, while 0 or any other value
        /// goes out as field 9.
        /// </summary>
        private int _bracketWeight = 1;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name = "bracketWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int bracketWeight
        {
            get { return _bracketWeight; }
            set { _bracketWeight = value; }
        }

        /// <summary>
        /// Only true is written, as field 10 with value 1; false matches the default and is
        /// omitted, so an absent field reads as false.
        /// </summary>
        private bool _banned = false;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = "banned", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool banned
        {
            get { return _banned; }
            set { _banned = value; }
        }

        /// <summary>
        /// Default 0 is omitted; other values are varints whose length grows with magnitude, e.g.
        /// 300 encodes as the two bytes 0xAC 0x02.
        /// </summary>
        private long _dateCreated = 0L;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = "dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((long)0)]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        /// <summary>
        /// Same encoding and 0 default as dateCreated, independent of it; nothing here keeps the
        /// two in any order.
        /// </summary>
        private long _dateLastUpdated = 0L;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name = "dateLastUpdated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((long)0)]
        public long dateLastUpdated
        {
            get { return _dateLastUpdated; }
            set { _dateLastUpdated = value; }
        }


        /// <summary>
        /// Another independent long with default 0, written only when non-zero.
        /// </summary>
        private long _datePublished = 0L;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = "datePublished", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((long)0)]
        public long datePublished
        {
            get { return _datePublished; }
            set { _datePublished = value; }
        }


        /// <summary>
        /// Default 0, so a zero index writes nothing and a missing field reads back as 0.
        /// </summary>
        private int _popularIndex = 0;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = "popularIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int popularIndex
        {
            get { return _popularIndex; }
            set { _popularIndex = value; }
        }

        /// <summary>
        /// Empty-string default; a reader cannot tell an empty name from an absent one.
        /// </summary>
        private string _songName = "";
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name = "songName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string songName
        {
            get { return _songName; }
            set { _songName = value; }
        }


        /// <summary>
        /// Plain string with "" default, encoded as UTF-8 length-delimited field 16 when non-empty.
        /// </summary>
        private string _genre = "";
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name = "genre", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string genre
        {
            get { return _genre; }
            set { _genre = value; }
        }

        /// <summary>
        /// Field 17, same default rule as bracketKey, with no code here relating the two keys.
        /// </summary>
        private string _globalKey = "";
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name = "globalKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string globalKey
        {
            get { return _globalKey; }
            set { _globalKey = value; }
        }

        /// <summary>
        /// Another -1 default: -1 is not written, and a missing field reads as -1, not 0.
        /// </summary>
        private int _finalVoteCounter = -1;
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name = "finalVoteCounter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int finalVoteCounter
        {
            get { return _finalVoteCounter; }
            set { _finalVoteCounter = value; }
        }

        /// <summary>
        /// Default 0, varint-encoded; non-negative values are written in one to five bytes.
        /// </summary>
        private int _projectSales = 0;
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name = "projectSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int projectSales
        {
            get { return _projectSales; }
            set { _projectSales = value; }
        }

        /// <summary>
        /// Fields 20 to 23 are four separate repeated byte lists with the same per-array encoding
        /// as content; each list keeps its own order and count.
        /// </summary>
        private readonly List<byte[]> _frameOne = new List<byte[]>();
        [global::ProtoBuf.ProtoMemberAttribute(20, Name = "frameOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> frameOne
        {
            get { return _frameOne; }
        }

        private readonly List<byte[]> _frameTwo = new List<byte[]>();
        [global::ProtoBuf.ProtoMemberAttribute(21, Name = "frameTwo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> frameTwo
        {
            get { return _frameTwo; }
        }

        private readonly List<byte[]> _frameThree = new List<byte[]>();
        [global::ProtoBuf.ProtoMemberAttribute(22, Name = "frameThree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> frameThree
        {
            get { return _frameThree; }
        }

        private readonly List<byte[]> _frameFour = new List<byte[]>();
        [global::ProtoBuf.ProtoMemberAttribute(23, Name = "frameFour", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<byte[]> frameFour
        {
            get { return _frameFour; }
        }
        
        /// <summary>
        /// Empty-string default; written only when it holds characters.
        /// </summary>
        private string _creatorName = "";
        [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name = "creatorName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string creatorName
        {
            get { return _creatorName; }
            set { _creatorName = value; }
        }

        /// <summary>
        /// Default -1, like the rank fields, so a count of 0 is written while -1 is omitted.
        /// </summary>
        private int _finalBracketAlbumCount = -1;
        [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name = "finalBracketAlbumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int finalBracketAlbumCount
        {
            get { return _finalBracketAlbumCount; }
            set { _finalBracketAlbumCount = value; }
        }
        
        /// <summary>
        /// Highest number used in Album is 26, so a new member needs 27 or above to avoid clashing
        /// with existing fields.
        /// </summary>
        private string _guildName = "";
        [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name = "guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        /// <summary>
        /// Holds fields numbered above 26, or any other undeclared numbers, that arrive from a
        /// sender with more members.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
 
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnalyticsDataV2")]
    public partial class AnalyticsDataV2 : global::ProtoBuf.IExtensible
    {
        public AnalyticsDataV2() {}
        
        /// <summary>
        /// The unqualified Environment is looked up in the AppProtos namespace before the System
        /// namespace imported by using System, so a same-named type in AppProtos takes precedence;
        /// PROD is the default and is not written.
        /// </summary>
        private Environment _analyticsEnvironment = Environment.PROD;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "analyticsEnvironment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Environment.PROD)]
        public Environment analyticsEnvironment
        {
            get { return _analyticsEnvironment; }
            set { _analyticsEnvironment = value; }
        }

        /// <summary>
        /// Set separately from analyticsEnvironment; both default to PROD, so a message with either
        /// set to PROD carries no field for that member.
        /// </summary>
        private Environment _receiptEnvironment = Environment.PROD;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "receiptEnvironment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Environment.PROD)]
        public Environment receiptEnvironment
        {
            get { return _receiptEnvironment; }
            set { _receiptEnvironment = value; }
        }
        
        /// <summary>
        /// Empty-string default; omitted when empty.
        /// </summary>
        private string _analyticsGameId = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "analyticsGameId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string analyticsGameId
        {
            get { return _analyticsGameId; }
            set { _analyticsGameId = value; }
        }
        
        /// <summary>
        /// Kept as a string with "" default; nothing here checks its format.
        /// </summary>
        private string _localCurrencyCode = "";
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "localCurrencyCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string localCurrencyCode
        {
            get { return _localCurrencyCode; }
            set { _localCurrencyCode = value; }
        }
        
        /// <summary>
        /// FixedSize writes the float as a fixed four-byte field 5; 0F is the default and is not
        /// written.
        /// </summary>
        private float _localCurrencyAmount = 0F;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "localCurrencyAmount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(0F)]
        public float localCurrencyAmount
        {
            get { return _localCurrencyAmount; }
            set { _localCurrencyAmount = value; }
        }

        /// <summary>
        /// Keeps unknown fields so newer analytics members survive a round trip through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppstoreIapValidationRequest")]
    public partial class AppstoreIapValidationRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries three strings plus two optional references, all of which start at their defaults
        /// after construction.
        /// </summary>
        public AppstoreIapValidationRequest() {}
        
        /// <summary>
        /// Empty string by default; an empty receipt is not written, so the reader sees "" and not
        /// null.
        /// </summary>
        private string _receipt = "";
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "receipt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string receipt
        {
            get { return _receipt; }
            set { _receipt = value; }
        }
        
        /// <summary>
        /// String default ""; omitted when empty.
        /// </summary>
        private string _transactionId = "";
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "transactionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string transactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }
        
        /// <summary>
        /// Same default rule; reads back as "" when absent.
        /// </summary>
        private string _productId = "";
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string productId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        
        /// <summary>
        /// Null until set, and then not written. When set, it is written as a nested
        /// length-delimited field whose own defaults apply, so an AnalyticsDataV2 left at all
        /// defaults goes out as field 4 with length 0 and reads back as a non-null object.
        /// </summary>
        private AnalyticsDataV2 _analyticsData = null;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "analyticsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AnalyticsDataV2 analyticsData
        {
            get { return _analyticsData; }
            set { _analyticsData = value; }
        }
        
        /// <summary>
        /// Null until set; a null identifier writes nothing and reads back as null.
        /// </summary>
        private IdentifierV2 _identifier = null;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "identifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IdentifierV2 identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        /// <summary>
        /// Keeps undeclared fields for this request, as in the other messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardPlayerRequest")]
    public partial class AwardPlayerRequest : global::ProtoBuf.IExtensible
    {
        public AwardPlayerRequest()
        {
        }

        /// <summary>
        /// Null by default and not written while null.
        /// </summary>
        private PayloadSecurity _payloadSecurity = null;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"payloadSecurity",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Repeated field 2, one length-delimited entry per Currency in list order; protobuf-net
        /// fills it through the getter, so an empty list writes nothing and a read into an existing
        /// instance appends.
        /// </summary>
        private readonly List<Currency> _awardedCurrencies = new List<Currency>();

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"awardedCurrencies",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Currency> awardedCurrencies
        {
            get { return _awardedCurrencies; }
        }

        /// <summary>
        /// Null until unknown fields need storing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardPlayerResponse")]
    public partial class AwardPlayerResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Constructed empty by protobuf-net; success starts false and currencies starts as an
        /// empty list.
        /// </summary>
        public AwardPlayerResponse()
        {
        }

        private PayloadSecurity _payloadSecurity = null;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"payloadSecurity",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Null when no error is set, in which case field 2 is not written.
        /// </summary>
        private Error _error = null;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"error",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// False equals the default and is not written, so a reader cannot tell an explicit false
        /// from an absent field; both read as false.
        /// </summary>
        private bool _success = false;

        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"success",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// Repeated field 4, filled through the getter like the other read-only lists; empty means
        /// no entries were sent.
        /// </summary>
        private readonly List<Currency> _currencies = new List<Currency>();

        [global::ProtoBuf.ProtoMemberAttribute(4, Name = @"currencies",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Currency> currencies
        {
            get { return _currencies; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Delegates to Extensible.GetExtensionObject with this class's own extension field, like
        /// the other messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AwardSubscriberRequest")]
    public partial class AwardSubscriberRequest : global::ProtoBuf.IExtensible
    {
        public AwardSubscriberRequest()
        {
        }

        private PayloadSecurity _payloadSecurity = null;

        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"payloadSecurity",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// A single optional Currency at field 2, unlike the list at field 2 of AwardPlayerRequest;
        /// null means nothing is written.
        /// </summary>
        private Currency _currency = null;

        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"currency",
            DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Currency currency
        {
            get { return _currency; }
            set { _currency = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Creates the extension buffer in the ref field only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
