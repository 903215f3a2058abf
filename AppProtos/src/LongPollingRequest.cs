/*
 * Defines the long-polling request as a protobuf-net contract: an optional payloadSecurity, a
 * gameName string, and two flags named initial and heartbeat. The properties pass values straight
 * through, and nothing here stops both flags from being set at once.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LongPollingRequest")]
  [global::System.Serializable]
  public partial class LongPollingRequest : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    private string _gameName = "";
    /// <summary>
    /// Both flags start false and declare DefaultValue false, so a false flag is omitted and only
    /// true values reach the wire. A request with neither flag set carries just payloadSecurity and
    /// gameName.
    /// </summary>
    private bool _initial = default(bool);
    private bool _heartbeat = default(bool);
    private global::ProtoBuf.IExtension extensionObject;
    
    public LongPollingRequest()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gameName
    {
      get { return _gameName; }
      set { _gameName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"initial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool initial
    {
      get { return _initial; }
      set { _initial = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool heartbeat
    {
      get { return _heartbeat; }
      set { _heartbeat = value; }
    }
    
    /// <summary>
    /// Hands protobuf-net the store for fields not declared here, creating it on demand when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
