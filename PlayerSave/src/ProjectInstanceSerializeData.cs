/*
 * Wraps one saved project instance: an optional nested ProjectInstanceBasicData message plus four
 * integer ids and counts, all optional with zero defaults. The basic data sits under tag 1 and
 * stays null when absent, so code loading a save must check it before use.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectInstanceSerializeData")]
    public  class ProjectInstanceSerializeData : IExtensible
    {
        private ProjectInstanceBasicData _basicData;
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"basicData", DataFormat = DataFormat.Default)]
        public ProjectInstanceBasicData basicData
        {
            get { return _basicData; }
            set { _basicData = value; }
        }
    
        /// <summary>
        /// Held as an integer and encoded as a varint. A value of 0 is omitted and reads back as 0.
        /// </summary>
        private int _projectDefName;
        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name=@"projectDefName", DataFormat = DataFormat.TwosComplement)]
        public int projectDefName
        {

            get { return _projectDefName; }
            set { _projectDefName = value; }
        }

        private int _roleId;
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public int roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        private int _prefixId;
        [DefaultValue((int)0)]
        [ProtoMember(4, IsRequired = false, Name = @"prefixId", DataFormat = DataFormat.TwosComplement)]
        public int prefixId
        {
            get { return _prefixId; }
            set { _prefixId = value; }
        }

        /// <summary>
        /// Only a count is stored; this class holds no task data and checks the number against
        /// nothing.
        /// </summary>
        private int _numSerializedTasks;
        [DefaultValue((int)0)]
        [ProtoMember(5, IsRequired = false, Name=@"numSerializedTasks", DataFormat = DataFormat.TwosComplement)]
        public int numSerializedTasks
        {
            get { return _numSerializedTasks; }
            set { _numSerializedTasks = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
