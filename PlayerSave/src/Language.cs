/*
 * Groups localized strings under one LangKey: a get-only list of LanguageEntry items plus the key
 * string. The list is created with the object, so it is never null, and loading appends entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="Language")]
	[Serializable()]
	public class Language : IExtensible
	{
		private readonly List<LanguageEntry> _stringEntries = new List<LanguageEntry>();
		private string _LangKey = string.Empty;
		private IExtension extensionObject;
		
		/// <summary>
		/// Entries with the same key are all kept in list order. Nothing here checks for
		/// duplicates.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"stringEntries", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<LanguageEntry> stringEntries
		{
			get { return _stringEntries; }
		}
	
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"LangKey", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string LangKey
		{
			get { return _LangKey; }
			set { _LangKey = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
