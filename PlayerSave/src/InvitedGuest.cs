/*
 * Records one invited guest as a protobuf-net message: an entity name, an int location, an anchor
 * string, an int project id and a hasTalked flag. Each field is optional and is left out when it
 * equals its default (empty, 0 or false), so a freshly created guest with no changes writes no
 * field data. The two ints use ZigZag encoding.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="InvitedGuest")]
	[Serializable()]
	public class InvitedGuest : IExtensible
	{
		private string _entityName = string.Empty;
		private int _location;
		private string _anchor = string.Empty;
		private int _projectId;
		private bool _hasTalked;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"entityName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string entityName
		{
			get { return _entityName; }
			set { _entityName = value; }
		}
		/// <summary>
		/// Location is stored as an int rather than a string, so it is encoded compactly as ZigZag
		/// and omitted when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"location", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int location
		{
			get { return _location; }
			set { _location = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"anchor", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string anchor
		{
			get { return _anchor; }
			set { _anchor = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"projectId", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int projectId
		{
			get { return _projectId; }
			set { _projectId = value; }
		}
		/// <summary>
		/// A bool is written as a varint 0 or 1. Because false is the default, only true values
		/// take space in saved data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"hasTalked", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(false)]
		public bool hasTalked
		{
			get { return _hasTalked; }
			set { _hasTalked = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
