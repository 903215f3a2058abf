/*
 * Stores a player's contact data as a protobuf-net message: two ZigZag integers, a count of bought
 * contact slots, and two lists of ContactDefinition entries. Both lists are get-only and created
 * with the object, so they are never null, and deserializing adds entries to them instead of
 * replacing them. Fields with tags this class does not declare are kept in the extension object
 * and written back when the message is saved again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace PlayerSave
{
	[ProtoContract(Name="ContactsLists")]
	[Serializable()]
	public class ContactsLists : IExtensible
	{
		private int _contactsListSize;
		private int _contactCount;
		private readonly List<ContactDefinition> _currentContacts = new List<ContactDefinition>();
		private readonly List<ContactDefinition> _deletedContacts = new List<ContactDefinition>();
		private int _boughtContactSlots;
		/// <summary>
		/// Stays null until GetExtensionObject is called with createIfMissing true, or until the
		/// reader meets a tag this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// ZigZag keeps small negative values short on the wire. A value equal to DefaultValue(0)
		/// is omitted when writing, so a missing tag reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"contactsListSize", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int contactsListSize
		{
			get { return _contactsListSize; }
			set { _contactsListSize = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"contactCount", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int contactCount
		{
			get { return _contactCount; }
			set { _contactCount = value; }
		}
		/// <summary>
		/// Tag 3 is repeated: an empty list writes nothing, and reading into a non-empty list
		/// appends to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"currentContacts", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<ContactDefinition> currentContacts
		{
			get { return _currentContacts; }
		}
	
		[global::ProtoBuf.ProtoMember(4, Name=@"deletedContacts", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<ContactDefinition> deletedContacts
		{
			get { return _deletedContacts; }
		}
	
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"boughtContactSlots", DataFormat=global::ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int boughtContactSlots
		{
			get { return _boughtContactSlots; }
			set { _boughtContactSlots = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
