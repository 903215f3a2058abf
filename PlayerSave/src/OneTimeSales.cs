/*
 * Groups the saved OneTimeSale records with one string in a protobuf-net message, which
 * PlayerGameData holds as its optional oneTimeSales member.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
    [ProtoContract(Name="OneTimeSales")]
    [Serializable]
    public class OneTimeSales : IExtensible
    {
        /// <summary>
        /// Repeated field 1; loading appends decoded sales to this existing list, so loading into
        /// an already filled instance keeps the old entries too.
        /// </summary>
        private readonly List<OneTimeSale> _oneTimeSales = new List<OneTimeSale>();
        /// <summary>
        /// Initialized to match DefaultValue(""), so an empty value is omitted and reads back as
        /// empty, not null.
        /// </summary>
        private string _lastUnlockedSpecialVideo = string.Empty;
        private IExtension extensionObject;

        [ProtoMember(1, Name="oneTimeSales", DataFormat=DataFormat.Default)]
        public List<OneTimeSale> oneTimeSales
        {
            get
            {
                return this._oneTimeSales;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="lastUnlockedSpecialVideo", DataFormat=DataFormat.Default)]
        [DefaultValue("")]
        public string lastUnlockedSpecialVideo
        {
            get
            {
                return this._lastUnlockedSpecialVideo;
            }
            set
            {
                this._lastUnlockedSpecialVideo = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
