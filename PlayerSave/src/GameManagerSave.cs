/*
 * Holds scene and location bookkeeping as a protobuf-net message: three location or scene strings
 * and one ZigZag integer project ID. All four fields are optional, and a field is skipped on write
 * when it equals its default (empty string or 0), so older or partial data loads with empty
 * strings and a project ID of 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="GameManagerSave")]
	[Serializable()]
	public class GameManagerSave : IExtensible
	{
		private string _lastLocation = string.Empty;
		private string _previousLocation = string.Empty;
		private string _previousScene = string.Empty;
		private int _lastProjectID;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"lastLocation", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string lastLocation
		{
			get { return _lastLocation; }
			set { _lastLocation = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"previousLocation", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string previousLocation
		{
			get { return _previousLocation; }
			set { _previousLocation = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"previousScene", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string previousScene
		{
			get { return _previousScene; }
			set { _previousScene = value; }
		}
		/// <summary>
		/// ZigZag encodes a signed int compactly, so -1 takes one byte instead of ten. An ID of 0
		/// is the default and is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"lastProjectID", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int lastProjectID
		{
			get { return _lastProjectID; }
			set { _lastProjectID = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
