/*
 * Defines a protobuf-net message for a server gift notification. It has a nested three-value gift
 * type enum and a repeated list of gift id strings, alongside the common id, message, timing,
 * title and parameter fields. The gift type defaults to EVENT in both its field initializer and
 * its DefaultValue, so EVENT is the value seen whenever field 2 is absent. Undeclared fields are
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
  [global::System.Serializable, ProtoContract(Name=@"NotificationServerGift")]
  public class NotificationServerGift : IExtensible
  {
    /// <summary>
    /// Values start at 1, so no member corresponds to 0; the enum is encoded by its numeric value,
    /// so LEADERBOARDGLOBAL goes on the wire as 3.
    /// </summary>
    [ProtoContract(Name = @"NotificationServerGiftType")]
    public enum NotificationServerGiftType
    {
      [ProtoEnum(Name=@"EVENT", Value=1)]
      EVENT = 1,
      [ProtoEnum(Name=@"LEADERBOARDBRACKET", Value=2)]
      LEADERBOARDBRACKET = 2,
      [ProtoEnum(Name=@"LEADERBOARDGLOBAL", Value=3)]
      LEADERBOARDGLOBAL = 3
    }

    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
    public int id { get { return _id; } set { _id = value; } }
    private int _id;

    /// <summary>
    /// Because EVENT is both the initial value and the declared default, setting EVENT writes
    /// nothing, while the other two types are written explicitly.
    /// </summary>
    private NotificationServerGiftType _giftType = NotificationServerGiftType.EVENT;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"giftType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(NotificationServerGiftType.EVENT)]
    public NotificationServerGiftType giftType { get { return _giftType; } set { _giftType = value; } }

    /// <summary>
    /// giftIds in field 3 and parameters in field 8 are separate repeated string lists; neither has
    /// a setter, so callers fill them with Add and decoding appends to them.
    /// </summary>
    private readonly List<string> _giftIds = new List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"giftIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> giftIds
    {
      get { return _giftIds; }
    }
  
    private string _message = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string message { get { return _message; } set { _message = value; } }

    /// <summary>
    /// dateCreated and timeToLive follow the same rule as the other longs here: 0 is the default
    /// and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated { get { return _dateCreated; } set { _dateCreated = value; } }
    private long _dateCreated;

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"timeToLive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
    public long timeToLive { get { return _timeToLive; } set { _timeToLive = value; } }
    private long _timeToLive;

    private string _title = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string title { get { return _title; } set { _title = value; } }

    private readonly List<string> _parameters = new List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> parameters
    {
      get { return _parameters; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
