/*
 * Wraps a list of NPCDefinition messages as repeated field 1, so the whole set is saved or loaded
 * as one message, and keeps unknown tags in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="NPCDefinitionList")]
    [Serializable]
    public class NPCDefinitionList : IExtensible
    {
        /// <summary>
        /// Get-only: loading adds decoded items to this list, appending to any already present.
        /// </summary>
        private readonly List<NPCDefinition> _npcList = new List<NPCDefinition>();
        private IExtension extensionObject;

        [ProtoMember(1, Name="npcList", DataFormat=DataFormat.Default)]
        public List<NPCDefinition> npcList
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
