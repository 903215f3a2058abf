/*
 * Holds one localization pair: a lookup key string and its localized text. Both fields start empty
 * and are omitted when empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="LanguageEntry")]
	[Serializable()]
	public class LanguageEntry : IExtensible
	{
		private string _key = string.Empty;
		private string _locString = string.Empty;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"key", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// The text is a plain protobuf string, written as UTF-8 with a length prefix.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"locString", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string locString
		{
			get { return _locString; }
			set { _locString = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
