/*
 * Holds the per-instance state of a running project as a protobuf-net message: ids, current and
 * last started stage numbers, timing, performance ratings, several strings and an energy count. It
 * carries no behaviour. Other code sets the properties, and protobuf-net turns them into tagged
 * fields. Every member is optional with a default that matches its initial value, so values left
 * at zero or empty cost no bytes and come back as those same values. The two floats are written as
 * fixed four-byte fields, and the integer members use varints.
 */
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"ProjectInstanceBasicData")]
    public  class ProjectInstanceBasicData : IExtensible
    {
        private int _uniqueId;
        [ProtoMember(1, IsRequired = false, Name=@"uniqueId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int uniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        private int _stage;
        [DefaultValue((int)0)]
        [ProtoMember(2, IsRequired = false, Name=@"stage", DataFormat = DataFormat.TwosComplement)]
        public int stage
        {

            get { return _stage; }
            set { _stage = value; }
        }

        private int _lastStartedStage;
        [DefaultValue((int)0)]
        [ProtoMember(3, IsRequired = false, Name=@"lastStartedStage", DataFormat = DataFormat.TwosComplement)]
        public int lastStartedStage
        {

            get { return _lastStartedStage; }
            set { _lastStartedStage = value; }
        }

        private string _platformType = string.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name=@"platformType", DataFormat = DataFormat.Default)]
        public string platformType
        {
            get { return _platformType; }
            set { _platformType = value; }
        }

        private double _stageStartedTime;
        [DefaultValue((double)0)]
        [ProtoMember(5, IsRequired = false, Name=@"stageStartedTime", DataFormat = DataFormat.TwosComplement)]
        public double stageStartedTime
        {

            get { return _stageStartedTime; }
            set { _stageStartedTime = value; }
        }

        /// <summary>
        /// Unsigned, so a duration cannot be negative. Values above int.MaxValue are still encoded
        /// as a plain varint of at most five bytes.
        /// </summary>
        private uint _workingStageDuration;
        [DefaultValue((uint)0)]
        [ProtoMember(6, IsRequired = false, Name=@"workingStageDuration", DataFormat = DataFormat.TwosComplement)]
        public uint workingStageDuration
        {
            get { return _workingStageDuration; }
            set { _workingStageDuration = value; }
        }

        /// <summary>
        /// FixedSize stores the float as four raw bytes whenever it differs from 0, so small and
        /// large ratings take the same space.
        /// </summary>
        private float _performanceRating;
        [DefaultValue(default(float))]
        [ProtoMember(7, IsRequired = false, Name = @"performanceRating", DataFormat = DataFormat.FixedSize)]
        public float performanceRating
        {
            get { return _performanceRating; }
            set { _performanceRating = value; }
        }

        /// <summary>
        /// Stored beside performanceRating with the same encoding. Nothing in this class compares
        /// the two or limits their range.
        /// </summary>
        private float _targetPerformanceRating;
        [DefaultValue(default(float))]
        [ProtoMember(8, IsRequired = false, Name = @"targetPerformanceRating", DataFormat = DataFormat.FixedSize)]
        public float targetPerformanceRating
        {
            get { return _targetPerformanceRating; }
            set { _targetPerformanceRating = value; }
        }

        private int _auditionBonusThreshold;
        [DefaultValue((int)0)]
        [ProtoMember(9, IsRequired = false, Name=@"auditionBonusThreshold", DataFormat = DataFormat.TwosComplement)]
        public int auditionBonusThreshold
        {
            get { return _auditionBonusThreshold; }
            set { _auditionBonusThreshold = value; }
        }

        /// <summary>
        /// A null assigned to one of these text properties is skipped by the serializer and reads
        /// back as the empty-string initial value, not as null.
        /// </summary>
        private string _instantTweeterListInfo = string.Empty;
        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name=@"instantTweeterListInfo", DataFormat = DataFormat.Default)]
        public string instantTweeterListInfo
        {
            get { return _instantTweeterListInfo; }
            set { _instantTweeterListInfo = value; }
        }

        private string _aboveStyleIntro = string.Empty;
        [DefaultValue("")]
        [ProtoMember(11, IsRequired = false, Name = @"aboveStyleIntro", DataFormat = DataFormat.Default)]
        public string aboveStyleIntro
        {
            get { return _aboveStyleIntro; }
            set { _aboveStyleIntro = value; }
        }

        private string _belowStyleIntro = string.Empty;
        [DefaultValue("")]
        [ProtoMember(12, IsRequired = false, Name = @"belowStyleIntro", DataFormat = DataFormat.Default)]
        public string belowStyleIntro
        {
            get { return _belowStyleIntro; }
            set { _belowStyleIntro = value; }
        }

        /// <summary>
        /// The ProtoMember attribute comes before DefaultValue here, which changes nothing:
        /// attribute order does not affect the encoding.
        /// </summary>
        private int _energyUsed;
        [ProtoMember(13, IsRequired = false, Name = @"energyUsed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int energyUsed
        {
            get { return _energyUsed; }
            set { _energyUsed = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
