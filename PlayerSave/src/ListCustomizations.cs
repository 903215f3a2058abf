/*
 * Wraps a list of Customization entries in its own message. ListListCustomizations and
 * NPCCustomizationsList rely on this wrapper to nest lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="ListCustomizations")]
	[Serializable()]
	public class ListCustomizations : IExtensible
	{
		private readonly List<Customization> _customizations = new List<Customization>();
		private IExtension extensionObject;
		
		/// <summary>
		/// Get-only and readonly, so loading appends to this instance's list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"customizations", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<Customization> customizations
		{
			get { return _customizations; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
