/*
 * Reply to a subscriber check, with the envelope, an optional Error and an isSubscriber flag in
 * fields 1 to 3.
 */
using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="CheckUserSubscrResponse")]
    public class CheckUserSubscrResponse : IExtensible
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
        /// Error is a message type, so a null value is not written. A non-null Error is still
        /// written as a submessage even when its message reads None.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(Error))]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        private Error _error;

        /// <summary>
        /// The default is false, so a false answer and an absent field decode the same way. Callers
        /// cannot tell "not a subscriber" from "not sent".
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="isSubscriber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isSubscriber
        {
            get { return _isSubscriber; }
            set { _isSubscriber = value; }
        }
        private bool _isSubscriber;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
