/*
 * Holds the saved settings of one non-player character as a protocol buffer message that
 * protobuf-net reads and writes. Each property wraps a private field under a fixed tag number.
 * Because of IsRequired=false and a DefaultValue, a property still at its default is left out when
 * written, and an absent tag leaves the field at its initializer when read. Tags this class does
 * not declare are kept in the extension object, so they are written back out on the next save.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
    /// <summary>
    /// Only tag numbers go on the wire, so a property can be renamed without changing the bytes.
    /// Changing or reusing a tag number makes older saves load that value into a different member
    /// or drop it. The Name here names the message in a generated schema.
    /// </summary>
    [ProtoContract(Name="NPCDefinition")]
    [Serializable]
    public class NPCDefinition : IExtensible
    {
        /// <summary>
        /// Value fields start at the language defaults, which equal each DefaultValue below, so a
        /// value skipped on write comes back the same on read.
        /// </summary>
        private bool _isMale;
        private int _profession;
        private float _fame;
        private int _coupleValue;
        private int _partner;
        private int _style;
        private int _index;
        private bool _modifiedDefinition;
        private bool _modifiedClothes;
        private IExtension extensionObject;
        /// <summary>
        /// Set to string.Empty rather than null to match DefaultValue(""): an empty name is not
        /// written, and reading it back yields empty, not null.
        /// </summary>
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;

        [ProtoMember(1, IsRequired=false, Name="firstName", DataFormat=DataFormat.Default)]
        [DefaultValue("")]
        public string firstName
        {
            get
            {
                return this._firstName;
            }
            set
            {
                this._firstName = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="lastName", DataFormat=DataFormat.Default)]
        [DefaultValue("")]
        public string lastName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                this._lastName = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="isMale", DataFormat=DataFormat.Default)]
        [DefaultValue(false)]
        public bool isMale
        {
            get
            {
                return this._isMale;
            }
            set
            {
                this._isMale = value;
            }
        }

        /// <summary>
        /// TwosComplement writes a plain varint: 0 is omitted, small positive values take one or
        /// two bytes, and any negative value takes ten because it is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="profession", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int profession
        {
            get
            {
                return this._profession;
            }
            set
            {
                this._profession = value;
            }
        }

        /// <summary>
        /// FixedSize spends four bytes on any non-zero float; 0f is the default and is omitted.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="fame", DataFormat=DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float fame
        {
            get
            {
                return this._fame;
            }
            set
            {
                this._fame = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="coupleValue", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int coupleValue
        {
            get
            {
                return this._coupleValue;
            }
            set
            {
                this._coupleValue = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="partner", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int partner
        {
            get
            {
                return this._partner;
            }
            set
            {
                this._partner = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="style", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int style
        {
            get
            {
                return this._style;
            }
            set
            {
                this._style = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// Written only when true; false matches the default and adds nothing to the output.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="modifiedDefinition", DataFormat=DataFormat.Default)]
        [DefaultValue(false)]
        public bool modifiedDefinition
        {
            get
            {
                return this._modifiedDefinition;
            }
            set
            {
                this._modifiedDefinition = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="modifiedClothes", DataFormat=DataFormat.Default)]
        [DefaultValue(false)]
        public bool modifiedClothes
        {
            get
            {
                return this._modifiedClothes;
            }
            set
            {
                this._modifiedClothes = value;
            }
        }

        /// <summary>
        /// Gives protobuf-net the store for unknown fields; it allocates one into extensionObject
        /// only when createIfMissing is true, and otherwise may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
