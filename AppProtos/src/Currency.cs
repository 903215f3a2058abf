/*
 * Describes an amount of one currency kind: the nested CurrencyType enum picks the kind, and a
 * 64-bit amount gives the quantity. Both go out as varints, and both are left off the wire at
 * their defaults of Soft and 0.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="Currency")]
    public class Currency : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Currency.CurrencyType.Soft)]
        public Currency.CurrencyType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Members run from 1 to 10 with no 0, so default(CurrencyType) is not a named kind.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name="CurrencyType")]
        public enum CurrencyType
        {
            [global::ProtoBuf.ProtoEnum(Name="Soft", Value=1)]
            Soft = 1,
            [global::ProtoBuf.ProtoEnum(Name="Hard", Value=2)]
            Hard = 2,
            [global::ProtoBuf.ProtoEnum(Name="Third", Value=3)]
            Third = 3,
            [global::ProtoBuf.ProtoEnum(Name="Guild", Value=4)]
            Guild = 4,
            [global::ProtoBuf.ProtoEnum(Name="Event", Value=5)]
            Event = 5,
            [global::ProtoBuf.ProtoEnum(Name="AwardableSoft", Value=6)]
            AwardableSoft = 6,
            [global::ProtoBuf.ProtoEnum(Name="AwardableHard", Value=7)]
            AwardableHard = 7,
            [global::ProtoBuf.ProtoEnum(Name="AwardableThird", Value=8)]
            AwardableThird = 8,
            [global::ProtoBuf.ProtoEnum(Name="AwardableGuild", Value=9)]
            AwardableGuild = 9,
            [global::ProtoBuf.ProtoEnum(Name="AwardableEvent", Value=10)]
            AwardableEvent = 10
        }
        
        /// <summary>
        /// Starts at Soft to match the DefaultValue: a Soft value is skipped on write, and an
        /// absent field reads back as Soft. If the two differed, a skipped Soft would read back as
        /// the other value.
        /// </summary>
        private Currency.CurrencyType _type = Currency.CurrencyType.Soft;
        /// <summary>
        /// TwosComplement makes this a plain varint: 0 is skipped, 300 takes two bytes and a
        /// negative amount takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((long)0)]
        public long amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        private long _amount;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
