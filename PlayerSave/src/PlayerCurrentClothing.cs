/*
 * Saves only a list of IntCustomizationPair entries, as repeated field 1. PlayerClothingData keeps
 * a list of the same type under tag 2, beside its owned and available lists. Loading appends to
 * the existing readonly list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="PlayerCurrentClothing")]
    [Serializable]
    public class PlayerCurrentClothing : IExtensible
    {
        private readonly List<IntCustomizationPair> _playerCustomizations = new List<IntCustomizationPair>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="playerCustomizations", DataFormat=DataFormat.Default)]
        public List<IntCustomizationPair> playerCustomizations
        {
            get
            {
                return this._playerCustomizations;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
