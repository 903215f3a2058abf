/*
 * Describes a member as a protobuf-net message with a zenmetorId string, a name and a long
 * timeStamp; Notification embeds one at its field 3. The fields only store what they are given.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"Member")]
  [global::System.Serializable]
  public partial class Member : global::ProtoBuf.IExtensible
  {
    private string _zenmetorId = "";
    private string _name = "";
    /// <summary>
    /// Zero is both the initializer and the DefaultValue, so a zero timeStamp is not written.
    /// TwosComplement encodes the long as a plain varint, which makes negative values ten bytes
    /// long.
    /// </summary>
    private long _timeStamp = default(long);
    private global::ProtoBuf.IExtension extensionObject;
    
    public Member()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"zenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId
    {
      get { return _zenmetorId; }
      set { _zenmetorId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
    /// <summary>
    /// Exposes the unknown-field store, which is created on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
