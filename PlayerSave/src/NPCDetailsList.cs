/*
 * Carries a list of NPCDetails messages as repeated field 1. An empty list writes nothing, and
 * loading into an instance that already has items appends the decoded ones after them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="NPCDetailsList")]
    [Serializable]
    public class NPCDetailsList : IExtensible
    {
        private readonly List<NPCDetails> _npcList = new List<NPCDetails>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="npcList", DataFormat=DataFormat.Default)]
        public List<NPCDetails> npcList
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
