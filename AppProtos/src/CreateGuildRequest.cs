/*
 * Request to create a guild, sending the envelope, a name, a description and an isPublic flag as
 * fields 1 to 4. The strings start empty and the flag starts false, matching their DefaultValue
 * attributes. A fresh request that sets only a name therefore puts just field 2, plus the envelope
 * if set, on the wire.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CreateGuildRequest")]
    public class CreateGuildRequest : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PayloadSecurity))]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(2, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";

        [ProtoMember(3, IsRequired = false, Name="desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private string _desc = "";

        /// <summary>
        /// Only true is written. False, the default, is omitted and decodes as false on the other
        /// side.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="isPublic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isPublic
        {
            get { return _isPublic; }
            set { _isPublic = value; }
        }
        private bool _isPublic;

        private IExtension extensionObject;
        /// <summary>
        /// Unknown field numbers read from the wire are kept here and written back out instead of
        /// being dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
