/*
 * Request that sends a UserFeed in field 2 next to the envelope in field 1.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CreateUserFeedRequest")]
    public class CreateUserFeedRequest : IExtensible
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
        /// UserFeed is a nested message. When set, it is written as a length-prefixed submessage.
        /// When null, field 2 is left out and reads back as null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="feed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(UserFeed))]
        public UserFeed feed
        {
            get { return _feed; }
            set { _feed = value; }
        }
        private UserFeed _feed;

        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this contract does not know, so they are not lost when the message is
        /// written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
