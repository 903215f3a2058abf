/*
 * Returns a list of Album entries under tag 3, plus a PayloadSecurity and an Error under tags 1
 * and 2, as a protobuf message written in tag order, not declaration order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"UpsertAlbumsResponse")]
    public class UpsertAlbumsResponse : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null. A response with no tag 3 decodes to an empty list, and decoding
        /// into an instance that already holds albums appends to them.
        /// </summary>
        private readonly List<Album> _albums = new List<Album>();
        [ProtoMember(3, Name=@"albums", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<Album> albums
        {
            get { return _albums; }
        }

        private PayloadSecurity _payloadSecurity;
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// Null by default and skipped while null, so comparing it with null shows whether an error
        /// came back.
        /// </summary>
        private Error _error;
        [ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
