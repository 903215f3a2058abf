/*
 * Maps social ids to zenmetor ids. The request sends a list of SocialId messages, and the response
 * returns SocialIdZenmetorId pairs and an optional error. Both messages carry payloadSecurity at
 * tag 1 and keep unknown fields in an IExtensible store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"FindZenmetorIdsRequest")]
    public class FindZenmetorIdsRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Each SocialId is written as a nested, length-delimited tag 2 record. The list is created
        /// with the request and cannot be replaced, only filled.
        /// </summary>
        private readonly List<SocialId> _socialIds = new List<SocialId>();

        [ProtoMember(2, Name = @"socialIds", DataFormat = DataFormat.Default)]
        public List<SocialId> socialIds
        {
            get { return _socialIds; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lets protobuf-net keep fields with unknown tags; no store is created unless
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"FindZenmetorIdsResponse")]
    public class FindZenmetorIdsResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        /// <summary>
        /// Omitted when null, and it stays null when tag 2 is missing from the bytes read.
        /// </summary>
        private Error _error;

        [ProtoMember(2, IsRequired = false, Name = @"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Repeated tag 3. Nothing here requires it to match the request's socialIds in count or
        /// order, and reading into a filled response appends to it.
        /// </summary>
        private readonly List<SocialIdZenmetorId> _socialIdZenmetorIds = new List<SocialIdZenmetorId>();

        [ProtoMember(3, Name = @"socialIdZenmetorIds", DataFormat = DataFormat.Default)]
        public List<SocialIdZenmetorId> socialIdZenmetorIds
        {
            get { return _socialIdZenmetorIds; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
