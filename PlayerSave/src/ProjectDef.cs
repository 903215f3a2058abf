/*
 * Describes one project definition as a protobuf-net message: text fields for name, description,
 * genre and platform, integer ids, a list of project NPCs and two optional nested stages. String
 * fields start empty and declare an empty-string default, so an empty value is left off the wire
 * and a missing field reads back as empty rather than null. The stage references default to null
 * and stay null unless the message contains them. Fields are matched by tag number, not by name,
 * so the tags must stay fixed for existing saves to load.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectDef")]
    public  class ProjectDef : IExtensible
    {
        private string _name = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {

            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An id of 0 equals the default and is omitted when writing, so a definition with id 0 and
        /// one without an id look the same after loading.
        /// </summary>
        private int _id;
        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {

            get { return _id; }

            set { _id = value; }

        }

        private string _nameDesc = string.Empty;
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"nameDesc", DataFormat = DataFormat.Default)]
        public string nameDesc
        {

            get { return _nameDesc; }
            set { _nameDesc = value; }
        }

        private string _genre = string.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name=@"genre", DataFormat = DataFormat.Default)]
        public string genre
        {

            get { return _genre; }
            set { _genre = value; }
        }

        /// <summary>
        /// Read-only list: deserialization appends to the instance created here, so reading into an
        /// object that already holds NPCs adds to them instead of replacing them.
        /// </summary>
        private readonly List<ProjectNpc> _pNpcs = new List<ProjectNpc>();
        [ProtoMember(5, Name=@"pNpcs", DataFormat = DataFormat.Default)]
        public List<ProjectNpc> pNpcs
        {
            get { return _pNpcs; }
        }

        /// <summary>
        /// A null stage is not serialized; code reading auditionStage or workingStage must allow
        /// for null on any definition saved without that stage.
        /// </summary>
        private ProjectStage _auditionStage;
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name=@"auditionStage", DataFormat = DataFormat.Default)]
        public ProjectStage auditionStage
        {

            get { return _auditionStage; }
            set { _auditionStage = value; }
        }

        private ProjectStage _workingStage;
        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"workingStage", DataFormat = DataFormat.Default)]
        public ProjectStage workingStage
        {
            get { return _workingStage; }
            set { _workingStage = value; }
        }

        private int _roleName;
        [DefaultValue((int)0)]
        [ProtoMember(8, IsRequired = false, Name=@"roleName", DataFormat = DataFormat.TwosComplement)]
        public int roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        private int _genreId;
        [DefaultValue((int)0)]
        [ProtoMember(9, IsRequired = false, Name=@"genreId", DataFormat = DataFormat.TwosComplement)]
        public int genreId
        {
            get { return _genreId; }
            set { _genreId = value; }
        }

        string _platform = string.Empty;
        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
