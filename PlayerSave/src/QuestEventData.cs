/*
 * Holds one quest event as a type string with an ordered list of string parameters, serialized by
 * protobuf-net.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"QuestEventData")]
    public  class QuestEventData : IExtensible
    {
        private string _eventType = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name=@"eventType", DataFormat = DataFormat.Default)]
        public string eventType
        {

            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Each parameter is written as its own repeated string field, so order is kept. The list
        /// is read-only and is filled by appending on load.
        /// </summary>
        private readonly List<string> _eventParams = new List<string>();
        [ProtoMember(2, Name=@"eventParams", DataFormat = DataFormat.Default)]
        public List<string> eventParams
        {
            get { return _eventParams; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
