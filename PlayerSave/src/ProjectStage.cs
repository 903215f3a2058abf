/*
 * Names a scene and lists the NPCs placed in it; ProjectDef uses this type for its audition and
 * working stages.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectStage")]
    public  class ProjectStage : IExtensible
    {
        private string _sceneName = string.Empty;
        [ProtoMember(1, IsRequired = false, Name=@"sceneName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sceneName
        {
            get { return _sceneName; }
            set { _sceneName = value; }
        }

        /// <summary>
        /// Placements are written in list order and read back in that order, appended to the empty
        /// list created here.
        /// </summary>
        private readonly List<ProjectPlacedNpc> _placedNpcs = new List<ProjectPlacedNpc>();
        [ProtoMember(2, Name=@"placedNpcs", DataFormat = DataFormat.Default)]
        public List<ProjectPlacedNpc> placedNpcs
        {
            get { return _placedNpcs; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
