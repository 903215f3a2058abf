/*
 * Request carrying the envelope and a list of album ids in field 2.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CheckVotesRequest")]
    public class CheckVotesRequest : IExtensible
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
        /// The list is created with the object and has no setter, so it is never null. protobuf-net
        /// adds decoded ids to it and writes each entry under tag 2. An empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name="albumIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> albumIds { get; } = new List<string>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
