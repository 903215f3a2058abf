/*
 * Describes one customization entry as a protobuf-net message: an index, three name strings, a
 * color value and a list of Vector2 pivot overrides. The string fields start as string.Empty,
 * which matches their DefaultValue(""), so a field that is never set is left out of the output and
 * reads back empty. IntCustomizationPair, IntListCustomizationPair and ListCustomizations hold
 * this type, so it is the shared leaf of those wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="Customization")]
	[Serializable()]
	public class Customization : IExtensible
	{
		private int _customizationIndex;
		private string _customizationName = string.Empty;
		private string _slotName = string.Empty;
		private string _colorName = string.Empty;
		private uint _color;

		/// <summary>
		/// Readonly and exposed without a setter, so it is never null. Deserialization appends
		/// Vector2 items here, tag 6 carries no DefaultValue, and an empty list adds no bytes.
		/// </summary>
		private readonly List<Vector2> _pivotOverrides = new List<Vector2>();
		
		private IExtension extensionObject;
		/// <summary>
		/// Tag numbers 1 to 6 identify the fields in saved data. Changing a tag stops existing
		/// saves from filling that property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"customizationIndex", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int customizationIndex
		{
			get { return _customizationIndex; }
			set { _customizationIndex = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"customizationName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string customizationName
		{
			get { return _customizationName; }
			set { _customizationName = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"slotName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string slotName
		{
			get { return _slotName; }
			set { _slotName = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"colorName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string colorName
		{
			get { return _colorName; }
			set { _colorName = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"color", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0L)]
		public uint color
		{
			get { return _color; }
			set { _color = value; }
		}
		[global::ProtoBuf.ProtoMember(6, Name=@"pivotOverrides", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<Vector2> pivotOverrides
		{
			get { return _pivotOverrides; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
