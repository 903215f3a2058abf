/*
 * Holds one weekend event's saved state as a protobuf-net message: a name, two point totals,
 * per-reward collected flags, an enabled flag, start and end times and a time zone. Each property
 * is a plain get/set over its backing field. The numbered ProtoMember tags, not the property
 * names, fix the wire layout, so existing tags must not be reused or renumbered. Fields that this
 * class does not declare are kept in the extension object when read, so they survive a load and
 * re-save.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
  [global::ProtoBuf.ProtoContract(Name=@"WeekendEvent")]
  [global::System.Serializable]
  public class WeekendEvent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and exposed only through a getter, so protobuf-net fills this same instance on load
    /// by adding to it; callers edit it in place rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _rewardCollected = new global::System.Collections.Generic.List<bool>();
    private float _pointsCollectedLast;
    private float _pointsCollected;
    private bool _isEnabled;
    private long _startTime;
    private long _endTime;
    private int _timeZone;
    private string _name = "";
#region Standard Properties
    /// <summary>
    /// With DefaultValue set, an empty name counts as the default and is left out when written.
    /// Reading a message without tag 1 leaves the initializer's empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// FixedSize writes the float as a 4-byte fixed32. As with the other DefaultValue fields, 0 is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pointsCollectedLast", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float pointsCollectedLast
    {
      get { return _pointsCollectedLast; }
      set { _pointsCollectedLast = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pointsCollected", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float pointsCollected
    {
      get { return _pointsCollected; }
      set { _pointsCollected = value; }
    }


    [global::ProtoBuf.ProtoMember(4, Name = @"rewardCollected", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> rewardCollected
    {
      get { return _rewardCollected; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isEnabled
    {
      get { return _isEnabled; }
      set { _isEnabled = value; }
    }

    /// <summary>
    /// TwosComplement is plain varint encoding, so a negative value costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"timeZone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeZone
    {
      get { return _timeZone; }
      set { _timeZone = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
