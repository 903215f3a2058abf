/*
 * Carries a SocialId together with zenmetorId and username strings as a protobuf-net message under
 * tags 1 to 3, where members equal to their defaults are left off the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SocialIdZenmetorId")]
    public class SocialIdZenmetorId : ProtoBuf.IExtensible
    {
        public SocialIdZenmetorId() {}
        
        private SocialId _socialId;
        [ProtoMember(1, IsRequired = false, Name=@"socialId", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public SocialId socialId
        {
            get { return _socialId; }
            set { _socialId = value; }
        }
        /// <summary>
        /// Starts as the empty string to match its DefaultValue, so an empty value is not written
        /// and a reader that finds no tag 2 keeps the empty string.
        /// </summary>
        private string _zenmetorId = String.Empty;
        [ProtoMember(2, IsRequired = false, Name=@"zenmetorId", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }
        private string _username = String.Empty;
        [ProtoMember(3, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// Keeps fields whose tags this class does not declare, so protobuf-net can write them back
        /// out on the next serialize.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
