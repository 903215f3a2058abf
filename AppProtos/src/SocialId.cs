using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SocialId")]
    public class SocialId : IExtensible
    {
        private SocialIdTypeEnum _type = SocialIdTypeEnum.FACEBOOK;

        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SocialIdTypeEnum.FACEBOOK)]
        public SocialIdTypeEnum type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _id;

        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoContract(Name = @"SocialIdTypeEnum")]
        public enum SocialIdTypeEnum
        {
            [ProtoEnum(Name = @"FACEBOOK", Value = 1)]
            FACEBOOK = 1
        }
    }
}
