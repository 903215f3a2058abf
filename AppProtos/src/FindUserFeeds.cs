/*
 * Carries a feed query for one zenmetor id: a flag, a string and an int are sent as tags 3 to 5,
 * and UserFeed entries plus an optional error come back. Every request scalar has a declared
 * default of false, empty or zero, and protobuf-net does not write a value that equals its
 * default. As a result, a freshly built request sends only payloadSecurity and whatever fields
 * were actually changed. Unknown tags are preserved through the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"FindUserFeedsRequest")]
    public class FindUserFeedsRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private string _zenmetorId = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }

        /// <summary>
        /// Because false is the default, only true is written. When tag 3 is absent, the reader
        /// keeps false.
        /// </summary>
        private bool _desc = default(bool);

        [ProtoMember(3, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(false)]
        public bool desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        /// <summary>
        /// Starts non-null, like zenmetorId. A read without tag 4 leaves this initial value in
        /// place rather than setting null.
        /// </summary>
        private string _lastFeedId = string.Empty;

        [ProtoMember(4, IsRequired = false, Name = @"lastFeedId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lastFeedId
        {
            get { return _lastFeedId; }
            set { _lastFeedId = value; }
        }

        private int _pageSize = default(int);

        /// <summary>
        /// TwosComplement writes the int as a plain varint without ZigZag. For example, 20 takes
        /// one byte, while -1 is sign-extended to ten bytes. A value of 0 equals the default and is
        /// left out.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"pageSize", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Returns the lazily created store for tags this class does not declare, which keeps them
        /// for re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"FindUserFeedsResponse")]
    public class FindUserFeedsResponse : IExtensible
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

        /// <summary>
        /// Feeds arrive in the order their tag 3 records appear, and each record is appended
        /// through the getter.
        /// </summary>
        private readonly List<UserFeed> _feeds = new List<UserFeed>();

        [ProtoMember(3, Name = @"feeds", DataFormat = DataFormat.Default)]
        public List<UserFeed> feeds
        {
            get { return _feeds; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
