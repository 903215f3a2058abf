/*
 * Top-level container for saved projects: a table of serialized project instances, an integer
 * instance id, an optional evergreen promo and a list of modified project definitions. Both lists
 * are read-only and filled by appending during deserialization, while the promo stays null unless
 * the data contains it.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectSaveData")]
    public  class ProjectSaveData : IExtensible
    {
        private readonly List<ProjectInstanceSerializeData> _projectTable = new List<ProjectInstanceSerializeData>();
        [ProtoMember(1, Name=@"projectTable", DataFormat = DataFormat.Default)]
        public List<ProjectInstanceSerializeData> projectTable
        {
            get { return _projectTable; }
        }
    
        /// <summary>
        /// Only the number is kept here. This class neither assigns it nor checks it against the
        /// uniqueId values in each projectTable entry's basic data.
        /// </summary>
        private int _uniqueInstanceId;
        [ProtoMember(2, IsRequired = false, Name=@"uniqueInstanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int uniqueInstanceId
        {
            get { return _uniqueInstanceId; }
            set { _uniqueInstanceId = value; }
        }
    
        private EvergreenPromo _evergreenPromo;
        [ProtoMember(3, IsRequired = false, Name=@"evergreenPromo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public EvergreenPromo evergreenPromo
        {
            get { return _evergreenPromo; }
            set { _evergreenPromo = value; }
        }

        private readonly List<ProjectDef> _modifiedProjectDefs = new List<ProjectDef>();
        [ProtoMember(4, Name = @"modifiedProjectDefs", DataFormat = DataFormat.Default)]
        public List<ProjectDef> modifiedProjectDefs
        {
            get { return _modifiedProjectDefs; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
