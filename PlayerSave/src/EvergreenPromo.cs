/*
 * Keeps the current state of an evergreen promo as a protobuf-net message: five strings, two
 * ZigZag indices and a list of EvergreenNPC pairs. Every string starts empty and every int starts
 * at 0, and those values match DefaultValue, so a new instance serializes to nothing but any
 * extension data. The NPC list is get-only, so loading fills the existing list and it is never
 * null. Tags go up to 8, and 7 and 8 sit after the list in the source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="EvergreenPromo")]
	[Serializable()]
	public class EvergreenPromo : IExtensible
	{
		private int _currentProjectIndex;
		private int _currentTypeIndex;
		private string _currentTemplate = string.Empty;
		private string _currentProjectType = string.Empty;
		private string _currentProjectLocation = string.Empty;
		private string _currentProjectName = string.Empty;
		private string _currentRole = string.Empty;
		/// <summary>
		/// Deserializing into an instance that already has entries appends to them. Clear the list
		/// first if a reload must replace them.
		/// </summary>
		private readonly List<EvergreenNPC> _evergreenNPCs = new List<EvergreenNPC>();
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"currentTemplate", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string currentTemplate
		{
			get { return _currentTemplate; }
			set { _currentTemplate = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"currentProjectType", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string currentProjectType
		{
			get { return _currentProjectType; }
			set { _currentProjectType = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"currentProjectLocation", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string currentProjectLocation
		{
			get { return _currentProjectLocation; }
			set { _currentProjectLocation = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"currentProjectName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string currentProjectName
		{
			get { return _currentProjectName; }
			set { _currentProjectName = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"currentRole", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string currentRole
		{
			get { return _currentRole; }
			set { _currentRole = value; }
		}
		[global::ProtoBuf.ProtoMember(6, Name=@"evergreenNPCs", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<EvergreenNPC> evergreenNPCs
		{
			get { return _evergreenNPCs; }
		}
	
		/// <summary>
		/// Serialization follows tag numbers, not declaration order, so tags 7 and 8 may stay below
		/// the list. Saves already written depend on each number staying tied to the same property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"currentProjectIndex", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int currentProjectIndex
		{
			get { return _currentProjectIndex; }
			set { _currentProjectIndex = value; }
		}
		/// <summary>
		/// A value of 0 is the default and is not written, so 0 here can't be told apart from a
		/// missing field after a load.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"currentTypeIndex", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int currentTypeIndex
		{
			get { return _currentTypeIndex; }
			set { _currentTypeIndex = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
