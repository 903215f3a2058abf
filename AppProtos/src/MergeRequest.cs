/*
 * Carries a merge request as a protobuf-net contract: an optional payloadSecurity and four string
 * ids in fields 2 to 5. The class checks none of the ids. Whether zenmetorId1 and zenmetorId2 must
 * differ, or selectedZenmetorId must equal one of them, is left to the code that builds and
 * handles the request.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"MergeRequest")]
  [global::System.Serializable]
  public partial class MergeRequest : global::ProtoBuf.IExtensible
  {
    private global::AppProtos.PayloadSecurity _payloadSecurity = default(global::AppProtos.PayloadSecurity);
    /// <summary>
    /// All four ids start as "" and declare DefaultValue "", so an empty id is omitted and a reader
    /// cannot tell it from an unset one. A handler that needs an id has to treat empty as missing.
    /// </summary>
    private string _selectedZenmetorId = "";
    private string _currentZenmetorId = "";
    private string _zenmetorId1 = "";
    private string _zenmetorId2 = "";
    private global::ProtoBuf.IExtension extensionObject;
    
    public MergeRequest()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payloadSecurity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.PayloadSecurity payloadSecurity
    {
      get { return _payloadSecurity; }
      set { _payloadSecurity = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"selectedZenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string selectedZenmetorId
    {
      get { return _selectedZenmetorId; }
      set { _selectedZenmetorId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentZenmetorId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currentZenmetorId
    {
      get { return _currentZenmetorId; }
      set { _currentZenmetorId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zenmetorId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId1
    {
      get { return _zenmetorId1; }
      set { _zenmetorId1 = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"zenmetorId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string zenmetorId2
    {
      get { return _zenmetorId2; }
      set { _zenmetorId2 = value; }
    }
    
    /// <summary>
    /// Returns the unknown-field store, created in extensionObject on first use when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
