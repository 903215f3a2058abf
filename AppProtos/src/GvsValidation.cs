using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"GvsValidationRequest")]
    public class GvsValidationRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private AppstoreIapValidationRequest _appstoreIapValidationRequest;

        [ProtoMember(2, IsRequired = false, Name = @"appstoreIapValidationRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AppstoreIapValidationRequest appstoreIapValidationRequest
        {
            get { return _appstoreIapValidationRequest; }
            set { _appstoreIapValidationRequest = value; }
        }

        private GoogleplayIapValidationRequest _googleplayIapValidationRequest;

        [ProtoMember(3, IsRequired = false, Name = @"googleplayIapValidationRequest", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GoogleplayIapValidationRequest googleplayIapValidationRequest
        {
            get { return _googleplayIapValidationRequest; }
            set { _googleplayIapValidationRequest = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"GvsValidationResponse")]
    public class GvsValidationResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private Error _error;

        [ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        private bool _success;

        [ProtoMember(3, IsRequired = false, Name = @"success", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }

        private ErrorCode _gvsErrorCode = ErrorCode.BAD_REQUEST_PARAM;

        [ProtoMember(4, IsRequired = false, Name = @"gvsErrorCode", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ErrorCode.BAD_REQUEST_PARAM)]
        public ErrorCode gvsErrorCode
        {
            get { return _gvsErrorCode; }
            set { _gvsErrorCode = value; }
        }

        private long _hardCurrency;

        [ProtoMember(5, IsRequired = false, Name = @"hardCurrency", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hardCurrency
        {
            get { return _hardCurrency; }
            set { _hardCurrency = value; }
        }

        private long _softCurrency;

        [ProtoMember(6, IsRequired = false, Name = @"softCurrency", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long softCurrency
        {
            get { return _softCurrency; }
            set { _softCurrency = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
