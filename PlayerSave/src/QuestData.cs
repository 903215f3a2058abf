/*
 * Defines a quest as a protobuf-net message: identifying strings, optional success and fail
 * outcomes, a fail time with two boolean flags, an ordered list of goal records and an integer
 * priority. Outcome references stay null when absent, and the goal list is never null. Each scalar
 * is omitted when it equals its zero, false or empty default.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"QuestData")]
    public  class QuestData : IExtensible
    {
        private string _questName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name=@"questName", DataFormat = DataFormat.Default)]
        public string questName
        {

            get { return _questName; }
            set { _questName = value; }
        }

        private string _localizedName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"localizedName", DataFormat = DataFormat.Default)]
        public string localizedName
        {
            get { return _localizedName; }
            set { _localizedName = value; }
        }

        private string _fileName = string.Empty;
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name=@"fileName", DataFormat = DataFormat.Default)]
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Both outcomes are nested messages with a null default. A quest saved without one loads
        /// with a null property, so readers must check before use.
        /// </summary>
        private QuestOutcome _successOutcome;
        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"successOutcome", DataFormat = DataFormat.Default)]
        public QuestOutcome successOutcome
        {

            get { return _successOutcome; }
            set { _successOutcome = value; }
        }

        /// <summary>
        /// The fail time is a signed varint. 0 is the default and is not written, so a stored 0 and
        /// an absent value load the same.
        /// </summary>
        private int _failTime;
        [DefaultValue((int)0)]
        [ProtoMember(5, IsRequired = false, Name=@"failTime", DataFormat = DataFormat.TwosComplement)]
        public int failTime
        {

            get { return _failTime; }
            set { _failTime = value; }
        }

        private bool _absoluteTime;
        [DefaultValue(false)]
        [ProtoMember(6, IsRequired = false, Name=@"absoluteTime", DataFormat = DataFormat.Default)]
        public bool absoluteTime
        {
            get { return _absoluteTime; }
            set { _absoluteTime = value; }
        }

        private bool _hideTimer;
        [DefaultValue(false)]
        [ProtoMember(7, IsRequired = false, Name=@"hideTimer", DataFormat = DataFormat.Default)]
        public bool hideTimer
        {
            get { return _hideTimer; }
            set { _hideTimer = value; }
        }

        private QuestOutcome _failOutcome;
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"failOutcome", DataFormat = DataFormat.Default)]
        public QuestOutcome failOutcome
        {
            get { return _failOutcome; }
            set { _failOutcome = value; }
        }

        /// <summary>
        /// Goals keep their list order through a save and load. Deserialization adds them to this
        /// list, so reading into a reused QuestData appends to the goals already there.
        /// </summary>
        private readonly List<QuestGoalData> _questGoals = new List<QuestGoalData>();
        [ProtoMember(9, Name=@"questGoals", DataFormat = DataFormat.Default)]
        public List<QuestGoalData> questGoals
        {
            get { return _questGoals; }
        }

        /// <summary>
        /// Priority 0 equals the default and is omitted. Negative priorities encode as ten-byte
        /// varints under TwosComplement.
        /// </summary>
        private int _priority;
        [DefaultValue((int)0)]
        [ProtoMember(10, IsRequired = false, Name=@"priority", DataFormat = DataFormat.TwosComplement)]
        public int priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
