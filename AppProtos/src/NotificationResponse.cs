/*
 * Defines the protobuf-net reply message: an optional PayloadSecurity in field 1 and an optional
 * Error in field 2, both null and not written when unset, with undeclared fields kept through the
 * extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace AppProtos
{
    [global::System.Serializable, ProtoContract(Name = @"NotificationResponse")]
    public class NotificationResponse : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity { get { return _payloadSecurity; } set { _payloadSecurity = value; } }
        private PayloadSecurity _payloadSecurity;
        /// <summary>
        /// Error uses an auto-property; a null value means field 2 is absent from the encoded
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(null)]
        public Error error { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
