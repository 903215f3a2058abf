using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"NotificationUserPartyInvite")]
    public class NotificationUserPartyInvite : IExtensible
    {
        private string _id = "";

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _senderId = "";

        [ProtoMember(2, IsRequired = false, Name = @"senderId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string senderId
        {
            get { return _senderId; }
            set { _senderId = value; }
        }

        private readonly List<string> _receiverIds = new List<string>();

        [ProtoMember(3, Name = @"receiverIds", DataFormat = DataFormat.Default)]
        public List<string> receiverIds
        {
            get { return _receiverIds; }
        }

        private string _message = "";

        [ProtoMember(4, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        private SourceType _source = SourceType.ORIGINAL;

        [ProtoMember(5, IsRequired = false, Name = @"source", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SourceType.ORIGINAL)]
        public SourceType source
        {
            get { return _source; }
            set { _source = value; }
        }

        private string _senderName = "";

        [ProtoMember(6, IsRequired = false, Name = @"senderName", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string senderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        private long _dateCreated;

        [ProtoMember(7, IsRequired = false, Name = @"dateCreated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        private long _timeToLive;

        [ProtoMember(8, IsRequired = false, Name = @"timeToLive", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long timeToLive
        {
            get { return _timeToLive; }
            set { _timeToLive = value; }
        }

        private readonly List<string> _giftIds = new List<string>();

        [ProtoMember(9, Name = @"giftIds", DataFormat = DataFormat.Default)]
        public List<string> giftIds
        {
            get { return _giftIds; }
        }

        private string _title = "";

        [ProtoMember(10, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private readonly List<string> _parameters = new List<string>();

        [ProtoMember(11, Name = @"parameters", DataFormat = DataFormat.Default)]
        public List<string> parameters
        {
            get { return _parameters; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
