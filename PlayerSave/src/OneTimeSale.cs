/*
 * Records one named sale as a protobuf-net message: a name, start and end times, a purchased flag
 * and a purchase time. Each value is left out while it equals its default, so an instance with
 * only a name set writes just tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace PlayerSave
{
    [ProtoContract(Name="OneTimeSale")]
    [Serializable]
    public class OneTimeSale : IExtensible
    {
        private string _name = string.Empty;
        /// <summary>
        /// The three longs are varints: 0 is omitted, and a negative time would cost ten bytes.
        /// Nothing here checks that startTime precedes endTime or ties purchaseTime to purchased.
        /// </summary>
        private long _startTime;
        private bool _purchased;
        private long _purchaseTime;
        private long _endTime;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="startTime", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long startTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                this._startTime = value;
            }
        }

        /// <summary>
        /// Only true is written; a sale loaded without tag 3 reads as false.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="purchased", DataFormat=DataFormat.Default)]
        [DefaultValue(false)]
        public bool purchased
        {
            get
            {
                return this._purchased;
            }
            set
            {
                this._purchased = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="purchaseTime", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long purchaseTime
        {
            get
            {
                return this._purchaseTime;
            }
            set
            {
                this._purchaseTime = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="endTime", DataFormat=DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long endTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this._endTime = value;
            }
        }

        /// <summary>
        /// Keeps tags this message does not declare, so loading and then saving writes them back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
