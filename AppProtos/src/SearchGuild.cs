using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SearchGuildRequest")]
    public class SearchGuildRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private int _limitCount;

        [ProtoMember(2, IsRequired = false, Name = @"limitCount", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int limitCount
        {
            get { return _limitCount; }
            set { _limitCount = value; }
        }

        private string _searchKey = "";

        [ProtoMember(3, IsRequired = false, Name = @"searchKey", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string searchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SearchGuildResponse")]
    public class SearchGuildResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<Guild> _guilds = new List<Guild>();

        [ProtoMember(2, Name = @"guilds", DataFormat = DataFormat.Default)]
        public List<Guild> guilds
        {
            get { return _guilds; }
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
