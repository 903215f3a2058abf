using System;
using System.Collections.Generic;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"RankLeaderboard")]
    public class RankLeaderboard : IExtensible
    {
        private string _key = "";

        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        private readonly List<string> _albumIds = new List<string>();

        [ProtoMember(2, Name = @"albumIds", DataFormat = DataFormat.Default)]
        public List<string> albumIds
        {
            get { return _albumIds; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RankLeaderboardList")]
    public class RankLeaderboardList : IExtensible
    {
        private readonly List<LeaderboardEntry> _leaderboardEntries = new List<LeaderboardEntry>();

        [ProtoMember(1, Name = @"leaderboardEntries", DataFormat = DataFormat.Default)]
        public List<LeaderboardEntry> leaderboardEntries
        {
            get { return _leaderboardEntries; }
        }

        private string _key = "";

        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        private long _dateCreated;

        [ProtoMember(3, IsRequired = false, Name = @"dateCreated", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }

        private long _dateEnd;

        [ProtoMember(4, IsRequired = false, Name = @"dateEnd", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateEnd
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }

        private long _dateReward;

        [ProtoMember(5, IsRequired = false, Name = @"dateReward", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long dateReward
        {
            get { return _dateReward; }
            set { _dateReward = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RankLeaderboardRequest")]
    public class RankLeaderboardRequest : IExtensible
    {
        private PayloadSecurity _payloadSecurity;

        [ProtoMember(1, IsRequired = false, Name = @"payloadSecurity", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PayloadSecurity payloadSecurity
        {
            get { return _payloadSecurity; }
            set { _payloadSecurity = value; }
        }

        private readonly List<RankLeaderboard> _rankLeaderboard = new List<RankLeaderboard>();

        [ProtoMember(2, Name = @"rankLeaderboard", DataFormat = DataFormat.Default)]
        public List<RankLeaderboard> rankLeaderboard
        {
            get { return _rankLeaderboard; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"RankLeaderboardResponse")]
    public class RankLeaderboardResponse : IExtensible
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

        private readonly List<RankLeaderboardList> _rankLeaderboardList = new List<RankLeaderboardList>();

        [ProtoMember(3, Name = @"rankLeaderboardList", DataFormat = DataFormat.Default)]
        public List<RankLeaderboardList> rankLeaderboardList
        {
            get { return _rankLeaderboardList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
