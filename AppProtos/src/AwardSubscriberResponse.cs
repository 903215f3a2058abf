/*
 * Carries the reply to an award request over protocol buffers: an envelope in field 1, an optional
 * error, a success flag and a currency value. Each property wraps a private field, and
 * protobuf-net maps it by the number in its ProtoMember attribute. Those numbers, not the property
 * names, must match what the peer sends.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="AwardSubscriberResponse")]
    public class AwardSubscriberResponse : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PayloadSecurity))]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Error))]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private Error _error;

        /// <summary>
        /// A false flag equals its DefaultValue and is left off the wire. A reader therefore sees
        /// false both when the sender set false and when it sent nothing.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private bool _success;

        [ProtoMember(4, IsRequired = false, Name="currency", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Currency))]
        public Currency currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private Currency _currency;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
