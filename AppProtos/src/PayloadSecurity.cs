using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"PayloadSecurity")]
    public class PayloadSecurity : IExtensible
    {
        private string _userId = "";

        [ProtoMember(1, IsRequired = false, Name = @"userId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private string _zenmetorId = "";

        [ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }

        private string _sessionKey = "";

        [ProtoMember(3, IsRequired = false, Name = @"sessionKey", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sessionKey
        {
            get { return _sessionKey; }
            set { _sessionKey = value; }
        }

        private ulong _syncSeq;

        [ProtoMember(4, IsRequired = false, Name = @"syncSeq", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong syncSeq
        {
            get { return _syncSeq; }
            set { _syncSeq = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
