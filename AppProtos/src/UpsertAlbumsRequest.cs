/*
 * Sends a PayloadSecurity, a list of Album entries and an updateNames integer as a protobuf
 * message under tags 1 to 3.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"UpsertAlbumsRequest")]
    public class UpsertAlbumsRequest : ProtoBuf.IExtensible
    {
        public UpsertAlbumsRequest() {}
        
        private PayloadSecurity _payloadSecurity;
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// Created with the object and exposed without a setter, so callers add albums to it and
        /// decoding appends items to it. An empty list writes nothing and decodes back as empty.
        /// </summary>
        private readonly List<Album> _albums = new List<Album>();
        [ProtoMember(2, Name=@"albums", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<Album> albums
        {
            get { return _albums; }
        }

        /// <summary>
        /// 0 is the default and is not written, so only a nonzero value reaches the receiver, and a
        /// missing tag 3 reads back as 0.
        /// </summary>
        private int _updateNames;
        [ProtoMember(3, IsRequired = false, Name=@"updateNames", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int updateNames
        {
            get { return _updateNames; }
            set { _updateNames = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
