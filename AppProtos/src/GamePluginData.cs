/*
 * Declares the protobuf-net message contracts for player profiles, a reduced public profile, feed
 * entries and an album vote request/response pair, plus the enums these messages and their peers
 * use. A protobuf-net serializer reads and writes each class by its ProtoMember tag numbers;
 * property names and declaration order do not affect the bytes. The classes hold no logic beyond
 * plain get/set, so every rule about values lives in the attributes. Each message keeps its own
 * extension object, so it can carry fields it does not declare. Nothing is shared between
 * instances.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace AppProtos
{
  /// <summary>
  /// The full player record, with tags 1 through 44. Renaming a property or moving it in the file
  /// is harmless, but changing a tag number or DataFormat changes the wire layout. If that happens,
  /// bytes written before the change decode into the wrong members or are dropped.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"User")]
  public class User : IExtensible
  {

    /// <summary>
    /// String members start as "" and are marked DefaultValue(""), so protobuf-net leaves an empty
    /// string out of the output. A message without this tag reads back as "", not null, so empty
    /// and absent cannot be told apart after a round trip.
    /// </summary>
    private string _zenmetorId = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = DataFormat.Default)]
    public string zenmetorId
    {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    private string _gameVersion = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"gameVersion", DataFormat = DataFormat.Default)]
    public string gameVersion
    {
      get { return _gameVersion; }
      set { _gameVersion = value; }
    }

    /// <summary>
    /// A long with TwosComplement is written as a plain varint. 0 is omitted because of
    /// DefaultValue, a small positive value takes a few bytes, and any negative value takes ten
    /// bytes. No range or unit is checked here.
    /// </summary>
    private long _dateCreated = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(3, IsRequired = false, Name=@"dateCreated", DataFormat = DataFormat.TwosComplement)]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }

    private long _dateLastUpdated = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(4, IsRequired = false, Name=@"dateLastUpdated", DataFormat = DataFormat.TwosComplement)]
    public long dateLastUpdated
    {
      get { return _dateLastUpdated; }
      set { _dateLastUpdated = value; }
    }

    private string _username = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(5, IsRequired = false, Name=@"username", DataFormat = DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }


    /// <summary>
    /// False equals the declared default, so it is never written. A reader missing tag 6 gets false
    /// from the initializer.
    /// </summary>
    private bool _isBoy = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [ProtoMember(6, IsRequired = false, Name=@"isBoy", DataFormat = DataFormat.Default)]
    public bool isBoy
    {
      get { return _isBoy; }
      set { _isBoy = value; }
    }
    /// <summary>
    /// As an example of the TwosComplement varint, 300 is written as the two bytes 0xAC 0x02 after
    /// the key, while -1 costs ten bytes. Zero is skipped entirely.
    /// </summary>
    private int _style = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"style", DataFormat = DataFormat.TwosComplement)]
    public int style
    {
      get { return _style; }
      set { _style = value; }
    }
    private int _fame = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"fame", DataFormat = DataFormat.TwosComplement)]
    public int fame
    {
      get { return _fame; }
      set { _fame = value; }
    }


    private string _guildName = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(9, IsRequired = false, Name=@"guildName", DataFormat = DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }

    /// <summary>
    /// There is no initializer, but an int field starts at 0, which matches
    /// DefaultValue(default(int)). Zero is therefore never sent, and a missing tag 10 also reads as
    /// 0.
    /// </summary>
    private int _energy;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name = @"energy", DataFormat = DataFormat.TwosComplement)]
    public int energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    private long _xp = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(11, IsRequired=false, Name=@"xp", DataFormat = DataFormat.TwosComplement)]
    public long xp
    {
      get { return _xp; }
      set { _xp = value; }
    }
    private int _level = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(12, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// The currency members are independent longs. Any value, including a negative one, is stored
    /// and sent as is, because nothing in this class clamps, totals or validates them.
    /// </summary>
    private long _softCurrency = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(13, IsRequired=false, Name=@"softCurrency", DataFormat = DataFormat.TwosComplement)]
    public long softCurrency
    {
      get { return _softCurrency; }
      set { _softCurrency = value; }
    }
    private long _hardCurrency = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(14, IsRequired=false, Name=@"hardCurrency", DataFormat = DataFormat.TwosComplement)]
    public long hardCurrency
    {
      get { return _hardCurrency; }
      set { _hardCurrency = value; }
    }
    /// <summary>
    /// Stored as a plain int with no restriction on its values. Like the other ints, a value of 0
    /// is omitted from the output.
    /// </summary>
    private int _banned;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(15, IsRequired = false, Name = @"banned", DataFormat = DataFormat.TwosComplement)]
    public int banned
    {
      get { return _banned; }
      set { _banned = value; }
    }

    /// <summary>
    /// The byte array members have no initializer, so they start null, and DefaultValue(null) keeps
    /// null out of the output. A message lacking tags 16 to 21 leaves these properties null, so
    /// callers must check for null before reading them. This class treats the bytes as opaque and
    /// never parses them.
    /// </summary>
    private byte[] _clothingInfo;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(16, IsRequired=false, Name=@"clothingInfo", DataFormat = DataFormat.Default)]
    public byte[] clothingInfo
    {
      get { return _clothingInfo; }
      set { _clothingInfo = value; }
    }
    private byte[] _currentClothing;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(17, IsRequired=false, Name=@"currentClothing", DataFormat = DataFormat.Default)]
    public byte[] currentClothing
    {
      get { return _currentClothing; }
      set { _currentClothing = value; }
    }
    private byte[] _questData;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(18, IsRequired=false, Name=@"questData", DataFormat = DataFormat.Default)]
    public byte[] questData
    {
      get { return _questData; }
      set { _questData = value; }
    }
    private byte[] _projectData;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(19, IsRequired=false, Name=@"projectData", DataFormat = DataFormat.Default)]
    public byte[] projectData
    {
      get { return _projectData; }
      set { _projectData = value; }
    }
    private byte[] _npcData;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(20, IsRequired=false, Name=@"npcData", DataFormat = DataFormat.Default)]
    public byte[] npcData
    {
      get { return _npcData; }
      set { _npcData = value; }
    }
    /// <summary>
    /// Uses the same null and omission rules as the byte arrays above. Whatever format the bytes
    /// hold is decided outside this class.
    /// </summary>
    private byte[] _gameSave;
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    [ProtoMember(21, IsRequired=false, Name=@"gameSave", DataFormat = DataFormat.Default)]
    public byte[] gameSave
    {
      get { return _gameSave; }
      set { _gameSave = value; }
    }


    /// <summary>
    /// The repeated members are readonly lists with getters only. protobuf-net fills them by
    /// calling Add on the existing instance, so they are never null. To replace the contents, a
    /// caller clears the list and adds items. An empty list writes nothing, order is kept, and
    /// duplicates are sent as they are.
    /// </summary>
    private readonly List<string> _friends = new List<string>();
    [ProtoMember(22, Name=@"friends", DataFormat = DataFormat.Default)]
    public List<string> friends
    {
      get { return _friends; }
    }
        /// <summary>
        /// The enum is written as the varint of its numeric value under tag 23. Because of
        /// DefaultValue(OnlineStatus.ONLINE), the serializer skips writing the member whenever it
        /// equals ONLINE.
        /// </summary>
        private OnlineStatus _status;
        [global::System.ComponentModel.DefaultValue(OnlineStatus.ONLINE)]
        [ProtoMember(23, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public OnlineStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _streetCredValue = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(24, IsRequired = false, Name = @"streetCredValue", DataFormat = DataFormat.TwosComplement)]
        public int streetCredValue
        {
            get { return _streetCredValue; }
            set { _streetCredValue = value; }
        }
        /// <summary>
        /// Tags 25 to 29 are five separate string lists. Nothing in this class stops one entry from
        /// appearing in more than one list or several times in the same list.
        /// </summary>
        private readonly List<string> _relationTypeOne = new List < string>();
        [ProtoMember(25, Name = @"relationTypeOne", DataFormat = DataFormat.Default)]
        public List<string> relationTypeOne
        {
            get { return _relationTypeOne; }
        }
        private readonly List<string> _relationTypeTwo = new List<string>();
        [ProtoMember(26, Name = @"relationTypeTwo", DataFormat = DataFormat.Default)]
        public List<string> relationTypeTwo
        {
            get { return _relationTypeTwo; }
        }
        private readonly List<string> _relationTypeThree = new List<string>();
        [ProtoMember(27, Name = @"relationTypeThree", DataFormat = DataFormat.Default)]
        public List<string> relationTypeThree
        {
            get { return _relationTypeThree; }
        }
        private readonly List<string> _relationTypeFour = new List<string>();
        [ProtoMember(28, Name = @"relationTypeFour", DataFormat = DataFormat.Default)]
        public List<string> relationTypeFour
        {
            get { return _relationTypeFour; }
        }
        private readonly List<string> _relationTypeFive = new List<string>();
        [ProtoMember(29, Name = @"relationTypeFive", DataFormat = DataFormat.Default)]
        public List<string> relationTypeFive
        {
            get { return _relationTypeFive; }
        }
        /// <summary>
        /// Free-text strings with no length limit enforced here. An empty value is not written.
        /// </summary>
        private string _description = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(30, IsRequired = false, Name = @"description", DataFormat = DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _motto = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(31, IsRequired = false, Name = @"motto", DataFormat = DataFormat.Default)]
        public string motto
        {
            get { return _motto; }
            set { _motto = value; }
        }
        private int _fans = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(32, IsRequired = false, Name = @"fans", DataFormat = DataFormat.TwosComplement)]
        public int fans
        {
            get { return _fans; }
            set { _fans = value; }
        }
        /// <summary>
        /// Tag 34 follows tag 32 because tag 33 belongs to cribId, which is declared further down.
        /// protobuf-net writes members in tag order, so this gap in the file is harmless.
        /// </summary>
        private long _awardableEventCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(34, IsRequired = false, Name = @"awardableEventCurrency", DataFormat = DataFormat.TwosComplement)]
        public long awardableEventCurrency
        {
            get { return _awardableEventCurrency; }
            set { _awardableEventCurrency = value; }
        }
        private long _thirdCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(35, IsRequired = false, Name = @"thirdCurrency", DataFormat = DataFormat.TwosComplement)]
        public long thirdCurrency
        {
            get { return _thirdCurrency; }
            set { _thirdCurrency = value; }
        }
        private long _guildCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(36, IsRequired = false, Name = @"guildCurrency", DataFormat = DataFormat.TwosComplement)]
        public long guildCurrency
        {
            get { return _guildCurrency; }
            set { _guildCurrency = value; }
        }
        private long _eventCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(37, IsRequired = false, Name = @"eventCurrency", DataFormat = DataFormat.TwosComplement)]
        public long eventCurrency
        {
            get { return _eventCurrency; }
            set { _eventCurrency = value; }
        }
        /// <summary>
        /// Tags 38 to 41 are separate longs. The class keeps no link or sum between them and the
        /// currency members at tags 13, 14, 35, 36 and 37, so any such relation has to be kept by
        /// whatever code sets them.
        /// </summary>
        private long _awardableSoftCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(38, IsRequired = false, Name = @"awardableSoftCurrency", DataFormat = DataFormat.TwosComplement)]
        public long awardableSoftCurrency
        {
            get { return _awardableSoftCurrency; }
            set { _awardableSoftCurrency = value; }
        }
        private long _awardableHardCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(39, IsRequired = false, Name = @"awardableHardCurrency", DataFormat = DataFormat.TwosComplement)]
        public long awardableHardCurrency
        {
            get { return _awardableHardCurrency; }
            set { _awardableHardCurrency = value; }
        }
        private long _awardableThirdCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(40, IsRequired = false, Name = @"awardableThirdCurrency", DataFormat = DataFormat.TwosComplement)]
        public long awardableThirdCurrency
        {
            get { return _awardableThirdCurrency; }
            set { _awardableThirdCurrency = value; }
        }
        private long _awardableGuildCurrency = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(41, IsRequired = false, Name = @"awardableGuildCurrency", DataFormat = DataFormat.TwosComplement)]
        public long awardableGuildCurrency
        {
            get { return _awardableGuildCurrency; }
            set { _awardableGuildCurrency = value; }
        }
        /// <summary>
        /// cribId uses tag 33 even though it is declared after tag 41. The list is not marked
        /// IsPacked, so each int gets its own key and varint. For example, three ids produce three
        /// tagged entries on the wire.
        /// </summary>
        private readonly List<int> _cribId = new List<int>();
        [ProtoMember(33, Name = @"cribId", DataFormat = DataFormat.TwosComplement)]
        public List<int> cribId
        {
            get { return _cribId; }
        }

        /// <summary>
        /// This list uses the same unpacked int encoding as cribId. Nothing here checks the ids
        /// against cribId or removes duplicates.
        /// </summary>
        private readonly List<int> _lockedCribId = new List<int>();
        [ProtoMember(42, Name = @"lockedCribId", DataFormat = DataFormat.TwosComplement)]
        public List<int> lockedCribId
        {
            get { return _lockedCribId; }
        }

        /// <summary>
        /// The list is written as repeated strings under tag 43, in insertion order.
        /// </summary>
        private readonly List<string> _blackList = new List<string>();
        [ProtoMember(43, Name = @"blackList", DataFormat = DataFormat.Default)]
        public List<string> blackList
        {
            get { return _blackList; }
        }

        /// <summary>
        /// False is the default and is not written, so a reader sees false both for an explicit
        /// false and for a missing tag 44.
        /// </summary>
        private bool _cheater = default(bool);
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [ProtoMember(44, IsRequired = false, Name = @"cheater", DataFormat = DataFormat.Default)]
        public bool cheater
        {
            get { return _cheater; }
            set { _cheater = value; }
        }

    /// <summary>
    /// Holds any fields whose tags this class does not declare, so data from a peer with more
    /// fields survives being read and written again. Extensible.GetExtensionObject creates the
    /// object lazily only when createIfMissing is true. The explicit interface implementation keeps
    /// the method off User's public surface.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A subset of User's members under its own numbering, tags 1 to 19. The tags do not line up with
  /// User: tag 2 is username here but gameVersion in User. Bytes of a User decoded as UserBaseInfo
  /// would therefore place gameVersion into username, so values have to be copied member by member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserBaseInfo")]
  public class UserBaseInfo : global::ProtoBuf.IExtensible
  {

    private string _zenmetorId = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zenmetorId
    {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    private string _username = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }


    /// <summary>
    /// Tag 3 here corresponds to User's tag 6, and the same false-is-omitted rule applies.
    /// </summary>
    private bool _isBoy = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [ProtoMember(3, IsRequired = false, Name=@"isBoy", DataFormat = DataFormat.Default)]
    public bool isBoy
    {
      get { return _isBoy; }
      set { _isBoy = value; }
    }
    private int _style = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"style", DataFormat = DataFormat.TwosComplement)]
    public int style
    {
      get { return _style; }
      set { _style = value; }
    }
    private int _fame = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"fame", DataFormat = DataFormat.TwosComplement)]
    public int fame
    {
      get { return _fame; }
      set { _fame = value; }
    }


    private string _guildName = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(6, IsRequired = false, Name=@"guildName", DataFormat = DataFormat.Default)]
    public string guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    private string _description = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(7, IsRequired = false, Name=@"description", DataFormat = DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
        private string _motto = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(8, IsRequired = false, Name = @"motto", DataFormat = DataFormat.Default)]
        public string motto
        {
            get { return _motto; }
            set { _motto = value; }
        }
        /// <summary>
        /// The same DefaultValue(OnlineStatus.ONLINE) rule as in User applies, but under tag 9, so
        /// an ONLINE value is not written.
        /// </summary>
        private OnlineStatus _status;
        [global::System.ComponentModel.DefaultValue(OnlineStatus.ONLINE)]
        [ProtoMember(9, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public OnlineStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// This list uses tag 10 here, against tag 33 in User. The repeated ints are unpacked, with
        /// one key per element.
        /// </summary>
        private readonly List<int> _cribId = new List<int>();
        [ProtoMember(10, Name = @"cribId", DataFormat = DataFormat.TwosComplement)]
        public List<int> cribId
        {
            get { return _cribId; }
        }
        private int _fans = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name = @"fans", DataFormat = DataFormat.TwosComplement)]
        public int fans
        {
            get { return _fans; }
            set { _fans = value; }
        }
        private int _streetCredValue = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(12, IsRequired = false, Name = @"streetCredValue", DataFormat = DataFormat.TwosComplement)]
        public int streetCredValue
        {
            get { return _streetCredValue; }
            set { _streetCredValue = value; }
        }
        /// <summary>
        /// Tags 13 to 17 hold the five relation lists in the same order as User's tags 25 to 29,
        /// but under different numbers.
        /// </summary>
        private readonly List<string> _relationTypeOne = new List<string>();
        [ProtoMember(13, Name = @"relationTypeOne", DataFormat = DataFormat.Default)]
        public List<string> relationTypeOne
        {
            get { return _relationTypeOne; }
        }
        private readonly List<string> _relationTypeTwo = new List<string>();
        [ProtoMember(14, Name = @"relationTypeTwo", DataFormat = DataFormat.Default)]
        public List<string> relationTypeTwo
        {
            get { return _relationTypeTwo; }
        }
        private readonly List<string> _relationTypeThree = new List<string>();
        [ProtoMember(15, Name = @"relationTypeThree", DataFormat = DataFormat.Default)]
        public List<string> relationTypeThree
        {
            get { return _relationTypeThree; }
        }
        private readonly List<string> _relationTypeFour = new List<string>();
        [ProtoMember(16, Name = @"relationTypeFour", DataFormat = DataFormat.Default)]
        public List<string> relationTypeFour
        {
            get { return _relationTypeFour; }
        }
        private readonly List<string> _relationTypeFive = new List<string>();
        [ProtoMember(17, Name = @"relationTypeFive", DataFormat = DataFormat.Default)]
        public List<string> relationTypeFive
        {
            get { return _relationTypeFive; }
        }

        /// <summary>
        /// Tag 18 here corresponds to User's tag 42. The list is readonly and filled by Add, like
        /// the other lists.
        /// </summary>
        private readonly List<int> _lockedCribId = new List<int>();
        [ProtoMember(18, Name = @"lockedCribId", DataFormat = DataFormat.TwosComplement)]
        public List<int> lockedCribId
        {
            get { return _lockedCribId; }
        }

        private readonly List<string> _blackList = new List<string>();
        [ProtoMember(19, Name = @"blackList", DataFormat = DataFormat.Default)]
        public List<string> blackList
        {
            get { return _blackList; }
        }
        /// <summary>
        /// Keeps unknown fields for a later write, the same way as the extension object in User.
        /// </summary>
        private IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A feed entry. It holds an author id and name, a type, a list of opaque payloads and a creation
  /// time.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserFeed")]
  public class UserFeed : global::ProtoBuf.IExtensible
  {

    private string _zenmetorId = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zenmetorId
    {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }

    private string _username = "";
    [global::System.ComponentModel.DefaultValue(""), ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }

    /// <summary>
    /// Starts as GENERAL and is marked DefaultValue(GENERAL), so GENERAL is never written and a
    /// reader without tag 3 gets GENERAL from the initializer. The enum has no member with value 0,
    /// so this initializer is what keeps a new instance on a named value.
    /// </summary>
    private UserFeed.FeedType _type = UserFeed.FeedType.GENERAL;
    [global::System.ComponentModel.DefaultValue(UserFeed.FeedType.GENERAL)]
    [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public UserFeed.FeedType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Each byte array is sent as its own length-delimited entry under tag 4, in list order. The
    /// list itself is never null.
    /// </summary>
    private readonly List<byte[]> _content = new List<byte[]>();
    [global::ProtoBuf.ProtoMember(4, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<byte[]> content
    {
      get { return _content; }
    }
    private long _dateCreated = default(long);
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(5, IsRequired = false, Name=@"dateCreated", DataFormat = DataFormat.TwosComplement)]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// A nested enum, referenced as UserFeed.FeedType. Its only member, GENERAL, is sent as the
    /// varint 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FeedType")]
    public enum FeedType
    {

      [global::ProtoBuf.ProtoEnum(Name=@"GENERAL", Value=1)]
      GENERAL = 1
    }
  }

  /// <summary>
  /// The request pairs an optional nested payloadSecurity message with a list of album ids.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"VoteAlbumsRequest")]
  public class VoteAlbumsRequest : IExtensible
  {

    /// <summary>
    /// Starts as null, and DefaultValue(null) keeps a null value out of the output. A reader
    /// without tag 1 therefore sees null.
    /// </summary>
    private PayloadSecurity _payloadSecurity = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
    public PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    /// <summary>
    /// Repeated strings under tag 2. Duplicates and order are kept exactly as added.
    /// </summary>
    private readonly List<string> _albumIds = new List<string>();
    [ProtoMember(2, Name=@"albumIds", DataFormat = DataFormat.Default)]
    public List<string> albumIds
    {
      get { return _albumIds; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only payloadSecurity and error are declared. Both stay null when their tags are missing from
  /// the input, so readers have to check each one.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"VoteAlbumsResponse")]
  public class VoteAlbumsResponse : IExtensible
  {

    private PayloadSecurity _payloadSecurity = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
    public PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    private Error _error = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
    public Error error
    {
      get { return _error; }
      set { _error = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// ProtoEnum Value fixes the number sent for each member. Because the values start at 1,
  /// default(DeviceType) is 0, which names no member.
  /// </summary>
  [ProtoContract(Name=@"DeviceType")]
  public enum DeviceType
  {

    [ProtoEnum(Name=@"ios", Value=1)]
    ios = 1,

    [ProtoEnum(Name=@"android", Value=2)]
    android = 2
  }

  /// <summary>
  /// Inside namespace AppProtos, an unqualified Environment resolves to this enum instead of
  /// System.Environment, even with using System in place. Code here that needs the framework class
  /// must write System.Environment.
  /// </summary>
  [ProtoContract(Name=@"Environment")]
  public enum Environment
  {

    [ProtoEnum(Name=@"PROD", Value=1)]
    PROD = 1,

    [ProtoEnum(Name=@"SANDBOX", Value=2)]
    SANDBOX = 2,

    [ProtoEnum(Name=@"QA", Value=3)]
    QA = 3
  }

  /// <summary>
  /// The numbers 1 to 13 are what goes on the wire, so changing or reusing one changes its meaning
  /// for any peer already using that number. A new code needs a new number, such as 14.
  /// </summary>
  [ProtoContract(Name=@"ErrorCode")]
  public enum ErrorCode
  {

    [ProtoEnum(Name=@"BAD_REQUEST_PARAM", Value=1)]
    BAD_REQUEST_PARAM = 1,

    [ProtoEnum(Name=@"UNSUPPORTED_STORE", Value=2)]
    UNSUPPORTED_STORE = 2,

    [ProtoEnum(Name=@"GAME_NOT_FOUND", Value=3)]
    GAME_NOT_FOUND = 3,

    [ProtoEnum(Name=@"COULD_NOT_PARSE_RECEIPT", Value=4)]
    COULD_NOT_PARSE_RECEIPT = 4,

    [ProtoEnum(Name=@"COULD_NOT_COMMUNICATE_WITH_STORE", Value=5)]
    COULD_NOT_COMMUNICATE_WITH_STORE = 5,

    [ProtoEnum(Name=@"ERROR_FROM_STORE", Value=6)]
    ERROR_FROM_STORE = 6,

    [ProtoEnum(Name=@"DATABASE_ERROR", Value=7)]
    DATABASE_ERROR = 7,

    [ProtoEnum(Name=@"UNKNOWN_ERROR", Value=8)]
    UNKNOWN_ERROR = 8,

    [ProtoEnum(Name=@"PLAYER_MISMATCH", Value=9)]
    PLAYER_MISMATCH = 9,

    [ProtoEnum(Name=@"DATA_MISMATCH", Value=10)]
    DATA_MISMATCH = 10,

    [ProtoEnum(Name=@"RECEIPT_NOT_VALIDATED", Value=11)]
    RECEIPT_NOT_VALIDATED = 11,

    [ProtoEnum(Name=@"RECEIPT_INVALID", Value=12)]
    RECEIPT_INVALID = 12,

    [ProtoEnum(Name=@"RECEIPT_ALREADY_CONSUMED", Value=13)]
    RECEIPT_ALREADY_CONSUMED = 13
  }

}
