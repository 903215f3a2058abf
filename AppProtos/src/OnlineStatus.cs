using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"OnlineStatusRequest")]
    public class OnlineStatusRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<string> _zenmetorIds = new List<string>();

        [ProtoMember(2, Name = @"zenmetorIds", DataFormat = DataFormat.Default)]
        public List<string> zenmetorIds
        {
            get { return _zenmetorIds; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"OnlineStatusResponse")]
    public class OnlineStatusResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<FriendsOnlineStatus> _friendsOnlineStatus = new List<FriendsOnlineStatus>();

        [ProtoMember(2, Name = @"friendsOnlineStatus", DataFormat = DataFormat.Default)]
        public List<FriendsOnlineStatus> friendsOnlineStatus
        {
            get { return _friendsOnlineStatus; }
        }

        private Error _error;

        [ProtoMember(3, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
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
