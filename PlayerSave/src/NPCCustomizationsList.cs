/*
 * Holds a list of ListCustomizations wrappers under tag 1, with the same shape as
 * ListListCustomizations but as a separately named message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="NPCCustomizationsList")]
	[Serializable()]
	public class NPCCustomizationsList : IExtensible
	{
		private readonly List<ListCustomizations> _npcList = new List<ListCustomizations>();
		private IExtension extensionObject;
		
		/// <summary>
		/// Loading appends wrappers to this never-null list, one per inner list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"npcList", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<ListCustomizations> npcList
		{
			get { return _npcList; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
