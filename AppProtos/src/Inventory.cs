using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"Inventory")]
    public class Inventory : IExtensible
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

        private string _itemId = "";

        [ProtoMember(3, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _quantity;

        [ProtoMember(4, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        private long _dateCreated;

        [ProtoMember(5, IsRequired = false, Name = @"dateCreated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        private long _dateLastUpdated;

        [ProtoMember(6, IsRequired = false, Name = @"dateLastUpdated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateLastUpdated
        {
            get { return _dateLastUpdated; }
            set { _dateLastUpdated = value; }
        }

        private string _name = "";

        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _category = "";

        [ProtoMember(8, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string category
        {
            get { return _category; }
            set { _category = value; }
        }

        private int _npcId = -1;

        [ProtoMember(9, IsRequired = false, Name = @"npcId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
