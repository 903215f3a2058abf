/*
 * Wraps the result of a merge as a protobuf-net contract: an optional payloadSecurity, a single
 * User and an Error. Both user and error start null and declare DefaultValue null, so whichever is
 * unset is left off the wire and reads back as null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"MergeResponse")]
  [global::System.Serializable]
  public partial class MergeResponse : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    /// <summary>
    /// Nothing here keeps user and error exclusive; a reader that receives both, or neither, gets
    /// exactly what was written.
    /// </summary>
    private global::AppProtos.User _user = null;
    private global::AppProtos.Error _error = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    public MergeResponse()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.User user
    {
      get { return _user; }
      set { _user = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    /// <summary>
    /// Gives protobuf-net the on-demand store for fields this contract does not declare.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
