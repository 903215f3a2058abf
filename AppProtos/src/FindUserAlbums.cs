/*
 * Has the same layout as the FindUserActiveAlbums pair: one zenmetor id goes out, and Album
 * entries plus an optional error come back. Because only the contract names differ, the two pairs
 * share a wire format, and only the surrounding code decides which call was meant. payloadSecurity
 * is at tag 1 in both messages, and unknown tags are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"FindUserAlbumsRequest")]
    public class FindUserAlbumsRequest : IExtensible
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
        /// The initial value equals the declared default, so an id that was never set is not
        /// written and is read back unchanged.
        /// </summary>
        private string _zenmetorId = string.Empty;

        [ProtoMember(2, IsRequired = false, Name = @"zenmetorId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zenmetorId
        {
            get { return _zenmetorId; }
            set { _zenmetorId = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"FindUserAlbumsResponse")]
    public class FindUserAlbumsResponse : IExtensible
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
        /// Readonly, so the list instance lives as long as the response; a second read into the
        /// same response appends more albums.
        /// </summary>
        private readonly List<Album> _albums = new List<Album>();

        [ProtoMember(3, Name = @"albums", DataFormat = DataFormat.Default)]
        public List<Album> albums
        {
            get { return _albums; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Backs unknown-field preservation; if createIfMissing is false and nothing was stored,
        /// protobuf-net gets no store back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
