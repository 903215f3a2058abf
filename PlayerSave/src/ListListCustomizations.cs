/*
 * Builds a list of lists of Customization. A protobuf repeated field can't directly hold another
 * repeated field, so each inner list travels as one ListCustomizations message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="ListListCustomizations")]
	[Serializable()]
	public class ListListCustomizations : IExtensible
	{
		private readonly List<ListCustomizations> _customizationsLists = new List<ListCustomizations>();
		private IExtension extensionObject;
		
		/// <summary>
		/// Each item is an embedded ListCustomizations message, and inner lists keep their order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"customizationsLists", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<ListCustomizations> customizationsLists
		{
			get { return _customizationsLists; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
