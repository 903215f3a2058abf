/*
 * Represents one notification as a protobuf-net message with a long time, a NotificationEnum type
 * and an optional Member.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace AppProtos
{
  [global::ProtoBuf.ProtoContract(Name=@"Notification")]
  [global::System.Serializable]
  public partial class Notification : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A zero time is omitted, and TwosComplement writes the long as a plain varint.
    /// </summary>
    private long _time = default(long);
    /// <summary>
    /// The initializer and DefaultValue both use NotificationEnum.NONE, so a NONE type is not
    /// written and a missing field 2 reads back as NONE. Changing only one of the two would alter
    /// omitted values after a round trip.
    /// </summary>
    private global::AppProtos.NotificationEnum _type = global::AppProtos.NotificationEnum.NONE;
    /// <summary>
    /// Null by default, so a notification without a member writes only its time and type.
    /// </summary>
    private global::AppProtos.Member _member = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    public Notification()
    {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(global::AppProtos.NotificationEnum.NONE)]
    public global::AppProtos.NotificationEnum type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::AppProtos.Member member
    {
      get { return _member; }
      set { _member = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}
