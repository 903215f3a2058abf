using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"SearchAlbumsRequest")]
    public class SearchAlbumsRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private string _searchWords = "";

        [ProtoMember(2, IsRequired = false, Name = @"searchWords", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string searchWords
        {
            get { return _searchWords; }
            set { _searchWords = value; }
        }

        private SearchType _seachType = SearchType.FriendsOnly;

        [ProtoMember(3, IsRequired = false, Name = @"seachType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SearchType.FriendsOnly)]
        public SearchType seachType
        {
            get { return _seachType; }
            set { _seachType = value; }
        }

        private SortType _sortType = SortType.NumOfLikes;

        [ProtoMember(4, IsRequired = false, Name = @"sortType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SortType.NumOfLikes)]
        public SortType sortType
        {
            get { return _sortType; }
            set { _sortType = value; }
        }

        private int _index;

        [ProtoMember(5, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private int _pageSize = 10;

        [ProtoMember(6, IsRequired = false, Name = @"pageSize", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(10)]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"SearchAlbumsResponse")]
    public class SearchAlbumsResponse : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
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
}
