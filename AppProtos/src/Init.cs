using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"InitRequest")]
    public class InitRequest : IExtensible
    {
        private string _gameVersion = "";

        [ProtoMember(1, IsRequired = false, Name = @"gameVersion", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gameVersion
        {
            get { return _gameVersion; }
            set { _gameVersion = value; }
        }

        private OsEnum _os = OsEnum.iOS;

        [ProtoMember(2, IsRequired = false, Name = @"os", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(OsEnum.iOS)]
        public OsEnum os
        {
            get { return _os; }
            set { _os = value; }
        }

        private string _checksum = "";

        [ProtoMember(3, IsRequired = false, Name = @"checksum", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"InitResponse")]
    public class InitResponse : IExtensible
    {
        private string _appURL = "";

        [ProtoMember(1, IsRequired = false, Name = @"appURL", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string appURL
        {
            get { return _appURL; }
            set { _appURL = value; }
        }

        private string _gamedataURL = "";

        [ProtoMember(2, IsRequired = false, Name = @"gamedataURL", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gamedataURL
        {
            get { return _gamedataURL; }
            set { _gamedataURL = value; }
        }

        private long _serverTime;

        [ProtoMember(3, IsRequired = false, Name = @"serverTime", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        private Error _error;

        [ProtoMember(4, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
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
