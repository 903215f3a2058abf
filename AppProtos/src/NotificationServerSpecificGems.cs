/*
 * Defines a protobuf-net message for a notification from one sender to a list of receivers that
 * also carries currency data. It has the same id, sender, receiver, message, source and timing
 * fields as the plain specific notification. It adds a currency amount and name, a transaction id,
 * a passthrough string, a title and parameters. Each scalar is optional with a default equal to
 * its initial value, so zero amounts and empty strings are left off the wire. Undeclared fields
 * are held in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
  [global::System.Serializable, ProtoContract(Name=@"NotificationServerSpecificGems")]
  public class NotificationServerSpecificGems : IExtensible
  {

    private string _id = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string id { get { return _id; } set { _id = value; } }

    private string _senderId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string senderId { get { return _senderId; } set { _senderId = value; } }
  
    /// <summary>
    /// Readonly list created with the object; receivers are added with Add, and decoding appends
    /// one entry per received field 3.
    /// </summary>
    private readonly List<string> _receiverIds = new List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"receiverIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> receiverIds
    {
      get { return _receiverIds; }
    }

    private string _message = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string message { get { return _message; } set { _message = value; } }

    private SourceType _source = SourceType.ORIGINAL;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(SourceType.ORIGINAL)]
    public SourceType source { get { return _source; } set { _source = value; } }

    private string _senderName = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"senderName", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string senderName { get { return _senderName; } set { _senderName = value; } }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated { get { return _dateCreated; } set { _dateCreated = value; } }
    private long _dateCreated;

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"timeToLive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
    public long timeToLive { get { return _timeToLive; } set { _timeToLive = value; } }
    private long _timeToLive;

    /// <summary>
    /// Declared before currencyName but assigned tag 10, while currencyName has tag 9. protobuf-net
    /// pairs fields by these numbers, not by declaration order, so changing a tag breaks
    /// compatibility with existing encoded data. An amount of 0 is not written, and negative
    /// amounts take ten bytes as TwosComplement varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"currencyAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
    public long currencyAmount { get { return _currencyAmount; } set { _currencyAmount = value; } }
    private long _currencyAmount;

    private string _currencyName = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"currencyName", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string currencyName { get { return _currencyName; } set { _currencyName = value; } }

    /// <summary>
    /// transactionId and passthrough are opaque strings to this class, which does not parse them;
    /// an empty value of either is omitted.
    /// </summary>
    private string _transactionId = string.Empty;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"transactionId", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string transactionId { get { return _transactionId; } set { _transactionId = value; } }

    private string _passthrough = string.Empty;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"passthrough", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string passthrough { get { return _passthrough; } set { _passthrough = value; } }

    private string _title = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
    public string title { get { return _title; } set { _title = value; } }

    /// <summary>
    /// parameters takes tag 14, and tags 1 to 14 are all in use in this message.
    /// </summary>
    private readonly List<string> _parameters = new List<string>();
    [global::ProtoBuf.ProtoMember(14, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> parameters
    {
      get { return _parameters; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
