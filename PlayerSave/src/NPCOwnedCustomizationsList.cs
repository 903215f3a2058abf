/*
 * Saves a list of ListListCustomizations messages as repeated field 1 of one protobuf-net message.
 * The list is readonly and get-only, so loading fills the existing instance rather than replacing
 * it, and unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="NPCOwnedCustomizationsList")]
    [Serializable]
    public class NPCOwnedCustomizationsList : IExtensible
    {
        private readonly List<ListListCustomizations> _npcList = new List<ListListCustomizations>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="npcList", DataFormat=DataFormat.Default)]
        public List<ListListCustomizations> npcList
        {
            get
            {
                return this._npcList;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
