using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"Guild")]
    public class Guild : IExtensible
    {
        private string _guildId = "";

        [ProtoMember(1, IsRequired = false, Name = @"guildId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        private string _name = "";

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _desc = "";

        [ProtoMember(3, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private bool _isPublic;

        [ProtoMember(4, IsRequired = false, Name = @"isPublic", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isPublic
        {
            get { return _isPublic; }
            set { _isPublic = value; }
        }

        private Member _founder;

        [ProtoMember(5, IsRequired = false, Name = @"founder", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Member founder
        {
            get { return _founder; }
            set { _founder = value; }
        }

        private readonly List<Member> _officers = new List<Member>();

        [ProtoMember(6, Name = @"officers", DataFormat = DataFormat.Default)]
        public List<Member> officers
        {
            get { return _officers; }
        }

        private readonly List<Member> _members = new List<Member>();

        [ProtoMember(7, Name = @"members", DataFormat = DataFormat.Default)]
        public List<Member> members
        {
            get { return _members; }
        }

        private readonly List<Notification> _applications = new List<Notification>();

        [ProtoMember(8, Name = @"applications", DataFormat = DataFormat.Default)]
        public List<Notification> applications
        {
            get { return _applications; }
        }

        private readonly List<Notification> _notifications = new List<Notification>();

        [ProtoMember(9, Name = @"notifications", DataFormat = DataFormat.Default)]
        public List<Notification> notifications
        {
            get { return _notifications; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
