/*
 * Pairs an npc string with an anchor string. EvergreenPromo.evergreenNPCs holds these pairs, and
 * each empty string is omitted when written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="EvergreenNPC")]
	[Serializable()]
	public class EvergreenNPC : IExtensible
	{
		private string _npc = string.Empty;
		private string _anchor = string.Empty;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"npc", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string npc
		{
			get { return _npc; }
			set { _npc = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"anchor", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string anchor
		{
			get { return _anchor; }
			set { _anchor = value; }
		}
		/// <summary>
		/// Returns the lazily created store for undeclared tags, so those tags survive a load
		/// followed by a save.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
