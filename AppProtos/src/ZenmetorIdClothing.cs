/*
 * Pairs a zenmetor id and a username with a raw byte array. It is the element type of the
 * zenmetorIdClothings lists in the FindClothingInfo and FindCurrentClothing responses.
 * protobuf-net encodes the three fields as tags 1 to 3, and unknown tags go to the extension
 * store.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"ZenmetorIdClothing")]
    public class ZenmetorIdClothing : IExtensible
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
        /// The setter stores the array reference without copying it, so changing the array after
        /// assignment changes what gets serialized. A null array is skipped on write.
        /// </summary>
        private byte[] _currentClothing;

        [ProtoMember(2, IsRequired = false, Name = @"currentClothing", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] currentClothing
        {
            get { return _currentClothing; }
            set { _currentClothing = value; }
        }

        /// <summary>
        /// Tag 3 comes after the byte field. Like zenmetorId, it starts non-null and is omitted
        /// when equal to its declared default.
        /// </summary>
        private string _username = string.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"username", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
