/*
 * Records one guild applicant as a protobuf-net message: a user name, a Zenmetor id string and a
 * 64-bit addTimeUtc value. Empty strings and a zero time match their DefaultValue and are left out
 * of the output.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="GuildApplicant")]
	[Serializable()]
	public class GuildApplicant : IExtensible
	{
		private string _userName = string.Empty;
		private string _zenmetorId = string.Empty;
		private long _addTimeUtc;
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"userName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string userName
		{
			get { return _userName; }
			set { _userName = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"zenmetorId", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string zenmetorId
		{
			get { return _zenmetorId; }
			set { _zenmetorId = value; }
		}
		/// <summary>
		/// Stored as a long with ZigZag encoding. DefaultValue(0L) matches the long type, so a zero
		/// value is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"addTimeUtc", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0L)]
		public long addTimeUtc
		{
			get { return _addTimeUtc; }
			set { _addTimeUtc = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
