/*
 * Reply that returns a list of integer crib ids and an optional Error, with the envelope in field
 * 1. Here the list sits at field 2 and the error at field 3, unlike the other replies, which put
 * error at 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CribResponse")]
    public class CribResponse : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PayloadSecurity))]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private PayloadSecurity _payloadSecurity;

        /// <summary>
        /// Not marked packed, so each id is written as its own tag-2 varint. A negative id costs
        /// ten bytes because TwosComplement does not zigzag.
        /// </summary>
        [ProtoMember(2, Name="cribId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> cribId { get; } = new List<int>();

        [ProtoMember(3, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Error))]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private Error _error;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
