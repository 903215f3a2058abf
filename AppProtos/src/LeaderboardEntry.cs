using System;
using ProtoBuf;

namespace AppProtos
{
    [Serializable, ProtoContract(Name = @"LeaderboardEntry")]
    public class LeaderboardEntry : IExtensible
    {
        private string _albumId = "";

        [ProtoMember(1, IsRequired = false, Name = @"albumId", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string albumId
        {
            get { return _albumId; }
            set { _albumId = value; }
        }

        private double _score;

        [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double score
        {
            get { return _score; }
            set { _score = value; }
        }

        private int _rank;

        [ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        private int _voteCounter;

        [ProtoMember(4, IsRequired = false, Name = @"voteCounter", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int voteCounter
        {
            get { return _voteCounter; }
            set { _voteCounter = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
