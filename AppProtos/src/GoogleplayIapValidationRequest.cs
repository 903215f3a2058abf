/*
 * Carries the details of a single Google Play in-app purchase as strings at tags 1 to 5: orderId,
 * productId, packageName, purchaseToken and developerPayload. Two optional nested messages,
 * AnalyticsDataV2 and IdentifierV2, follow at tags 6 and 7. Unlike the Find requests, it has no
 * payloadSecurity field, and tag 1 holds orderId. Unknown fields are kept through IExtensible.
 */
using ProtoBuf;
using System;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"GoogleplayIapValidationRequest")]
    public class GoogleplayIapValidationRequest : IExtensible
    {
        /// <summary>
        /// Each of the five strings starts non-null and equal to its declared default, so a field
        /// that was never set is not written and reads back unchanged.
        /// </summary>
        private string _orderId = String.Empty;

        [ProtoMember(1, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        private string _productId = String.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"productId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string productId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        private string _packageName = String.Empty;

        [ProtoMember(3, IsRequired = false, Name = @"packageName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string packageName
        {
            get { return _packageName; }
            set { _packageName = value; }
        }

        private string _purchaseToken = String.Empty;

        /// <summary>
        /// Carried as an ordinary length-delimited string; no length or format check is made here.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"purchaseToken", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string purchaseToken
        {
            get { return _purchaseToken; }
            set { _purchaseToken = value; }
        }

        private string _developerPayload = String.Empty;

        [ProtoMember(5, IsRequired = false, Name = @"developerPayload", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string developerPayload
        {
            get { return _developerPayload; }
            set { _developerPayload = value; }
        }

        /// <summary>
        /// Null by default and skipped when null. If set, it is written as a nested tag 6 message.
        /// </summary>
        private AnalyticsDataV2 _analyticsData;

        [ProtoMember(6, IsRequired = false, Name = @"analyticsData", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AnalyticsDataV2 analyticsData
        {
            get { return _analyticsData; }
            set { _analyticsData = value; }
        }

        /// <summary>
        /// Same rule as analyticsData: a null identifier is left off the wire, and it stays null
        /// when tag 7 is absent.
        /// </summary>
        private IdentifierV2 _identifier;

        [ProtoMember(7, IsRequired = false, Name = @"identifier", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public IdentifierV2 identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Returns the store that holds any tags beyond 1 to 7, creating it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
