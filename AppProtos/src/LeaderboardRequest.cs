/*
 * Defines the request for one leaderboard page as a protobuf-net contract. It has four optional
 * fields numbered 1 to 4, plus a store for fields the contract does not declare. Each property
 * reads and writes its backing field with no checks, so the code that fills or reads the message
 * must judge whether key, beginIndex and pageSize make sense.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LeaderboardRequest")]
  [global::System.Serializable]
  public partial class LeaderboardRequest : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    private string _key = "";
    /// <summary>
    /// The initializer and DefaultValue are both 0, so protobuf-net omits a zero beginIndex on
    /// write and a reader that finds it absent gets the same 0. Keep the two in step, or omitted
    /// values will change after a round trip.
    /// </summary>
    private int _beginIndex = default(int);
    private int _pageSize = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    
    public LeaderboardRequest()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative beginIndex or pageSize takes ten bytes
    /// on the wire, and zero takes none because it is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beginIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginIndex
    {
      get { return _beginIndex; }
      set { _beginIndex = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pageSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pageSize
    {
      get { return _pageSize; }
      set { _pageSize = value; }
    }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
