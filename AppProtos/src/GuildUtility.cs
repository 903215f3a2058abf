using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"GuildUtilityRequest")]
    public class GuildUtilityRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private string _guildName = "";

        [ProtoMember(2, IsRequired = false, Name = @"guildName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        private OperateType _type = OperateType.SET_TO_PUBLIC;

        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(OperateType.SET_TO_PUBLIC)]
        public OperateType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _arg0 = "";

        [ProtoMember(4, IsRequired = false, Name = @"arg0", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string arg0
        {
            get { return _arg0; }
            set { _arg0 = value; }
        }

        private string _arg1 = "";

        [ProtoMember(5, IsRequired = false, Name = @"arg1", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string arg1
        {
            get { return _arg1; }
            set { _arg1 = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"GuildUtilityResponse")]
    public class GuildUtilityResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private Guild _guild;

        [ProtoMember(2, IsRequired = false, Name = @"guild", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Guild guild
        {
            get { return _guild; }
            set { _guild = value; }
        }

        private GuildCode _retVal = GuildCode.SUCCESS;

        [ProtoMember(3, IsRequired = false, Name = @"retVal", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GuildCode.SUCCESS)]
        public GuildCode retVal
        {
            get { return _retVal; }
            set { _retVal = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
