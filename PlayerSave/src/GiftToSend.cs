/*
 * Describes a pending gift as a protobuf-net message: a target id string, a list of customization
 * key strings and a ZigZag style-point count. The key list is get-only and created with the
 * object, so it is never null and deserialization appends to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="GiftToSend")]
	[Serializable()]
	public class GiftToSend : IExtensible
	{
		private string _targetZenmetorId = string.Empty;
		private readonly List<string> _customizationKeys = new List<string>();
		private int _stylePoints;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"targetZenmetorId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string targetZenmetorId
		{
			get { return _targetZenmetorId; }
			set { _targetZenmetorId = value; }
		}
		/// <summary>
		/// An empty list writes no tag-2 entries. Duplicate keys are kept as separate items,
		/// because a List does not de-duplicate.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"customizationKeys", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<string> customizationKeys
		{
			get { return _customizationKeys; }
		}
	
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"stylePoints", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int stylePoints
		{
			get { return _stylePoints; }
			set { _stylePoints = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
