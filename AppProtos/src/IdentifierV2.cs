using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"IdentifierV2")]
    public class IdentifierV2 : IExtensible
    {
        private IapAttribute _deviceAttribute;

        [ProtoMember(1, IsRequired = false, Name = @"deviceAttribute", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IapAttribute deviceAttribute
        {
            get { return _deviceAttribute; }
            set { _deviceAttribute = value; }
        }

        private IapAttribute _userAttribute;

        [ProtoMember(2, IsRequired = false, Name = @"userAttribute", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IapAttribute userAttribute
        {
            get { return _userAttribute; }
            set { _userAttribute = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"IapAttribute")]
    public class IapAttribute : IExtensible
    {
        private string _type = "";

        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _value = "";

        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
