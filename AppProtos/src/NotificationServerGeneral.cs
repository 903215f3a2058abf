/*
 * Defines a protobuf-net message for a general server notification with id, priority, message,
 * creation time, time-to-live, title and a repeated parameter list. It follows the same pattern as
 * the other notification messages. Its scalars are optional, and their defaults match their
 * initial values, so unchanged values are omitted. It also has a getter-only list created up front
 * and an extension store for unrecognised fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
    [global::System.Serializable, ProtoContract(Name = @"NotificationServerGeneral")]
    public class NotificationServerGeneral : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
        public int id { get { return _id; } set { _id = value; } }
        private int _id;
        /// <summary>
        /// Priority starts at MEDIUM and its DefaultValue is also MEDIUM, so a MEDIUM priority is
        /// not written and a message lacking field 2 decodes as MEDIUM.
        /// </summary>
        private Priority _priority = Priority.MEDIUM;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(Priority.MEDIUM)]
        public Priority priority { get { return _priority; } set { _priority = value; } }

        private string _message = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string message { get { return _message; } set { _message = value; } }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated { get { return _dateCreated; } set { _dateCreated = value; } }
        private long _dateCreated;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timeToLive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long timeToLive { get { return _timeToLive; } set { _timeToLive = value; } }
        private long _timeToLive;

        /// <summary>
        /// Title uses field number 8; tags 6 and 7 are not declared in this class, and any such
        /// fields received are kept in the extension object instead of being dropped.
        /// </summary>
        private string _title = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string title { get { return _title; } set { _title = value; } }

        /// <summary>
        /// Field 9 parameters has no setter; callers fill it with Add, and decoding appends to it.
        /// </summary>
        private readonly List<string> _parameters = new List<string>();
        [global::ProtoBuf.ProtoMember(9, Name = @"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> parameters
        {
            get { return _parameters; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
