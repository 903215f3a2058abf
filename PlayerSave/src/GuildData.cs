/*
 * Holds a player's guild state as a protobuf-net message: three strings and a list of
 * GuildApplicant entries. The applicant list is readonly and get-only, so it always exists, and
 * loading adds applicants to whatever it already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="GuildData")]
	[Serializable()]
	public class GuildData : IExtensible
	{
		private string _myGuild = string.Empty;
		private string _guildName = string.Empty;
		private string _guildDesc = string.Empty;
		private readonly List<GuildApplicant> _applicants = new List<GuildApplicant>();
		private IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"myGuild", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string myGuild
		{
			get { return _myGuild; }
			set { _myGuild = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"guildName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string guildName
		{
			get { return _guildName; }
			set { _guildName = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"guildDesc", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string guildDesc
		{
			get { return _guildDesc; }
			set { _guildDesc = value; }
		}
		/// <summary>
		/// Tag 4 is repeated with one embedded GuildApplicant message per item, each with its own
		/// extension store for undeclared tags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"applicants", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<GuildApplicant> applicants
		{
			get { return _applicants; }
		}
		/// <summary>
		/// Passes the field by ref so the shared Extensible helper can create the store on first
		/// use and keep it on this instance.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
