/*
 * Declares protobuf-net contracts for the player save: plain classes whose tagged properties are
 * written and read by ProtoBuf's serializer. Some types nest others. QuestGoalData holds one
 * QuestOutcome, which holds lists of rewards, variable changes and events. SaveGroup holds
 * SaveSection entries whose payload is an opaque byte array. Every class keeps an extension slot,
 * so fields it does not declare survive a read and rewrite. The property bodies hold no logic. All
 * behaviour comes from the attributes, so the tag numbers and data formats are what existing save
 * bytes depend on.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
  /// <summary>
  /// Serializable also allows .NET runtime serialization, while ProtoContract lets protobuf-net
  /// handle the type. ProtoContract's Name is the message name in any schema exported from these
  /// attributes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"QuestGoalData")]
  public class QuestGoalData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// String fields start as string.Empty, not null. If a save omits the field, reading it back
    /// gives "" instead of null.
    /// </summary>
    private string _goalName = string.Empty;
    private string _localizedName = string.Empty;
    private string _goalShortHand = string.Empty;
    /// <summary>
    /// default(QuestOutcome) is null, so a goal has no outcome object until one is assigned or read
    /// from a save that contains field 4.
    /// </summary>
    private QuestOutcome _goalCompletionOutcome = default(QuestOutcome);
    private string _goalTypeName = string.Empty;
    /// <summary>
    /// A value of 0 equals the declared DefaultValue, so it is not written and is restored to 0
    /// from this field's default on read.
    /// </summary>
    private int _goalCompletionRequirement;
    private string _goalHashValue1 = string.Empty;
    private string _goalHashValue2 = string.Empty;
    /// <summary>
    /// The min and max pair is stored as two independent fields. Nothing here checks that min is no
    /// greater than max.
    /// </summary>
    private int _goalValueRangeMin;
    private int _goalValueRangeMax;
    private int _goalRevealIndex;
    /// <summary>
    /// Buffer for wire fields with tag numbers this class does not declare. It is filled on read
    /// and written back on save, so data from a newer layout is not lost by an older reader.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Tag 1, not the property name, identifies this field in the bytes. The property can be
    /// renamed freely, but changing or reusing a tag number makes existing saves decode into the
    /// wrong field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goalName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string goalName
    {
      get { return _goalName; }
      set { _goalName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"localizedName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string localizedName
    {
      get { return _localizedName; }
      set { _localizedName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goalShortHand", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string goalShortHand
    {
      get { return _goalShortHand; }
      set { _goalShortHand = value; }
    }
    /// <summary>
    /// DefaultValue(null) on a reference type means that when no outcome is assigned, nothing is
    /// written for tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goalCompletionOutcome", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
    public QuestOutcome goalCompletionOutcome
    {
      get { return _goalCompletionOutcome; }
      set { _goalCompletionOutcome = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"goalTypeName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string goalTypeName
    {
      get { return _goalTypeName; }
      set { _goalTypeName = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint. For example, 300 takes two bytes, but any
    /// negative value such as -1 is sign-extended and takes ten bytes, because no ZigZag encoding
    /// is used.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goalCompletionRequirement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int goalCompletionRequirement
    {
      get { return _goalCompletionRequirement; }
      set { _goalCompletionRequirement = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goalHashValue1", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string goalHashValue1
    {
      get { return _goalHashValue1; }
      set { _goalHashValue1 = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"goalHashValue2", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string goalHashValue2
    {
      get { return _goalHashValue2; }
      set { _goalHashValue2 = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"goalValueRangeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int goalValueRangeMin
    {
      get { return _goalValueRangeMin; }
      set { _goalValueRangeMin = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"goalValueRangeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int goalValueRangeMax
    {
      get { return _goalValueRangeMax; }
      set { _goalValueRangeMax = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"goalRevealIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int goalRevealIndex
    {
      get { return _goalRevealIndex; }
      set { _goalRevealIndex = value; }
    }
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls to reach the unknown-field buffer. With
    /// createIfMissing false it can return null when nothing was stored. With true it allocates the
    /// buffer into extensionObject through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Groups what applying a goal's result produces: rewards, variable changes and events, each as a
  /// repeated field.
  /// </summary>
  [Serializable, ProtoContract(Name = @"QuestOutcome")]
  public class QuestOutcome : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter. On deserialize, protobuf-net adds items to this
    /// instance, so merging into an existing object appends to the entries already present rather
    /// than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<QuestRewardData> _outcomeRewards = new global::System.Collections.Generic.List<QuestRewardData>();
    /// <summary>
    /// Repeated field with tag 1: each element is written as its own length-delimited
    /// QuestRewardData message, in list order. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"outcomeRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<QuestRewardData> outcomeRewards
    {
      get { return _outcomeRewards; }
    }

    private readonly global::System.Collections.Generic.List<QuestVarChangeData> _outcomeVarChanges = new global::System.Collections.Generic.List<QuestVarChangeData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"outcomeVarChanges", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<QuestVarChangeData> outcomeVarChanges
    {
      get { return _outcomeVarChanges; }
    }

    private readonly global::System.Collections.Generic.List<QuestEventData> _outcomeEvents = new global::System.Collections.Generic.List<QuestEventData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"outcomeEvents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<QuestEventData> outcomeEvents
    {
      get { return _outcomeEvents; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A reward entry pairs a string id with an integer amount.
  /// </summary>
  [Serializable, ProtoContract(Name = @"QuestRewardData")]
  public class QuestRewardData : global::ProtoBuf.IExtensible
  {
    private string _rewardId = string.Empty;
    /// <summary>
    /// The amount is an int in plain varint form. A negative amount is not rejected here and costs
    /// ten bytes on the wire.
    /// </summary>
    private int _rewardAmount;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int rewardAmount
    {
      get { return _rewardAmount; }
      set { _rewardAmount = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Top-level container for quest progress. Its only content is the activeQuests list, and an
  /// instance with an empty list serializes to zero bytes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"QuestSaveData")]
  public class QuestSaveData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only list that is filled in place on deserialize. The element type ActiveQuest is
    /// declared elsewhere.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActiveQuest> _activeQuests = new global::System.Collections.Generic.List<ActiveQuest>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activeQuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActiveQuest> activeQuests
    {
      get { return _activeQuests; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// One change to a named variable, given as a value and an integer changeType.
  /// </summary>
  [Serializable, ProtoContract(Name = @"QuestVarChangeData")]
  public class QuestVarChangeData : global::ProtoBuf.IExtensible
  {
    private string _variableName = string.Empty;
    private int _variableValue;
    /// <summary>
    /// changeType is a raw int with no enum behind it in this code. Its meaning depends on whatever
    /// code applies these changes, and 0 is never written because it equals the default.
    /// </summary>
    private int _changeType;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"variableName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string variableName
    {
      get { return _variableName; }
      set { _variableName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"variableValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int variableValue
    {
      get { return _variableValue; }
      set { _variableValue = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"changeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int changeType
    {
      get { return _changeType; }
      set { _changeType = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A named bundle of save sections, so several component payloads can be stored under one group
  /// name.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SaveGroup")]
  public class SaveGroup : global::ProtoBuf.IExtensible
  {
    private string _groupName = string.Empty;
    /// <summary>
    /// The sections keep the order they had in the list, because protobuf-net writes repeated
    /// elements in list order and reads them back appending in that order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SaveSection> _sections = new global::System.Collections.Generic.List<SaveSection>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string groupName
    {
      get { return _groupName; }
      set { _groupName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"sections", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SaveSection> sections
    {
      get { return _sections; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds one serialized component as an integer type tag plus its raw bytes. The bytes are
  /// carried unchanged, and reading them is left to whatever code maps typeId to a type.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SaveSection")]
  public class SaveSection : global::ProtoBuf.IExtensible
  {
    private int _typeId;
    /// <summary>
    /// Unlike the string fields, the byte array starts as null. An absent componentData field reads
    /// back as null, not as an empty array.
    /// </summary>
    private byte[] _componentData;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    /// <summary>
    /// Written as a length-delimited field when non-null. With DefaultValue(null), a null array is
    /// skipped, so code that reads this must handle null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"componentData", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
    public byte[] componentData
    {
      get { return _componentData; }
      set { _componentData = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Record of a song's final bracket result: album id, creation time, final bracket and global
  /// ranks, bracket size and an acknowledged flag.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SongFinishedBracketChangeMessageSaveData")]
  public class SongFinishedBracketChangeMessageSaveData : global::ProtoBuf.IExtensible
  {
    private string _albumID = string.Empty;
    /// <summary>
    /// A long in plain varint form. Its unit and epoch are not defined by this class.
    /// </summary>
    private long _dateCreated;
    private int _finalBracketRank;
    private int _finalGlobalRank;
    /// <summary>
    /// Booleans equal to false match DefaultValue(false) and are left out of the output. Only true
    /// costs bytes.
    /// </summary>
    private bool _acknowledged;
    private int _bracketSongCount;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finalBracketRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int finalBracketRank
    {
      get { return _finalBracketRank; }
      set { _finalBracketRank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"finalGlobalRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int finalGlobalRank
    {
      get { return _finalGlobalRank; }
      set { _finalGlobalRank = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acknowledged", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool acknowledged
    {
      get { return _acknowledged; }
      set { _acknowledged = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bracketSongCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int bracketSongCount
    {
      get { return _bracketSongCount; }
      set { _bracketSongCount = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Per-song state: text fields, sales, flags, a list of PromoProject entries, bracket data and a
  /// server-side sales figure.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SongInfo")]
  public class SongInfo : global::ProtoBuf.IExtensible
  {
    private string _songName = string.Empty;
    private string _songDescription1 = string.Empty;
    private string _songDescription2 = string.Empty;
    private int _songSales;
    private bool _isGeneric;
    private bool _isFinished;
    /// <summary>
    /// The projectCycle list is read-only like the others here and is appended to on deserialize.
    /// Its element type is declared elsewhere.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PromoProject> _projectCycle = new global::System.Collections.Generic.List<PromoProject>();
    private string _albumID = string.Empty;
    private int _bracketWeight;
    private string _bracketKey = string.Empty;
    /// <summary>
    /// A long, while songSales is an int. A value above int.MaxValue fits here but could not be
    /// held in songSales.
    /// </summary>
    private long _serverSideVoterSales;
    private string _globalKey = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"songName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string songName
    {
      get { return _songName; }
      set { _songName = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"songDescription1", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string songDescription1
    {
      get { return _songDescription1; }
      set { _songDescription1 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"songDescription2", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string songDescription2
    {
      get { return _songDescription2; }
      set { _songDescription2 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"songSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int songSales
    {
      get { return _songSales; }
      set { _songSales = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isGeneric", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool isGeneric
    {
      get { return _isGeneric; }
      set { _isGeneric = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isFinished", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool isFinished
    {
      get { return _isFinished; }
      set { _isFinished = value; }
    }
    /// <summary>
    /// Tag 7 sits between the scalar fields. Tags only need to be unique per message, and the wire
    /// order follows tag numbers, not property kinds.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"projectCycle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PromoProject> projectCycle
    {
      get { return _projectCycle; }
    }

    /// <summary>
    /// Other classes in this file also have an albumID string, but nothing here links or checks
    /// them. Any matching is done by the code that uses these types.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bracketWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int bracketWeight
    {
      get { return _bracketWeight; }
      set { _bracketWeight = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bracketKey", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string bracketKey
    {
      get { return _bracketKey; }
      set { _bracketKey = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"serverSideVoterSales", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long serverSideVoterSales
    {
      get { return _serverSideVoterSales; }
      set { _serverSideVoterSales = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"globalKey", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string globalKey
    {
      get { return _globalKey; }
      set { _globalKey = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Record of votes received for a song: new and current vote counts, server sales from votes, and
  /// expiry and acknowledgement flags.
  /// </summary>
  [Serializable, ProtoContract(Name = @"SongVoteReceivedMessage")]
  public class SongVoteReceivedMessage : global::ProtoBuf.IExtensible
  {
    private string _albumID = string.Empty;
    private long _dateCreated;
    private int _newVotes;
    private int _currentVotes;
    private bool _acknowledged;
    /// <summary>
    /// A long like serverSideVoterSales in SongInfo, but stored separately. This class keeps its
    /// own copy of the figure.
    /// </summary>
    private long _currentServerSalesFromVotes;
    private bool _songExpired;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"albumID", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string albumID
    {
      get { return _albumID; }
      set { _albumID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int newVotes
    {
      get { return _newVotes; }
      set { _newVotes = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currentVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int currentVotes
    {
      get { return _currentVotes; }
      set { _currentVotes = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"acknowledged", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool acknowledged
    {
      get { return _acknowledged; }
      set { _acknowledged = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currentServerSalesFromVotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
    public long currentServerSalesFromVotes
    {
      get { return _currentServerSalesFromVotes; }
      set { _currentServerSalesFromVotes = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"songExpired", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool songExpired
    {
      get { return _songExpired; }
      set { _songExpired = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Generic key and value string pair. Both default to "", so an empty key or value is not written
  /// and reads back as "".
  /// </summary>
  [Serializable, ProtoContract(Name = @"StringStringPair")]
  public class StringStringPair : global::ProtoBuf.IExtensible
  {
    private string _key = string.Empty;
    private string _value = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string value
    {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Top-level container for task state, holding only a list of ActiveCategory entries declared
  /// elsewhere.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TaskManagerSaveData")]
  public class TaskManagerSaveData : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ActiveCategory> _activeCategories = new global::System.Collections.Generic.List<ActiveCategory>();
    [global::ProtoBuf.ProtoMember(1, Name=@"activeCategories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActiveCategory> activeCategories
    {
      get { return _activeCategories; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Saved state of one task: a click count, remaining cooldown and two flags.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TaskSaveData")]
  public class TaskSaveData : global::ProtoBuf.IExtensible
  {
    private int _totalClicks;
    /// <summary>
    /// Unsigned, so the cooldown cannot be negative. Subtracting past zero in calling code would
    /// wrap around to a very large value instead of going below zero.
    /// </summary>
    private uint _cooldownLeft;
    private bool _isActive;
    private bool _isDisabled;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalClicks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int totalClicks
    {
      get { return _totalClicks; }
      set { _totalClicks = value; }
    }
    /// <summary>
    /// For a uint, TwosComplement is a plain varint. Values up to 127 take one byte and the largest
    /// uint takes five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cooldownLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
    public uint cooldownLeft
    {
      get { return _cooldownLeft; }
      set { _cooldownLeft = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isActive", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool isActive
    {
      get { return _isActive; }
      set { _isActive = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isDisabled", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
    public bool isDisabled
    {
      get { return _isDisabled; }
      set { _isDisabled = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A scheduled message entry with a start time, duration, source list file and index, text,
  /// hashtags, a fame value and an additionalEvents string.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TweetInfo")]
  public class TweetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Start time is a ulong varint. Its unit is not defined by this class, and 0 is treated as
    /// absent.
    /// </summary>
    private ulong _startTime;
    private uint _duration;
    private string _tweetListFile = string.Empty;
    private int _tweetListIndex;
    private string _body = string.Empty;
    private string _hashtags = string.Empty;
    /// <summary>
    /// The declaration order differs from the tag order (fame is tag 3, tweetListIndex tag 4). The
    /// ProtoMember numbers alone fix the wire layout.
    /// </summary>
    private float _fame;
    private string _additionalEvents = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
    public ulong startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
    public uint duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// FixedSize stores the float as four raw bytes whenever it is written. 0.0f matches the
    /// default and is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fame", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
    public float fame
    {
      get { return _fame; }
      set { _fame = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tweetListIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int tweetListIndex
    {
      get { return _tweetListIndex; }
      set { _tweetListIndex = value; }
    }
    /// <summary>
    /// Tag 5 for the file name, paired with tweetListIndex at tag 4. The index is a plain int, and
    /// nothing here checks it against the list's length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tweetListFile", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string tweetListFile
    {
      get { return _tweetListFile; }
      set { _tweetListFile = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string body
    {
      get { return _body; }
      set { _body = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hashtags", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string hashtags
    {
      get { return _hashtags; }
      set { _hashtags = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"additionalEvents", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string additionalEvents
    {
      get { return _additionalEvents; }
      set { _additionalEvents = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a single repeated field of IntIntPair entries declared elsewhere. Duplicate keys are not
  /// prevented, because a List keeps every entry it is given.
  /// </summary>
  [Serializable, ProtoContract(Name = @"VariableTable")]
  public class VariableTable : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The field is named _VarTable and the property VarTable, matching the wire name "VarTable".
    /// The wire name matters only for schema export, since the binary form uses tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<IntIntPair> _VarTable = new global::System.Collections.Generic.List<IntIntPair>();
    [global::ProtoBuf.ProtoMember(1, Name=@"VarTable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<IntIntPair> VarTable
    {
      get { return _VarTable; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A two-component integer vector used as a save contract. It has no arithmetic, and both
  /// components default to 0, which is not written.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Vector2")]
  public class Vector2 : global::ProtoBuf.IExtensible
  {
    private int _x;
    private int _y;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each coordinate is an int varint. Negative coordinates take ten bytes each under
    /// TwosComplement, while non-negative values below 128 take one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
