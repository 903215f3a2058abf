/*
 * Request carrying a zenmetorId in field 2 and the envelope in field 1, the same two-field layout
 * as CheckUserSubscrRequest and DisplayUserRequest.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CribRequest")]
    public class CribRequest : IExtensible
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
        /// An empty id is the default and is not written, so the receiver cannot tell an empty id
        /// from a missing one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        private string _zenmetorId = "";

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
