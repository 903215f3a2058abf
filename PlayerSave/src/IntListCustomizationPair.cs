/*
 * Maps an int key to a list of Customization entries. The list is get-only and never null, and a
 * pair with an empty list writes only its key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="IntListCustomizationPair")]
	[Serializable()]
	public class IntListCustomizationPair : IExtensible
	{
		private int _key;
		private readonly List<Customization> _value = new List<Customization>();
		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"key", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// Repeated tag 2: each Customization is written as its own embedded message, and loading
		/// appends them in order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"value", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<Customization> value
		{
			get { return _value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
