using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"RegPushRequest")]
    public class RegPushRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private DeviceType _deviceType = DeviceType.ios;

        [ProtoMember(2, IsRequired = false, Name = @"deviceType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(DeviceType.ios)]
        public DeviceType deviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        private string _deviceToken = "";

        [ProtoMember(3, IsRequired = false, Name = @"deviceToken", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string deviceToken
        {
            get { return _deviceToken; }
            set { _deviceToken = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RegPushResponse")]
    public class RegPushResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private Error _error;

        [ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
