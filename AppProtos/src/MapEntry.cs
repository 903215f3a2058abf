/*
 * Holds one string key and one string value as a protobuf-net message. Both start empty and
 * declare an empty DefaultValue, so an empty key or value is omitted on write and reads back
 * empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"MapEntry")]
  [global::System.Serializable]
  public partial class MapEntry : global::ProtoBuf.IExtensible
  {
    private string _key = "";
    private string _value = "";
    private global::ProtoBuf.IExtension extensionObject;
    
    public MapEntry()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string value
    {
      get { return _value; }
      // Inside this setter, value is the accessor's parameter and shadows the property also named
      // value, so this line stores the incoming string in _value.
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
