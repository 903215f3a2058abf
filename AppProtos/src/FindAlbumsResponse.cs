/*
 * Reply that returns the envelope, an optional Error and a list of Album messages in field 3.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="FindAlbumsResponse")]
    public class FindAlbumsResponse : IExtensible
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
        /// Each Album is written as its own length-prefixed tag-3 entry in list order. Decoded
        /// albums are appended to this list, which is never null even when none came back.
        /// </summary>
        [ProtoMember(3, Name="albums", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Album> albums { get; } = new List<Album>();

        private IExtension extensionObject;
        /// <summary>
        /// Returns the stored unknown-field data, creating the holder only if createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
