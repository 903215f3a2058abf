/*
 * Carries a leaderboard reply as a protobuf-net contract: an optional payloadSecurity and error, a
 * repeated list of LeaderboardEntry records, and three long values named dateCreated, dateEnd and
 * dateReward. The properties store and return their fields unchanged. Nothing here ties a set
 * error to an empty list or checks how the three long values are ordered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LeaderboardResponse")]
  [global::System.Serializable]
  public partial class LeaderboardResponse : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    private global::AppProtos.Error _error = null;
    /// <summary>
    /// The field is readonly and its property has only a getter, so protobuf-net fills this same
    /// list while reading. Each entry arrives as its own field-3 record and is appended in wire
    /// order. Reading into an instance that already holds entries therefore adds to them rather
    /// than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::AppProtos.LeaderboardEntry> _leaderboardEntries = new global::System.Collections.Generic.List<global::AppProtos.LeaderboardEntry>();
    /// <summary>
    /// All three long fields start at 0 and declare DefaultValue 0, so a zero is not written and
    /// reads back as 0.
    /// </summary>
    private long _dateCreated = default(long);
    private long _dateEnd = default(long);
    private long _dateReward = default(long);
    private global::ProtoBuf.IExtension extensionObject;
    
    public LeaderboardResponse()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"leaderboardEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::AppProtos.LeaderboardEntry> leaderboardEntries
    {
      get { return _leaderboardEntries; }
    }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dateCreated", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateCreated
    {
      get { return _dateCreated; }
      set { _dateCreated = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dateEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateEnd
    {
      get { return _dateEnd; }
      set { _dateEnd = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dateReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dateReward
    {
      get { return _dateReward; }
      set { _dateReward = value; }
    }
    
    /// <summary>
    /// Returns the store for fields this contract does not declare. With createIfMissing true, the
    /// helper allocates it in extensionObject on first use, so unknown fields survive a read
    /// followed by a rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
