using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SearchInventoryRequest")]
    public class SearchInventoryRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private string _playerId = "";

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private int _npcId = -1;

        [ProtoMember(3, IsRequired = false, Name = @"npcId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }

        private readonly List<string> _itemIds = new List<string>();

        [ProtoMember(4, Name = @"itemIds", DataFormat = DataFormat.Default)]
        public List<string> itemIds
        {
            get { return _itemIds; }
        }

        private string _category = "";

        [ProtoMember(5, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string category
        {
            get { return _category; }
            set { _category = value; }
        }

        private int _index;

        [ProtoMember(6, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _pageSize = 10;

        [ProtoMember(7, IsRequired = false, Name = @"pageSize", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(10)]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SearchInventoryResponse")]
    public class SearchInventoryResponse : IExtensible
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

        private readonly List<Inventory> _inventories = new List<Inventory>();

        [ProtoMember(3, Name = @"inventories", DataFormat = DataFormat.Default)]
        public List<Inventory> inventories
        {
            get { return _inventories; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
