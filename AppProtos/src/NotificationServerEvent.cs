/*
 * Defines a protobuf-net message for a server event notification: numeric id, string event id,
 * start and end times, creation time, time-to-live, title, message text and a repeated list of
 * parameter strings. Every scalar has a declared default that matches its initial value, so unset
 * fields are left off the wire and decode back to the same zero or empty value. Numeric fields use
 * the TwosComplement data format, which encodes them as plain varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
    [global::System.Serializable, ProtoContract(Name = @"NotificationServerEvent")]
    public class NotificationServerEvent : IExtensible
    {
        /// <summary>
        /// With DefaultValue 0, an id of 0 is never written and cannot be told apart from a missing
        /// id after decoding; negative ids take ten bytes as TwosComplement varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
        public int id { get { return _id; } set { _id = value; } }
        private int _id;

        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so an absent field 2 decodes to an
        /// empty string rather than null.
        /// </summary>
        private string _eventId = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"eventId", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string eventId { get { return _eventId; } set { _eventId = value; } }

        /// <summary>
        /// startDate and endDate are longs whose unit this class does not fix; a value of 0 equals
        /// the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"startDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long startDate { get { return _startDate; } set { _startDate = value; } }
        private long _startDate;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long endDate { get { return _endDate; } set { _endDate = value; } }
        private long _endDate;

        private string _message = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string message { get { return _message; } set { _message = value; } }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated { get { return _dateCreated; } set { _dateCreated = value; } }
        private long _dateCreated;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"timeToLive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
        public long timeToLive { get { return _timeToLive; } set { _timeToLive = value; } }
        private long _timeToLive;

        private string _title = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
        public string title { get { return _title; } set { _title = value; } }

        /// <summary>
        /// Field 9 is repeated, with one wire entry per string; decoding appends them in the order
        /// received.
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
