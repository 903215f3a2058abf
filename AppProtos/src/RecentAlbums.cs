using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"RecentAlbums")]
    public class RecentAlbums : IExtensible
    {
        private string _gludId = "";

        [ProtoMember(1, IsRequired = false, Name = @"gludId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string gludId
        {
            get { return _gludId; }
            set { _gludId = value; }
        }

        private readonly List<Album> _albums = new List<Album>();

        [ProtoMember(2, Name = @"albums", DataFormat = DataFormat.Default)]
        public List<Album> albums
        {
            get { return _albums; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RecentAlbumsRequest")]
    public class RecentAlbumsRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<string> _zenmetorIds = new List<string>();

        [ProtoMember(2, Name = @"zenmetorIds", DataFormat = DataFormat.Default)]
        public List<string> zenmetorIds
        {
            get { return _zenmetorIds; }
        }

        private int _numberOfAlbums = 5;

        [ProtoMember(3, IsRequired = false, Name = @"numberOfAlbums", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(5)]
        public int numberOfAlbums
        {
            get { return _numberOfAlbums; }
            set { _numberOfAlbums = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RecentAlbumsResponse")]
    public class RecentAlbumsResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<RecentAlbums> _recentAlbums = new List<RecentAlbums>();

        [ProtoMember(2, Name = @"recentAlbums", DataFormat = DataFormat.Default)]
        public List<RecentAlbums> recentAlbums
        {
            get { return _recentAlbums; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
