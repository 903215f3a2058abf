/*
 * Stores the player's list of weekend events and a currentEvent string as a protobuf-net message,
 * with each list entry nested as a WeekendEvent under tag 2. Like WeekendEvent, it keeps
 * undeclared fields in its extension object so they are written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace PlayerSave
{
  [global::ProtoBuf.ProtoContract(Name=@"WeekendEvents")]
  [global::System.Serializable]
  public class WeekendEvents : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<PlayerSave.WeekendEvent> _events = new global::System.Collections.Generic.List<PlayerSave.WeekendEvent>();
    private string _currentEvent = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currentEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string currentEvent
    {
      get { return _currentEvent; }
      set { _currentEvent = value; }
    }

    /// <summary>
    /// Getter-only, so deserialization appends into this list; callers modify it in place.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerSave.WeekendEvent> events
    {
      get { return _events; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
