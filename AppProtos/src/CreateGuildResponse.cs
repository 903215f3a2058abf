/*
 * Reply to guild creation holding the envelope, the resulting Guild and a GuildCode result in
 * field 3.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CreateGuildResponse")]
    public class CreateGuildResponse : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PayloadSecurity))]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }
        private PayloadSecurity _payloadSecurity;

        /// <summary>
        /// A null guild is omitted from the message, so a reply without field 2 leaves this
        /// property null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Guild))]
        public Guild guild
        {
            get { return _guild; }
            set { _guild = value; }
        }
        private Guild _guild;

        /// <summary>
        /// The enum goes out as a plain varint. The field starts at GuildCode.SUCCESS, which is
        /// also its DefaultValue, so a SUCCESS result is not written. A reply without field 3
        /// decodes as SUCCESS.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="retVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GuildCode.SUCCESS)]
        public GuildCode retVal
        {
            get { return _retVal; }
            set { _retVal = value; }
        }
        private GuildCode _retVal = GuildCode.SUCCESS;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
