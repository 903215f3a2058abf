/*
 * Asks, for one playerId, about a list of room ids. The response returns RoomCribItem entries as
 * cribRoomData, along with an optional error. Like the other request and response pairs, both
 * messages start with payloadSecurity at tag 1, follow the string and list fields with it, and
 * keep unknown tags in a lazily created extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"GetRoomCribItemRequest")]
    public class GetRoomCribItemRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Starts non-null and equal to DefaultValue(""), so an unset playerId is not written and a
        /// read lacking tag 2 keeps this value.
        /// </summary>
        private string _playerId = String.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Although the name is singular, this is a repeated field: each string becomes its own tag
        /// 3 entry. With no setter, callers add ids instead of assigning a list.
        /// </summary>
        private readonly List<string> _roomId = new List<string>();

        [ProtoMember(3, Name = @"roomId", DataFormat = DataFormat.Default)]
        public List<string> roomId
        {
            get { return _roomId; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Supplies protobuf-net with this request's store for undeclared tags, allocating it only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"GetRoomCribItemResponse")]
    public class GetRoomCribItemResponse : IExtensible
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

        /// <summary>
        /// Each RoomCribItem is a nested tag 3 record. An empty list writes nothing, and reading
        /// into a populated response appends to it.
        /// </summary>
        private readonly List<RoomCribItem> _cribRoomData = new List<RoomCribItem>();

        [ProtoMember(3, Name = @"cribRoomData", DataFormat = DataFormat.Default)]
        public List<RoomCribItem> cribRoomData
        {
            get { return _cribRoomData; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
