/*
 * Uses the same field layout as the FindClothingInfo pair: an id list goes in, and
 * ZenmetorIdClothing entries plus an optional error come back. Only the contract names differ.
 * Those names affect schema naming, while the wire form holds just tag numbers and values, so
 * bytes written by one pair can be read by the other. Unknown tags are kept through the
 * IExtensible hook.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"FindCurrentClothingRequest")]
    public class FindCurrentClothingRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        /// <summary>
        /// A null payloadSecurity equals the declared default and is skipped when writing, and a
        /// message without tag 1 leaves it null after reading.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Created once and never replaced, so callers always get a non-null list to add ids to.
        /// </summary>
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

    [Serializable, ProtoContract(Name = @"FindCurrentClothingResponse")]
    public class FindCurrentClothingResponse : IExtensible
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

        /// <summary>
        /// This is independent of the list at tag 3, and nothing here stops a response from
        /// carrying both an error and entries.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private readonly List<ZenmetorIdClothing> _zenmetorIdClothings = new List<ZenmetorIdClothing>();

        [ProtoMember(3, Name = @"zenmetorIdClothings", DataFormat = DataFormat.Default)]
        public List<ZenmetorIdClothing> zenmetorIdClothings
        {
            get { return _zenmetorIdClothings; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
