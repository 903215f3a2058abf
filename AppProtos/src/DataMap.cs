/*
 * Wraps a repeated list of MapEntry messages in field 1. The list always exists and starts empty,
 * and an empty list writes nothing.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace AppProtos
{
    [Serializable, ProtoContract(Name="DataMap")]
    public class DataMap : IExtensible
    {
        [ProtoMember(1, Name="entries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MapEntry> entries { get; } = new List<MapEntry>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
