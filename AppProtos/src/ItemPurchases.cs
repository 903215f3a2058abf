using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"ItemPurchasesRequest")]
    public class ItemPurchasesRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<ItemQuantity> _items = new List<ItemQuantity>();

        [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemQuantity> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"ItemPurchasesResponse")]
    public class ItemPurchasesResponse : IExtensible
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

        private bool _success;

        [ProtoMember(3, IsRequired = false, Name = @"success", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }

        private readonly List<Currency> _currencies = new List<Currency>();

        [ProtoMember(4, Name = @"currencies", DataFormat = DataFormat.Default)]
        public List<Currency> currencies
        {
            get { return _currencies; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"ItemQuantity")]
    public class ItemQuantity : IExtensible
    {
        private string _itemId = "";

        [ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _quantity = 1;

        [ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        private int _npc = -1;

        [ProtoMember(3, IsRequired = false, Name = @"npc", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int npc
        {
            get { return _npc; }
            set { _npc = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
