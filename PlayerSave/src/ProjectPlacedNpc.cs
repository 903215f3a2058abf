/*
 * Records where one NPC is placed in a stage: an anchor node name, an integer location, an index,
 * and a flipped flag. ProjectStage keeps these in its placedNpcs list, and each field is optional
 * with a default of empty, 0 or false.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectPlacedNpc")]
    public  class ProjectPlacedNpc : IExtensible
    {
        private string _anchorNodeName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name=@"anchorNodeName", DataFormat = DataFormat.Default)]
        public string anchorNodeName
        {

            get { return _anchorNodeName; }
            set { _anchorNodeName = value; }
        }

        private int _location;
        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name=@"location", DataFormat = DataFormat.TwosComplement)]
        public int location
        {

            get { return _location; }

            set { _location = value; }

        }

        /// <summary>
        /// npcIndex is a plain integer. Nothing here checks it against any NPC list, so an
        /// out-of-range index is stored as it is.
        /// </summary>
        private int _npcIndex;
        [ProtoMember(3, IsRequired = false, Name=@"npcIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int npcIndex
        {
            get { return _npcIndex; }
            set { _npcIndex = value; }
        }
        /// <summary>
        /// false is the default and is not written, so only flipped placements add a field to the
        /// message.
        /// </summary>
        private bool _flipped;
        [DefaultValue(false)]
        [ProtoMember(4, IsRequired = false, Name=@"flipped", DataFormat = DataFormat.Default)]
        public bool flipped
        {			get { return _flipped; }
			set { _flipped = value; }
		}
		private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
