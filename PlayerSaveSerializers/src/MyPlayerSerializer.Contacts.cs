/*
 * Converts save-game records for contacts, customization, promo state, game-manager state and
 * outgoing gifts to and from the protobuf wire format using protobuf-net's ProtoWriter and
 * ProtoReader. Each Write method emits only fields that differ from their default, tags each with
 * a fixed field number, and writes nested records as length-prefixed sub-items. It then writes out
 * any unknown fields kept on the object. Each Read method loops over field headers until the
 * reader reports none left, switches on the number, and creates the target object the first time
 * it needs one. The number a Write method gives a field must be the one its Read method switches
 * on, or the values land in the wrong members.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Xml.Serialization;

public sealed partial class MyPlayerSerializer : TypeModel {
	/// <summary>
	/// Serializes one contact as a flat message of varint fields. Zero and false values are left
	/// out entirely, so the reader sees them as absent and the member keeps the object's initial
	/// value. WriteContactsLists calls this per item after it has already opened the enclosing
	/// sub-item.
	/// </summary>
	private static void WriteContactDefinition(PlayerSave.ContactDefinition obj, ProtoWriter dest) {
		// Only the exact type is accepted. An instance of a derived type goes to
		// ThrowUnexpectedSubtype instead of being written with only the base fields.
		if(obj.GetType() != typeof(PlayerSave.ContactDefinition)) ThrowUnexpectedSubtype(typeof(PlayerSave.ContactDefinition), obj.GetType());
		var npcIndex = obj.npcIndex;
		if(npcIndex != 0) {
			// The header packs the number and the wire type into one varint: field 1 with Variant
			// (0) becomes (1 << 3) | 0 = 8.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(npcIndex, dest);
		}
		
		var isRomantic = obj.isRomantic;
		if(isRomantic) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isRomantic, dest);
		}
		
		var relationshipValue = obj.relationshipValue;
		if(relationshipValue != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			// relationshipValue is a signed int written as a plain varint. A negative value such
			// as -1 is sign-extended to 64 bits and takes 10 bytes instead of 1.
			ProtoWriter.WriteInt32(relationshipValue, dest);
		}
		
		var broken = obj.broken;
		if(broken) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(broken, dest);
		}
		
		var lastInvite = obj.lastInvite;
		if(lastInvite != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			// Unsigned values use an unsigned varint: 300 takes 2 bytes, and the largest uint
			// takes 5.
			ProtoWriter.WriteUInt32(lastInvite, dest);
		}
		
		var availableTime = obj.availableTime;
		if(availableTime != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(availableTime, dest);
		}
		// Writes back the fields the reader stored as extension data because it had no case for
		// their numbers, so those fields survive a read-then-write round trip.
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads one contact message until ReadFieldHeader returns 0 at the end of the current sub-item
	/// or stream. When obj is null, the instance is created on the first field seen, or after the
	/// loop if there were none, so an empty message still yields a default object and never null.
	/// When a non-null obj is passed in, the fields present are merged onto it and absent fields
	/// keep their current values.
	/// </summary>
	private static PlayerSave.ContactDefinition ReadContactDefinition(PlayerSave.ContactDefinition obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						// The new instance is registered with the reader before any field is
						// assigned to it.
						ProtoReader.NoteObject(obj, source);
					}
					var npcIndex = source.ReadInt32();
					
					// The wire value is assigned as-is with no range check, so any int32 is
					// accepted.
					obj.npcIndex = npcIndex;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var isRomantic = source.ReadBoolean();
					
					obj.isRomantic = isRomantic;
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var relationshipValue = source.ReadInt32();
					
					obj.relationshipValue = relationshipValue;
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var broken = source.ReadBoolean();
					
					obj.broken = broken;
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var lastInvite = source.ReadUInt32();
					
					obj.lastInvite = lastInvite;
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var availableTime = source.ReadUInt32();
					
					obj.availableTime = availableTime;
					continue;
				}
				// A field number with no case, such as a 7, is not thrown away. It is stored on
				// the object as extension data, which WriteContactDefinition writes back out.
				default: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		// Reached only when the message had no fields at all, for example a contact whose values
		// were all zero or false and so wrote nothing.
		if(obj == null) {
			obj = new PlayerSave.ContactDefinition();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Serializes the contacts container. Counts and bought slots are written as varints, and each
	/// contact in the current and deleted lists becomes its own length-prefixed sub-message under
	/// field 3 or field 4.
	/// </summary>
	private static void WriteContactsLists(PlayerSave.ContactsLists obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.ContactsLists)) ThrowUnexpectedSubtype(typeof(PlayerSave.ContactsLists), obj.GetType());
		var contactsListSize = obj.contactsListSize;
		if(contactsListSize != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(contactsListSize, dest);
		}
		
		var contactCount = obj.contactCount;
		if(contactCount != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(contactCount, dest);
		}
		
		var currentContacts = obj.currentContacts;
		// A null list writes nothing, and so does an empty one, so the two cannot be told apart
		// after a round trip.
		if(currentContacts != null) {
			foreach(var item in currentContacts) {
				// Repeated entries are written with one header per element. Three current contacts
				// produce three field-3 entries, each tagged (3 << 3) | 2 = 26 and followed by a
				// length.
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				// StartSubItem reserves the length prefix and EndSubItem fills it in once the
				// nested fields are written, so each StartSubItem must be closed by EndSubItem
				// with the same token.
				var token = ProtoWriter.StartSubItem(item, dest);
				WriteContactDefinition(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var deletedContacts = obj.deletedContacts;
		if(deletedContacts != null) {
			foreach(var item in deletedContacts) {
				// Deleted contacts use the same ContactDefinition layout as current ones; only
				// field number 4 tells them apart on the wire.
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(item, dest);
				WriteContactDefinition(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var boughtContactSlots = obj.boughtContactSlots;
		if(boughtContactSlots != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(boughtContactSlots, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Mirrors WriteContactsLists. Scalar fields are assigned directly, and a run of field 3 or
	/// field 4 entries is read as a batch of nested contacts.
	/// </summary>
	private static PlayerSave.ContactsLists ReadContactsLists(PlayerSave.ContactsLists obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var contactsListSize = source.ReadInt32();
					
					obj.contactsListSize = contactsListSize;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var contactCount = source.ReadInt32();
					
					obj.contactCount = contactCount;
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					// Items are appended, so any contacts already in obj's list stay ahead of the
					// ones read here. When the member is null, a fresh local list is created
					// instead.
					var currentContacts = obj.currentContacts;
					if(currentContacts == null) currentContacts = new List<PlayerSave.ContactDefinition>();
					// Captures the current field number so the loop below can keep consuming
					// consecutive entries that carry the same number.
					fieldNumber = source.FieldNumber;
					do {
						// Each entry is a length-delimited sub-message. ReadContactDefinition is
						// given null so it always builds a new contact, and EndSubItem moves the
						// reader to the end of that sub-item.
						var token = ProtoReader.StartSubItem(source);
						var item = ReadContactDefinition(null, source);
						ProtoReader.EndSubItem(token, source);
						currentContacts.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var deletedContacts = obj.deletedContacts;
					if(deletedContacts == null) deletedContacts = new List<PlayerSave.ContactDefinition>();
					fieldNumber = source.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(source);
						var item = ReadContactDefinition(null, source);
						ProtoReader.EndSubItem(token, source);
						deletedContacts.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var boughtContactSlots = source.ReadInt32();
					
					obj.boughtContactSlots = boughtContactSlots;
					continue;
				}
				default: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ContactsLists();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes one customization entry: the index and color as varints, three names as strings, and
	/// each pivot override as a nested message under field 6.
	/// </summary>
	private static void WriteCustomization(PlayerSave.Customization obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.Customization)) ThrowUnexpectedSubtype(typeof(PlayerSave.Customization), obj.GetType());
		var customizationIndex = obj.customizationIndex;
		if(customizationIndex != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(customizationIndex, dest);
		}
		
		var customizationName = obj.customizationName;
		// Empty strings are treated like null and left out, so after reading, an empty name keeps
		// whatever value the object was created with.
		if(customizationName != null && customizationName != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(customizationName, dest);
		}
		
		var slotName = obj.slotName;
		if(slotName != null && slotName != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(slotName, dest);
		}
		
		var colorName = obj.colorName;
		if(colorName != null && colorName != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(colorName, dest);
		}
		
		// color is written as an unsigned varint, so a value with the top bit set, such as
		// 0x80000000, takes 5 bytes.
		var color = obj.color;
		if(color != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(color, dest);
		}
		
		var pivotOverrides = obj.pivotOverrides;
		if(pivotOverrides != null) {
			foreach(var item in pivotOverrides) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(item, dest);
				// Each override is framed the same way as the contacts in WriteContactsLists, with
				// WriteVector2 producing the inner fields.
				WriteVector2(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads customization fields in any order. Strings are assigned only when ReadString returns
	/// non-null, and field 6 uses the same batch loop as ReadContactsLists.
	/// </summary>
	private static PlayerSave.Customization ReadCustomization(PlayerSave.Customization obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var customizationIndex = source.ReadInt32();
					
					obj.customizationIndex = customizationIndex;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var customizationName = source.ReadString();
					if(customizationName != null) {
						obj.customizationName = customizationName;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var slotName = source.ReadString();
					if(slotName != null) {
						obj.slotName = slotName;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var colorName = source.ReadString();
					if(colorName != null) {
						obj.colorName = colorName;
					}
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var color = source.ReadUInt32();
					
					obj.color = color;
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					// Follows the same append-and-batch pattern as currentContacts, with
					// ReadVector2 building each point from a null target.
					var pivotOverrides = obj.pivotOverrides;
					if(pivotOverrides == null) pivotOverrides = new List<PlayerSave.Vector2>();
					fieldNumber = source.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(source);
						var item = ReadVector2(null, source);
						ProtoReader.EndSubItem(token, source);
						pivotOverrides.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				default: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		if(obj == null) {
			obj = new PlayerSave.Customization();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// An NPC entry has only two string fields. If both are null or empty, the message body is
	/// empty and reads back as a default EvergreenNPC.
	/// </summary>
	private static void WriteEvergreenNPC(PlayerSave.EvergreenNPC obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.EvergreenNPC)) ThrowUnexpectedSubtype(typeof(PlayerSave.EvergreenNPC), obj.GetType());
		var npc = obj.npc;
		if(npc != null && npc != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(npc, dest);
		}
		
		var anchor = obj.anchor;
		if(anchor != null && anchor != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(anchor, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads the two strings; any other field number is kept as extension data rather than dropped.
	/// </summary>
	private static PlayerSave.EvergreenNPC ReadEvergreenNPC(PlayerSave.EvergreenNPC obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenNPC();
						ProtoReader.NoteObject(obj, source);
					}
					var npc = source.ReadString();
					if(npc != null) {
						obj.npc = npc;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenNPC();
						ProtoReader.NoteObject(obj, source);
					}
					var anchor = source.ReadString();
					if(anchor != null) {
						obj.anchor = anchor;
					}
					continue;
				}
				default: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenNPC();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		if(obj == null) {
			obj = new PlayerSave.EvergreenNPC();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes promo state: five strings in fields 1 to 5, NPC entries as sub-messages under 6, and
	/// two indices as varints under 7 and 8. Fields go out in ascending number order, but
	/// ReadEvergreenPromo accepts them in any order.
	/// </summary>
	private static void WriteEvergreenPromo(PlayerSave.EvergreenPromo obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.EvergreenPromo)) ThrowUnexpectedSubtype(typeof(PlayerSave.EvergreenPromo), obj.GetType());
		var currentTemplate = obj.currentTemplate;
		if(currentTemplate != null && currentTemplate != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(currentTemplate, dest);
		}
		
		var currentProjectType = obj.currentProjectType;
		if(currentProjectType != null && currentProjectType != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(currentProjectType, dest);
		}
		
		var currentProjectLocation = obj.currentProjectLocation;
		if(currentProjectLocation != null && currentProjectLocation != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(currentProjectLocation, dest);
		}
		
		var currentProjectName = obj.currentProjectName;
		if(currentProjectName != null && currentProjectName != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(currentProjectName, dest);
		}
		
		var currentRole = obj.currentRole;
		if(currentRole != null && currentRole != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(currentRole, dest);
		}
		
		// Each NPC is framed with StartSubItem and EndSubItem so its own fields 1 and 2 do not
		// clash with the promo's fields 1 and 2 at this level.
		var evergreenNPCs = obj.evergreenNPCs;
		if(evergreenNPCs != null) {
			foreach(var item in evergreenNPCs) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(item, dest);
				WriteEvergreenNPC(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var currentProjectIndex = obj.currentProjectIndex;
		if(currentProjectIndex != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(currentProjectIndex, dest);
		}
		
		var currentTypeIndex = obj.currentTypeIndex;
		if(currentTypeIndex != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(currentTypeIndex, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads promo state. Fields 7 and 8 arriving after the NPC entries are handled because the
	/// field-6 loop stops at the first header with a different number, and the outer loop then
	/// takes that header.
	/// </summary>
	private static PlayerSave.EvergreenPromo ReadEvergreenPromo(PlayerSave.EvergreenPromo obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentTemplate = source.ReadString();
					if(currentTemplate != null) {
						obj.currentTemplate = currentTemplate;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentProjectType = source.ReadString();
					if(currentProjectType != null) {
						obj.currentProjectType = currentProjectType;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentProjectLocation = source.ReadString();
					if(currentProjectLocation != null) {
						obj.currentProjectLocation = currentProjectLocation;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentProjectName = source.ReadString();
					if(currentProjectName != null) {
						obj.currentProjectName = currentProjectName;
					}
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentRole = source.ReadString();
					if(currentRole != null) {
						obj.currentRole = currentRole;
					}
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					// The NPC batch loop follows the same append pattern as ReadContactsLists,
					// building each entry with ReadEvergreenNPC from a null target.
					var evergreenNPCs = obj.evergreenNPCs;
					if(evergreenNPCs == null) evergreenNPCs = new List<PlayerSave.EvergreenNPC>();
					fieldNumber = source.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(source);
						var item = ReadEvergreenNPC(null, source);
						ProtoReader.EndSubItem(token, source);
						evergreenNPCs.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 7: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentProjectIndex = source.ReadInt32();
					
					obj.currentProjectIndex = currentProjectIndex;
					continue;
				}
				case 8: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var currentTypeIndex = source.ReadInt32();
					
					obj.currentTypeIndex = currentTypeIndex;
					continue;
				}
				default: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		if(obj == null) {
			obj = new PlayerSave.EvergreenPromo();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes game-manager state: three location or scene strings, each left out when null or
	/// empty, and lastProjectID as a varint, left out when zero.
	/// </summary>
	private static void WriteGameManagerSave(PlayerSave.GameManagerSave obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.GameManagerSave)) ThrowUnexpectedSubtype(typeof(PlayerSave.GameManagerSave), obj.GetType());
		var lastLocation = obj.lastLocation;
		if(lastLocation != null && lastLocation != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(lastLocation, dest);
		}
		
		var previousLocation = obj.previousLocation;
		if(previousLocation != null && previousLocation != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(previousLocation, dest);
		}
		
		var previousScene = obj.previousScene;
		if(previousScene != null && previousScene != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(previousScene, dest);
		}
		
		var lastProjectID = obj.lastProjectID;
		if(lastProjectID != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(lastProjectID, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads game-manager state. A save with none of these fields returns a new GameManagerSave
	/// holding its initial values.
	/// </summary>
	private static PlayerSave.GameManagerSave ReadGameManagerSave(PlayerSave.GameManagerSave obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var lastLocation = source.ReadString();
					if(lastLocation != null) {
						obj.lastLocation = lastLocation;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var previousLocation = source.ReadString();
					if(previousLocation != null) {
						obj.previousLocation = previousLocation;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var previousScene = source.ReadString();
					if(previousScene != null) {
						obj.previousScene = previousScene;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var lastProjectID = source.ReadInt32();
					
					obj.lastProjectID = lastProjectID;
					continue;
				}
				default: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					continue;
				}
			}
		}
		if(obj == null) {
			obj = new PlayerSave.GameManagerSave();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes a pending gift: the target id as a string, repeated key strings under field 2, and
	/// stylePoints as a varint.
	/// </summary>
	private static void WriteGiftToSend(PlayerSave.GiftToSend obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.GiftToSend)) ThrowUnexpectedSubtype(typeof(PlayerSave.GiftToSend), obj.GetType());
		var targetZenmetorId = obj.targetZenmetorId;
		if(targetZenmetorId != null && targetZenmetorId != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(targetZenmetorId, dest);
		}
		
		var customizationKeys = obj.customizationKeys;
		// Unlike the single string fields, list items are not filtered here, so an empty key is
		// still written as a field-2 entry with length 0.
		if(customizationKeys != null) {
			foreach(var item in customizationKeys) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(item, dest);
			}
		}
		
		// A negative stylePoints takes 10 bytes on the wire, and zero writes nothing.
		var stylePoints = obj.stylePoints;
		if(stylePoints != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(stylePoints, dest);
		}
		// Unknown fields are appended after all the known ones, wherever they appeared in the data
		// that was read.
		ProtoWriter.AppendExtensionData(obj, dest);
	}
}
