/*
 * Collects what a client sends to log in, as a protobuf-net contract with ten optional fields:
 * several identity strings, a timezone offset, a DeviceType, a locale and the mergeDeviceAccount
 * flag. Every string starts empty and every field starts equal to its DefaultValue, so a freshly
 * built request serializes to nothing until fields are set. The class holds no logic, and nothing
 * in it decides which identity fields must be filled together.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"LoginRequest")]
  [global::System.Serializable]
  public partial class LoginRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A string equal to its empty DefaultValue is skipped on write, so a reader cannot tell an
    /// empty id from one that was never set. The same holds for every string field in this class.
    /// </summary>
    private string _id = "";
    private string _unityId = "";
    private string _facebookId = "";
    private string _facebookAuthToken = "";
    /// <summary>
    /// Written as a plain varint at field 5, so a negative offset takes ten bytes, while a zero
    /// offset is omitted entirely.
    /// </summary>
    private int _timezoneOffset = default(int);
    /// <summary>
    /// The initializer and DefaultValue both use DeviceType.ios, so an ios request leaves field 6
    /// out and still reads back as ios. Changing only one of the two would turn every omitted value
    /// into the other one.
    /// </summary>
    private global::AppProtos.DeviceType _deviceType = global::AppProtos.DeviceType.ios;
    private string _locale = "";
    private string _qqOpenid = "";
    private string _qqOpenKey = "";
    /// <summary>
    /// False is the default and is not written, so only a true mergeDeviceAccount appears on the
    /// wire.
    /// </summary>
    private bool _mergeDeviceAccount = default(bool);
    private global::ProtoBuf.IExtension extensionObject;
    
    public LoginRequest()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"unityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string unityId
    {
      get { return _unityId; }
      set { _unityId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"facebookId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string facebookId
    {
      get { return _facebookId; }
      set { _facebookId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"facebookAuthToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string facebookAuthToken
    {
      get { return _facebookAuthToken; }
      set { _facebookAuthToken = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timezoneOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timezoneOffset
    {
      get { return _timezoneOffset; }
      set { _timezoneOffset = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"deviceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::AppProtos.DeviceType.ios)]
    public global::AppProtos.DeviceType deviceType
    {
      get { return _deviceType; }
      set { _deviceType = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"locale", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string locale
    {
      get { return _locale; }
      set { _locale = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"qqOpenid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string qqOpenid
    {
      get { return _qqOpenid; }
      set { _qqOpenid = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"qqOpenKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string qqOpenKey
    {
      get { return _qqOpenKey; }
      set { _qqOpenKey = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mergeDeviceAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool mergeDeviceAccount
    {
      get { return _mergeDeviceAccount; }
      set { _mergeDeviceAccount = value; }
    }
    
    /// <summary>
    /// Gives protobuf-net the store for unrecognized fields; the store is created on demand when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
