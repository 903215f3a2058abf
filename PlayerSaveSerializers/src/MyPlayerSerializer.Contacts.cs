using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Xml.Serialization;

public sealed partial class MyPlayerSerializer : TypeModel {
	private static void WriteContactDefinition(PlayerSave.ContactDefinition obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.ContactDefinition)) ThrowUnexpectedSubtype(typeof(PlayerSave.ContactDefinition), obj.GetType());
		var val = obj.npcIndex;
		if(val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
		}
		
		var val2 = obj.isRomantic;
		if(val2) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val2, dest);
		}
		
		var val3 = obj.relationshipValue;
		if(val3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val3, dest);
		}
		
		var val4 = obj.broken;
		if(val4) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val4, dest);
		}
		
		var val5 = obj.lastInvite;
		if(val5 != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(val5, dest);
		}
		
		var val6 = obj.availableTime;
		if(val6 != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(val6, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.ContactDefinition ReadContactDefinition(PlayerSave.ContactDefinition obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.npcIndex = val;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadBoolean();
					
					obj.isRomantic = val;
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.relationshipValue = val;
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadBoolean();
					
					obj.broken = val;
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadUInt32();
					
					obj.lastInvite = val;
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.ContactDefinition();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadUInt32();
					
					obj.availableTime = val;
					continue;
				}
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
		if(obj == null) {
			obj = new PlayerSave.ContactDefinition();
			ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	private static void WriteContactsLists(PlayerSave.ContactsLists obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.ContactsLists)) ThrowUnexpectedSubtype(typeof(PlayerSave.ContactsLists), obj.GetType());
		var val = obj.contactsListSize;
		if(val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
		}
		
		var val2 = obj.contactCount;
		if(val2 != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val2, dest);
		}
		
		var val3 = obj.currentContacts;
		if(val3 != null) {
			foreach(var val3Item in val3) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(val3Item, dest);
				WriteContactDefinition(val3Item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var val4 = obj.deletedContacts;
		if(val4 != null) {
			foreach(var val4Item in val4) {
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(val4Item, dest);
				WriteContactDefinition(val4Item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var val5 = obj.boughtContactSlots;
		if(val5 != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val5, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.ContactsLists ReadContactsLists(PlayerSave.ContactsLists obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.contactsListSize = val;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.contactCount = val;
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var val2 = obj.currentContacts;
					if(val2 == null) val2 = new List<PlayerSave.ContactDefinition>();
					fieldNumber = source.FieldNumber;
					do {
						var tmp = ProtoReader.StartSubItem(source);
						var item = ReadContactDefinition(null, source);
						ProtoReader.EndSubItem(tmp, source);
						val2.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var val2 = obj.deletedContacts;
					if(val2 == null) val2 = new List<PlayerSave.ContactDefinition>();
					fieldNumber = source.FieldNumber;
					do {
						var tmp = ProtoReader.StartSubItem(source);
						var item = ReadContactDefinition(null, source);
						ProtoReader.EndSubItem(tmp, source);
						val2.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.ContactsLists();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.boughtContactSlots = val;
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
	private static void WriteCustomization(PlayerSave.Customization obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.Customization)) ThrowUnexpectedSubtype(typeof(PlayerSave.Customization), obj.GetType());
		var val = obj.customizationIndex;
		if(val != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
		}
		
		var val2 = obj.customizationName;
		if(val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(val2, dest);
		}
		
		var val3 = obj.slotName;
		if(val3 != null && val3 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(val3, dest);
		}
		
		var val4 = obj.colorName;
		if(val4 != null && val4 != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(val4, dest);
		}
		
		var val5 = obj.color;
		if(val5 != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(val5, dest);
		}
		
		var val6 = obj.pivotOverrides;
		if(val6 != null) {
			foreach(var val6Item in val6) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(val6Item, dest);
				WriteVector2(val6Item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.Customization ReadCustomization(PlayerSave.Customization obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.customizationIndex = val;
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.customizationName = val;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.slotName = val;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.colorName = val;
					}
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadUInt32();
					
					obj.color = val;
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.Customization();
						ProtoReader.NoteObject(obj, source);
					}
					var val2 = obj.pivotOverrides;
					if(val2 == null) val2 = new List<PlayerSave.Vector2>();
					fieldNumber = source.FieldNumber;
					do {
						var tmp = ProtoReader.StartSubItem(source);
						var item = ReadVector2(null, source);
						ProtoReader.EndSubItem(tmp, source);
						val2.Add(item);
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
	private static void WriteEvergreenNPC(PlayerSave.EvergreenNPC obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.EvergreenNPC)) ThrowUnexpectedSubtype(typeof(PlayerSave.EvergreenNPC), obj.GetType());
		var val = obj.npc;
		if(val != null && val != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(val, dest);
		}
		
		var val2 = obj.anchor;
		if(val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(val2, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.EvergreenNPC ReadEvergreenNPC(PlayerSave.EvergreenNPC obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenNPC();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.npc = val;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenNPC();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.anchor = val;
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
	private static void WriteEvergreenPromo(PlayerSave.EvergreenPromo obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.EvergreenPromo)) ThrowUnexpectedSubtype(typeof(PlayerSave.EvergreenPromo), obj.GetType());
		var val = obj.currentTemplate;
		if(val != null && val != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(val, dest);
		}
		
		var val2 = obj.currentProjectType;
		if(val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(val2, dest);
		}
		
		var val3 = obj.currentProjectLocation;
		if(val3 != null && val3 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(val3, dest);
		}
		
		var val4 = obj.currentProjectName;
		if(val4 != null && val4 != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(val4, dest);
		}
		
		var val5 = obj.currentRole;
		if(val5 != null && val5 != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(val5, dest);
		}
		
		var val6 = obj.evergreenNPCs;
		if(val6 != null) {
			foreach(var val6Item in val6) {
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				var token = ProtoWriter.StartSubItem(val6Item, dest);
				WriteEvergreenNPC(val6Item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		
		var val7 = obj.currentProjectIndex;
		if(val7 != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val7, dest);
		}
		
		var val8 = obj.currentTypeIndex;
		if(val8 != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val8, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.EvergreenPromo ReadEvergreenPromo(PlayerSave.EvergreenPromo obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.currentTemplate = val;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.currentProjectType = val;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.currentProjectLocation = val;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.currentProjectName = val;
					}
					continue;
				}
				case 5: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.currentRole = val;
					}
					continue;
				}
				case 6: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val2 = obj.evergreenNPCs;
					if(val2 == null) val2 = new List<PlayerSave.EvergreenNPC>();
					fieldNumber = source.FieldNumber;
					do {
						var tmp = ProtoReader.StartSubItem(source);
						var item = ReadEvergreenNPC(null, source);
						ProtoReader.EndSubItem(tmp, source);
						val2.Add(item);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				}
				case 7: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.currentProjectIndex = val;
					continue;
				}
				case 8: {
					if(obj == null) {
						obj = new PlayerSave.EvergreenPromo();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.currentTypeIndex = val;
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
	private static void WriteGameManagerSave(PlayerSave.GameManagerSave obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.GameManagerSave)) ThrowUnexpectedSubtype(typeof(PlayerSave.GameManagerSave), obj.GetType());
		var val = obj.lastLocation;
		if(val != null && val != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(val, dest);
		}
		
		var val2 = obj.previousLocation;
		if(val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(val2, dest);
		}
		
		var val3 = obj.previousScene;
		if(val3 != null && val3 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(val3, dest);
		}
		
		var val4 = obj.lastProjectID;
		if(val4 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val4, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static PlayerSave.GameManagerSave ReadGameManagerSave(PlayerSave.GameManagerSave obj, ProtoReader source) {
		int fieldNumber;
		while((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch(fieldNumber) {
				case 1: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.lastLocation = val;
					}
					continue;
				}
				case 2: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.previousLocation = val;
					}
					continue;
				}
				case 3: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadString();
					if(val != null) {
						obj.previousScene = val;
					}
					continue;
				}
				case 4: {
					if(obj == null) {
						obj = new PlayerSave.GameManagerSave();
						ProtoReader.NoteObject(obj, source);
					}
					var val = source.ReadInt32();
					
					obj.lastProjectID = val;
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
	private static void WriteGiftToSend(PlayerSave.GiftToSend obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(PlayerSave.GiftToSend)) ThrowUnexpectedSubtype(typeof(PlayerSave.GiftToSend), obj.GetType());
		var val = obj.targetZenmetorId;
		if(val != null && val != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(val, dest);
		}
		
		var val2 = obj.customizationKeys;
		if(val2 != null) {
			foreach(var val2Item in val2) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				ProtoWriter.WriteString(val2Item, dest);
			}
		}
		
		var val3 = obj.stylePoints;
		if(val3 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val3, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
}
