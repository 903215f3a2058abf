using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"Room")]
    public class Room : IExtensible
    {
        private string _id = "";

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _playerId = "";

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _roomId = "";

        [ProtoMember(3, IsRequired = false, Name = @"roomId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        private long _dateCreated;

        [ProtoMember(4, IsRequired = false, Name = @"dateCreated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        private long _dateLastUpdated;

        [ProtoMember(5, IsRequired = false, Name = @"dateLastUpdated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateLastUpdated
        {
            get { return _dateLastUpdated; }
            set { _dateLastUpdated = value; }
        }

        private string _name = "";

        [ProtoMember(6, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private readonly List<CribItem> _cribItems = new List<CribItem>();

        [ProtoMember(7, Name = @"cribItems", DataFormat = DataFormat.Default)]
        public List<CribItem> cribItems
        {
            get { return _cribItems; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RoomCribItem")]
    public class RoomCribItem : IExtensible
    {
        private string _roomId = "";

        [ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string roomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        private string _playerId = "";

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private readonly List<CribItem> _cribItems = new List<CribItem>();

        [ProtoMember(3, Name = @"cribItems", DataFormat = DataFormat.Default)]
        public List<CribItem> cribItems
        {
            get { return _cribItems; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
