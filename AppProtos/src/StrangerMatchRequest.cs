/*
 * Sends a PayloadSecurity and two integers, level and timezoneOffset, as a protobuf message under
 * tags 1 to 3; null and 0 are the defaults and are not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"StrangerMatchRequest")]
    public class StrangerMatchRequest : ProtoBuf.IExtensible
    {
        public StrangerMatchRequest() {}
        
        private PayloadSecurity _payloadSecurity;
        [ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private int _level;
        [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 60 takes one byte, but -60 is
        /// sign-extended and takes ten. A value of 0 is omitted, so a receiver cannot tell 0 from a
        /// missing tag 3.
        /// </summary>
        private int _timezoneOffset;
        [ProtoMember(3, IsRequired = false, Name=@"timezoneOffset", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int timezoneOffset
        {
            get { return _timezoneOffset; }
            set { _timezoneOffset = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
