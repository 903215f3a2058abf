/*
 * Describes one placed item by its id, a facing value and an x/y position, sent as fields 1 to 4.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CribItem")]
    public class CribItem : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private string _itemId = "";

        /// <summary>
        /// TwosComplement writes ints as plain varints without zigzag. So 0 is omitted as the
        /// default, small positive values take one byte, and any negative value such as -1 takes
        /// ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="facing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int facing
        {
            get { return _facing; }
            set { _facing = value; }
        }
        private int _facing;

        /// <summary>
        /// Position defaults to 0, and 0 is not written. An item at the origin therefore sends no
        /// position fields at all.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private int _posX;

        [ProtoMember(4, IsRequired = false, Name="posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)0)]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private int _posY;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
