/*
 * Sends a PayloadSecurity, a User and a dirtyIndicator integer as a protobuf message under tags 1
 * to 3, for protobuf-net to serialize.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SyncRequest")]
    public class SyncRequest : ProtoBuf.IExtensible
    {
        public SyncRequest() {}
        
        private PayloadSecurity _payloadSecurity;
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        /// <summary>
        /// A null user writes no tag 2, and a receiver that finds none reads null back.
        /// </summary>
        private User _user;
        [ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public User user
        {
            get { return _user; }
            set { _user = value; }
        }
        /// <summary>
        /// Default 0 with IsRequired false: 0 is never written, any other value goes out as a
        /// varint, and a message without tag 3 reads back as 0.
        /// </summary>
        private int _dirtyIndicator;
        [ProtoMember(3, IsRequired = false, Name=@"dirtyIndicator", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dirtyIndicator
        {
            get { return _dirtyIndicator; }
            set { _dirtyIndicator = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
