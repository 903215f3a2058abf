using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"JoinGuildRequest")]
    public class JoinGuildRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private string _name = "";

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"JoinGuildResponse")]
    public class JoinGuildResponse : IExtensible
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
