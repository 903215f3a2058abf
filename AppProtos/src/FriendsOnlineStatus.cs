/*
 * Pairs one zenmetor id with an OnlineStatus value, encoded by protobuf-net as tags 1 and 2, with
 * unknown fields kept through IExtensible.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"FriendsOnlineStatus")]
    public class FriendsOnlineStatus : IExtensible
    {
        private string _zenmetorId = string.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"zenmetorId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }

        /// <summary>
        /// ONLINE is both the initial value and the declared default. So an ONLINE status is never
        /// written, and a message without tag 2 reads back as ONLINE.
        /// </summary>
        private OnlineStatus _status = OnlineStatus.ONLINE;

        [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(OnlineStatus.ONLINE)]
        public OnlineStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
