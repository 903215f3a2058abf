/*
 * Pairs an integer unique id with an NPC type name in a small protobuf-net message, with both
 * fields optional and omitted when 0 or empty.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectNpc")]
    public  class ProjectNpc : IExtensible
    {
        /// <summary>
        /// An id of 0 is not written, so it cannot be told apart from an NPC saved with no id.
        /// </summary>
        private int _uniqueId;
        [DefaultValue((int)0)]
        [ProtoMember(1, IsRequired = false, Name=@"uniqueId", DataFormat = DataFormat.TwosComplement)]
        public int uniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        private string _npcTypeName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"npcTypeName", DataFormat = DataFormat.Default)]
        public string npcTypeName
        {
            get { return _npcTypeName; }
            set { _npcTypeName = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
