/*
 * Holds extra saved values for one character, a personality string and two floats, as a
 * protobuf-net message. Each value is omitted when it equals its declared default, and unknown
 * tags are kept for rewriting.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="NPCDetails")]
    [Serializable]
    public class NPCDetails : IExtensible
    {
        /// <summary>
        /// string.Empty matches DefaultValue(""), so a missing tag reads back as empty, never null.
        /// </summary>
        private string _personality = string.Empty;
        /// <summary>
        /// Both floats go out as four fixed bytes when non-zero and are left out when 0f.
        /// </summary>
        private float _fameLeech;
        private float _fameBucket;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="personality", DataFormat=DataFormat.Default)]
        [DefaultValue("")]
        public string personality
        {
            get
            {
                return this._personality;
            }
            set
            {
                this._personality = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="fameLeech", DataFormat=DataFormat.FixedSize)]
        [DefaultValue(0.0f)]
        public float fameLeech
        {
            get
            {
                return this._fameLeech;
            }
            set
            {
                this._fameLeech = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="fameBucket", DataFormat=DataFormat.FixedSize)]
        [DefaultValue(0.0f)]
        public float fameBucket
        {
            get
            {
                return this._fameBucket;
            }
            set
            {
                this._fameBucket = value;
            }
        }

        /// <summary>
        /// Extension store for unknown tags; it is allocated only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
