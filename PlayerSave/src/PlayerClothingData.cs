/*
 * Saves one player's clothing state as a protobuf-net message: a name, a list of
 * IntCustomizationPair entries, four lists of IntListCustomizationPair entries and a
 * lastDressedTime value. The five lists are repeated fields 2 to 6 behind get-only properties, so
 * loading adds into the existing lists. An empty list writes nothing, and a lastDressedTime of 0
 * is also omitted.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
    [ProtoContract(Name="PlayerClothingData")]
    [Serializable]
    public class PlayerClothingData : IExtensible
    {
        private string _firstName = string.Empty;
        private readonly List<IntCustomizationPair> _playerCustomizations = new List<IntCustomizationPair>();
        /// <summary>
        /// Tags 3 to 6 all share IntListCustomizationPair, so only the tag number keeps these four
        /// lists apart on the wire. Swapping two of their tags would move saved data between lists
        /// without any error.
        /// </summary>
        private readonly List<IntListCustomizationPair> _ownedCustomizations = new List<IntListCustomizationPair>();
        private readonly List<IntListCustomizationPair> _ownedColors = new List<IntListCustomizationPair>();
        private readonly List<IntListCustomizationPair> _availableCustomizations = new List<IntListCustomizationPair>();
        private readonly List<IntListCustomizationPair> _availableColors = new List<IntListCustomizationPair>();
        /// <summary>
        /// Written as a varint only when non-zero; a save without tag 7 loads with 0.
        /// </summary>
        private long _lastDressedTime;
        private IExtension extensionObject;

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

        [ProtoMember(2, Name="playerCustomizations", DataFormat=DataFormat.Default)]
        public List<IntCustomizationPair> playerCustomizations
        {
            get
            {
                return this._playerCustomizations;
            }
        }

        [ProtoMember(3, Name="ownedCustomizations", DataFormat=DataFormat.Default)]
        public List<IntListCustomizationPair> ownedCustomizations
        {
            get
            {
                return this._ownedCustomizations;
            }
        }

        [ProtoMember(4, Name="ownedColors", DataFormat=DataFormat.Default)]
        public List<IntListCustomizationPair> ownedColors
        {
            get
            {
                return this._ownedColors;
            }
        }

        [ProtoMember(5, Name="availableCustomizations", DataFormat=DataFormat.Default)]
        public List<IntListCustomizationPair> availableCustomizations
        {
            get
            {
                return this._availableCustomizations;
            }
        }

        [ProtoMember(6, Name="availableColors", DataFormat=DataFormat.Default)]
        public List<IntListCustomizationPair> availableColors
        {
            get
            {
                return this._availableColors;
            }
        }

        [DefaultValue(0L)]
        [ProtoMember(7, IsRequired=false, Name="lastDressedTime", DataFormat=DataFormat.TwosComplement)]
        public long lastDressedTime
        {
            get
            {
                return this._lastDressedTime;
            }
            set
            {
                this._lastDressedTime = value;
            }
        }

        /// <summary>
        /// Supplies the unknown-field store, created on demand, so tags not declared here survive
        /// being loaded and saved again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
