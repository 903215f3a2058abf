/*
 * Reads and writes the player-save language, NPC and customization records as protobuf messages,
 * using protobuf-net's low-level ProtoReader and ProtoWriter. Each Write method checks the exact
 * runtime type and emits only non-default fields under fixed field numbers. It then appends any
 * unknown-field data kept on the object. Each Read method loops over field headers until
 * ReadFieldHeader returns zero, creating its target object lazily. Nested records are framed as
 * length-prefixed sub-items, so the list methods call the per-item methods between StartSubItem
 * and EndSubItem, and field numbers and wire types must agree on both sides for a save to
 * round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MyPlayerSerializer : TypeModel
{
	/// <summary>
	/// Fills a Language from the current message: field 1 is a repeated LanguageEntry sub-message,
	/// field 2 is the LangKey string, and any other field is kept as extension data. Passing null
	/// yields a new object, while passing an instance merges the fields read into it. The result is
	/// never null, even for a message with no fields, because of the fallback after the loop.
	/// </summary>
	private static PlayerSave.Language ReadLanguage(PlayerSave.Language a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which is
		// what ends this loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// The object is created only when the first field arrives, and it is
					// registered with NoteObject at once, so the reader's object tracking knows it
					// before any nested item is read.
					if (a == null)
					{
						PlayerSave.Language language = new PlayerSave.Language();
						ProtoReader.NoteObject(language, b);
						a = language;
					}
					// Unknown field numbers are not discarded but copied into the object's
					// extension data, so a writer that calls ProtoWriter.AppendExtensionData can
					// emit them again.
					b.AppendExtensionData(a);
				}
				else
				{
					if (a == null)
					{
						PlayerSave.Language language2 = new PlayerSave.Language();
						ProtoReader.NoteObject(language2, b);
						a = language2;
					}
					string langKey = b.ReadString();
					// A null string leaves LangKey unchanged, so a value already on a merged
					// instance survives.
					if (langKey != null)
					{
						a.LangKey = langKey;
					}
				}
			}
			else
			{
				if (a == null)
				{
					PlayerSave.Language language3 = new PlayerSave.Language();
					ProtoReader.NoteObject(language3, b);
					a = language3;
				}
				List<PlayerSave.LanguageEntry> list = a.stringEntries;
				if (list == null)
				{
					list = new List<PlayerSave.LanguageEntry>();
				}
				// Consecutive entries that share this field number are read in one pass.
				// TryReadFieldHeader consumes the next header only if it matches and otherwise
				// leaves it for the outer loop, so three back-to-back field-1 headers give three
				// iterations here.
				int fieldNumber = b.FieldNumber;
				do
				{
					// Each entry is length-prefixed, and ReadLanguageEntry stops at the end of
					// that frame. EndSubItem then returns the reader to the parent message, so the
					// three calls must stay in this order.
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.LanguageEntry languageEntry = ReadLanguageEntry(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(languageEntry);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		// Reached with a still null only when the message held no fields at all, so callers always
		// get an object back.
		if (a == null)
		{
			PlayerSave.Language language4 = new PlayerSave.Language();
			ProtoReader.NoteObject(language4, b);
			a = language4;
		}
		return a;
	}

	/// <summary>
	/// Writes key as field 1 and locString as field 2, both as length-delimited strings, followed
	/// by any stored unknown fields. Only the exact LanguageEntry type is accepted; an instance of
	/// a derived type throws through ThrowUnexpectedSubtype rather than being written as its base
	/// type.
	/// </summary>
	private static void WriteLanguageEntry(PlayerSave.LanguageEntry a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.LanguageEntry))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.LanguageEntry), a.GetType());
		}
		string key = a.key;
		// Null and empty strings are both omitted. When read back, an absent field keeps whatever
		// value a new LanguageEntry starts with, so "" does not necessarily come back as "".
		if (key != null && !(key == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		string locString = a.locString;
		if (locString != null && !(locString == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(locString, b);
		}
		// Re-emits fields that an earlier read could not map, so field numbers this code does not
		// know survive a read-write cycle.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Counterpart of WriteLanguageEntry: field 1 sets key, field 2 sets locString, and other
	/// fields go to extension data. ReadLanguage calls it with null for each list item, so every
	/// entry it reads there is a new object.
	/// </summary>
	private static PlayerSave.LanguageEntry ReadLanguageEntry(PlayerSave.LanguageEntry a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						PlayerSave.LanguageEntry languageEntry = new PlayerSave.LanguageEntry();
						ProtoReader.NoteObject(languageEntry, b);
						a = languageEntry;
					}
					b.AppendExtensionData(a);
					continue;
				}
				if (a == null)
				{
					PlayerSave.LanguageEntry languageEntry2 = new PlayerSave.LanguageEntry();
					ProtoReader.NoteObject(languageEntry2, b);
					a = languageEntry2;
				}
				// If field 2 appears more than once, each non-null value overwrites the last, so
				// the final occurrence in the stream wins.
				string locString = b.ReadString();
				if (locString != null)
				{
					a.locString = locString;
					continue;
				}
				continue;
			}
			else
			{
				if (a == null)
				{
					PlayerSave.LanguageEntry languageEntry3 = new PlayerSave.LanguageEntry();
					ProtoReader.NoteObject(languageEntry3, b);
					a = languageEntry3;
				}
				string key = b.ReadString();
				if (key != null)
				{
					a.key = key;
					continue;
				}
				continue;
			}
		}
		if (a == null)
		{
			PlayerSave.LanguageEntry languageEntry4 = new PlayerSave.LanguageEntry();
			ProtoReader.NoteObject(languageEntry4, b);
			a = languageEntry4;
		}
		return a;
	}

	/// <summary>
	/// Writes each element of customizations as a repeated field 1, each in its own length-prefixed
	/// sub-message whose body comes from WriteCustomization. A null list writes no field 1 at all,
	/// and an empty list writes the same bytes, so a reader cannot tell the two apart.
	/// </summary>
	private static void WriteListCustomizations(PlayerSave.ListCustomizations a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.ListCustomizations))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ListCustomizations), a.GetType());
		}
		List<PlayerSave.Customization> customizations = a.customizations;
		if (customizations != null)
		{
			foreach (PlayerSave.Customization customization in customizations)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				// StartSubItem opens the length-prefixed frame that EndSubItem closes; the two
				// calls must stay paired around the body.
				SubItemToken token = ProtoWriter.StartSubItem(customization, b);
				WriteCustomization(customization, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads repeated field 1 as Customization sub-messages through ReadCustomization, matching
	/// WriteListCustomizations; every other field number becomes extension data.
	/// </summary>
	private static PlayerSave.ListCustomizations ReadListCustomizations(PlayerSave.ListCustomizations a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					PlayerSave.ListCustomizations listCustomizations = new PlayerSave.ListCustomizations();
					ProtoReader.NoteObject(listCustomizations, b);
					a = listCustomizations;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					PlayerSave.ListCustomizations listCustomizations2 = new PlayerSave.ListCustomizations();
					ProtoReader.NoteObject(listCustomizations2, b);
					a = listCustomizations2;
				}
				List<PlayerSave.Customization> list = a.customizations;
				if (list == null)
				{
					list = new List<PlayerSave.Customization>();
				}
				// Captures the current field number so that TryReadFieldHeader keeps the loop on
				// the run of field-1 items only.
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.Customization customization = ReadCustomization(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(customization);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		if (a == null)
		{
			PlayerSave.ListCustomizations listCustomizations3 = new PlayerSave.ListCustomizations();
			ProtoReader.NoteObject(listCustomizations3, b);
			a = listCustomizations3;
		}
		return a;
	}

	/// <summary>
	/// Adds one more level of nesting: each ListCustomizations is written as a field-1 sub-message
	/// whose body is produced by WriteListCustomizations, so a list of lists becomes messages
	/// nested two deep.
	/// </summary>
	private static void WriteListListCustomizations(PlayerSave.ListListCustomizations a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.ListListCustomizations))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ListListCustomizations), a.GetType());
		}
		List<PlayerSave.ListCustomizations> customizationsLists = a.customizationsLists;
		if (customizationsLists != null)
		{
			foreach (PlayerSave.ListCustomizations listCustomizations in customizationsLists)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(listCustomizations, b);
				WriteListCustomizations(listCustomizations, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reverses WriteListListCustomizations: each field-1 frame is handed to ReadListCustomizations
	/// with null, which builds a fresh inner list object per frame.
	/// </summary>
	private static PlayerSave.ListListCustomizations ReadListListCustomizations(PlayerSave.ListListCustomizations a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					PlayerSave.ListListCustomizations listListCustomizations = new PlayerSave.ListListCustomizations();
					ProtoReader.NoteObject(listListCustomizations, b);
					a = listListCustomizations;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					PlayerSave.ListListCustomizations listListCustomizations2 = new PlayerSave.ListListCustomizations();
					ProtoReader.NoteObject(listListCustomizations2, b);
					a = listListCustomizations2;
				}
				List<PlayerSave.ListCustomizations> list = a.customizationsLists;
				if (list == null)
				{
					list = new List<PlayerSave.ListCustomizations>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.ListCustomizations listCustomizations = ReadListCustomizations(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(listCustomizations);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		if (a == null)
		{
			PlayerSave.ListListCustomizations listListCustomizations3 = new PlayerSave.ListListCustomizations();
			ProtoReader.NoteObject(listListCustomizations3, b);
			a = listListCustomizations3;
		}
		return a;
	}

	/// <summary>
	/// Uses the same field-1 layout as WriteListListCustomizations, repeated ListCustomizations
	/// sub-messages, but takes them from npcList, so the field-1 bytes of the two types are
	/// identical.
	/// </summary>
	private static void WriteNPCCustomizationsList(PlayerSave.NPCCustomizationsList a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCCustomizationsList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCCustomizationsList), a.GetType());
		}
		List<PlayerSave.ListCustomizations> npcList = a.npcList;
		if (npcList != null)
		{
			foreach (PlayerSave.ListCustomizations listCustomizations in npcList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(listCustomizations, b);
				WriteListCustomizations(listCustomizations, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads field-1 ListCustomizations frames back through ReadListCustomizations; unknown fields
	/// are kept as extension data.
	/// </summary>
	private static PlayerSave.NPCCustomizationsList ReadNPCCustomizationsList(PlayerSave.NPCCustomizationsList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					PlayerSave.NPCCustomizationsList npccustomizationsList = new PlayerSave.NPCCustomizationsList();
					ProtoReader.NoteObject(npccustomizationsList, b);
					a = npccustomizationsList;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					PlayerSave.NPCCustomizationsList npccustomizationsList2 = new PlayerSave.NPCCustomizationsList();
					ProtoReader.NoteObject(npccustomizationsList2, b);
					a = npccustomizationsList2;
				}
				List<PlayerSave.ListCustomizations> list = a.npcList;
				if (list == null)
				{
					list = new List<PlayerSave.ListCustomizations>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.ListCustomizations listCustomizations = ReadListCustomizations(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(listCustomizations);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		if (a == null)
		{
			PlayerSave.NPCCustomizationsList npccustomizationsList3 = new PlayerSave.NPCCustomizationsList();
			ProtoReader.NoteObject(npccustomizationsList3, b);
			a = npccustomizationsList3;
		}
		return a;
	}

	/// <summary>
	/// Writes up to eleven fields in number order: strings 1 and 2; booleans 3, 10 and 11 as
	/// varints; ints 4 and 6 to 9 as varints; and fame as field 5 in fixed 32-bit form. Each field
	/// is skipped at its default (null or empty, false, 0), so an NPC with every member at its
	/// default writes nothing but its extension data.
	/// </summary>
	private static void WriteNPCDefinition(PlayerSave.NPCDefinition a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCDefinition))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDefinition), a.GetType());
		}
		string firstName = a.firstName;
		if (firstName != null && !(firstName == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(firstName, b);
		}
		string lastName = a.lastName;
		if (lastName != null && !(lastName == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(lastName, b);
		}
		bool isMale = a.isMale;
		if (isMale)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteBoolean(isMale, b);
		}
		int profession = a.profession;
		if (profession != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			// A negative int32 is sign-extended when written as a varint and takes ten bytes,
			// while 0 to 127 take one.
			ProtoWriter.WriteInt32(profession, b);
		}
		float fame = a.fame;
		// The comparison is done as a float, so -0f equals zero and is dropped, while NaN is never
		// equal to zero and is written.
		if (fame != 0f)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(fame, b);
		}
		int coupleValue = a.coupleValue;
		if (coupleValue != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(coupleValue, b);
		}
		int partner = a.partner;
		if (partner != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(partner, b);
		}
		int style = a.style;
		if (style != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt32(style, b);
		}
		int index = a.index;
		if (index != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(index, b);
		}
		bool modifiedDefinition = a.modifiedDefinition;
		if (modifiedDefinition)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
			ProtoWriter.WriteBoolean(modifiedDefinition, b);
		}
		bool modifiedClothes = a.modifiedClothes;
		if (modifiedClothes)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
			ProtoWriter.WriteBoolean(modifiedClothes, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Dispatches on the field number with a switch. Each known case makes sure the object exists,
	/// reads its value with the reader method matching the writer's wire type, and continues to the
	/// next header. Numbers 1 to 11 map to the same members that WriteNPCDefinition writes.
	/// </summary>
	private static PlayerSave.NPCDefinition ReadNPCDefinition(PlayerSave.NPCDefinition a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition, b);
					a = npcdefinition;
				}
				string firstName = b.ReadString();
				if (firstName != null)
				{
					a.firstName = firstName;
					continue;
				}
				continue;
			}
			case 2:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition2 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition2, b);
					a = npcdefinition2;
				}
				string lastName = b.ReadString();
				if (lastName != null)
				{
					a.lastName = lastName;
					continue;
				}
				continue;
			}
			case 3:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition3 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition3, b);
					a = npcdefinition3;
				}
				// Scalar fields are assigned unconditionally, so a field repeated in the stream is
				// overwritten and its last occurrence wins.
				bool isMale = b.ReadBoolean();
				a.isMale = isMale;
				continue;
			}
			case 4:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition4 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition4, b);
					a = npcdefinition4;
				}
				int profession = b.ReadInt32();
				a.profession = profession;
				continue;
			}
			case 5:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition5 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition5, b);
					a = npcdefinition5;
				}
				float fame = b.ReadSingle();
				a.fame = fame;
				continue;
			}
			case 6:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition6 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition6, b);
					a = npcdefinition6;
				}
				int coupleValue = b.ReadInt32();
				a.coupleValue = coupleValue;
				continue;
			}
			case 7:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition7 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition7, b);
					a = npcdefinition7;
				}
				int partner = b.ReadInt32();
				a.partner = partner;
				continue;
			}
			case 8:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition8 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition8, b);
					a = npcdefinition8;
				}
				int style = b.ReadInt32();
				a.style = style;
				continue;
			}
			case 9:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition9 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition9, b);
					a = npcdefinition9;
				}
				int index = b.ReadInt32();
				a.index = index;
				continue;
			}
			case 10:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition10 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition10, b);
					a = npcdefinition10;
				}
				bool modifiedDefinition = b.ReadBoolean();
				a.modifiedDefinition = modifiedDefinition;
				continue;
			}
			case 11:
			{
				if (a == null)
				{
					PlayerSave.NPCDefinition npcdefinition11 = new PlayerSave.NPCDefinition();
					ProtoReader.NoteObject(npcdefinition11, b);
					a = npcdefinition11;
				}
				bool modifiedClothes = b.ReadBoolean();
				a.modifiedClothes = modifiedClothes;
				continue;
			}
			}
			// Reached only for field numbers outside 1 to 11, because every case ends with
			// continue.
			if (a == null)
			{
				PlayerSave.NPCDefinition npcdefinition12 = new PlayerSave.NPCDefinition();
				ProtoReader.NoteObject(npcdefinition12, b);
				a = npcdefinition12;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			PlayerSave.NPCDefinition npcdefinition13 = new PlayerSave.NPCDefinition();
			ProtoReader.NoteObject(npcdefinition13, b);
			a = npcdefinition13;
		}
		return a;
	}

	/// <summary>
	/// Writes each NPCDefinition in npcList as a repeated field-1 sub-message through
	/// WriteNPCDefinition; a null list writes no field 1 at all.
	/// </summary>
	private static void WriteNPCDefinitionList(PlayerSave.NPCDefinitionList a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCDefinitionList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDefinitionList), a.GetType());
		}
		List<PlayerSave.NPCDefinition> npcList = a.npcList;
		if (npcList != null)
		{
			foreach (PlayerSave.NPCDefinition npcdefinition in npcList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(npcdefinition, b);
				WriteNPCDefinition(npcdefinition, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Collects the run of field-1 NPCDefinition frames through ReadNPCDefinition, starting each
	/// from null; other fields become extension data.
	/// </summary>
	private static PlayerSave.NPCDefinitionList ReadNPCDefinitionList(PlayerSave.NPCDefinitionList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					PlayerSave.NPCDefinitionList npcdefinitionList = new PlayerSave.NPCDefinitionList();
					ProtoReader.NoteObject(npcdefinitionList, b);
					a = npcdefinitionList;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					PlayerSave.NPCDefinitionList npcdefinitionList2 = new PlayerSave.NPCDefinitionList();
					ProtoReader.NoteObject(npcdefinitionList2, b);
					a = npcdefinitionList2;
				}
				List<PlayerSave.NPCDefinition> list = a.npcList;
				if (list == null)
				{
					list = new List<PlayerSave.NPCDefinition>();
				}
				// TryReadFieldHeader compares against this value, so a different field number
				// arriving between items ends the run and is handled by the outer loop.
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.NPCDefinition npcdefinition = ReadNPCDefinition(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(npcdefinition);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		if (a == null)
		{
			PlayerSave.NPCDefinitionList npcdefinitionList3 = new PlayerSave.NPCDefinitionList();
			ProtoReader.NoteObject(npcdefinitionList3, b);
			a = npcdefinitionList3;
		}
		return a;
	}

	/// <summary>
	/// Writes personality as field 1 (string) and fameLeech and fameBucket as fields 2 and 3 (fixed
	/// 32-bit floats), skipping null or empty strings and 0f values.
	/// </summary>
	private static void WriteNPCDetails(PlayerSave.NPCDetails a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCDetails))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDetails), a.GetType());
		}
		string personality = a.personality;
		if (personality != null && !(personality == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(personality, b);
		}
		float fameLeech = a.fameLeech;
		if (fameLeech != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(fameLeech, b);
		}
		float fameBucket = a.fameBucket;
		if (fameBucket != 0f)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(fameBucket, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Mirrors WriteNPCDetails through a nested if chain: field 1 sets personality when non-null,
	/// fields 2 and 3 read fixed 32-bit floats, and anything else is stored as extension data.
	/// </summary>
	private static PlayerSave.NPCDetails ReadNPCDetails(PlayerSave.NPCDetails a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (a == null)
						{
							PlayerSave.NPCDetails npcdetails = new PlayerSave.NPCDetails();
							ProtoReader.NoteObject(npcdetails, b);
							a = npcdetails;
						}
						b.AppendExtensionData(a);
					}
					else
					{
						if (a == null)
						{
							PlayerSave.NPCDetails npcdetails2 = new PlayerSave.NPCDetails();
							ProtoReader.NoteObject(npcdetails2, b);
							a = npcdetails2;
						}
						float fameBucket = b.ReadSingle();
						a.fameBucket = fameBucket;
					}
				}
				else
				{
					if (a == null)
					{
						PlayerSave.NPCDetails npcdetails3 = new PlayerSave.NPCDetails();
						ProtoReader.NoteObject(npcdetails3, b);
						a = npcdetails3;
					}
					float fameLeech = b.ReadSingle();
					a.fameLeech = fameLeech;
				}
			}
			else
			{
				if (a == null)
				{
					PlayerSave.NPCDetails npcdetails4 = new PlayerSave.NPCDetails();
					ProtoReader.NoteObject(npcdetails4, b);
					a = npcdetails4;
				}
				string personality = b.ReadString();
				if (personality != null)
				{
					a.personality = personality;
				}
			}
		}
		if (a == null)
		{
			PlayerSave.NPCDetails npcdetails5 = new PlayerSave.NPCDetails();
			ProtoReader.NoteObject(npcdetails5, b);
			a = npcdetails5;
		}
		return a;
	}

	/// <summary>
	/// Wraps each NPCDetails in npcList in a field-1 length-prefixed sub-message whose body comes
	/// from WriteNPCDetails.
	/// </summary>
	private static void WriteNPCDetailsList(PlayerSave.NPCDetailsList a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCDetailsList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCDetailsList), a.GetType());
		}
		List<PlayerSave.NPCDetails> npcList = a.npcList;
		if (npcList != null)
		{
			foreach (PlayerSave.NPCDetails npcdetails in npcList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(npcdetails, b);
				WriteNPCDetails(npcdetails, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads the run of field-1 NPCDetails frames through ReadNPCDetails with a null target, so
	/// each item is a new object.
	/// </summary>
	private static PlayerSave.NPCDetailsList ReadNPCDetailsList(PlayerSave.NPCDetailsList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					PlayerSave.NPCDetailsList npcdetailsList = new PlayerSave.NPCDetailsList();
					ProtoReader.NoteObject(npcdetailsList, b);
					a = npcdetailsList;
				}
				b.AppendExtensionData(a);
			}
			else
			{
				if (a == null)
				{
					PlayerSave.NPCDetailsList npcdetailsList2 = new PlayerSave.NPCDetailsList();
					ProtoReader.NoteObject(npcdetailsList2, b);
					a = npcdetailsList2;
				}
				List<PlayerSave.NPCDetails> list = a.npcList;
				if (list == null)
				{
					list = new List<PlayerSave.NPCDetails>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(b);
					PlayerSave.NPCDetails npcdetails = ReadNPCDetails(null, b);
					ProtoReader.EndSubItem(token, b);
					list.Add(npcdetails);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
		}
		if (a == null)
		{
			PlayerSave.NPCDetailsList npcdetailsList3 = new PlayerSave.NPCDetailsList();
			ProtoReader.NoteObject(npcdetailsList3, b);
			a = npcdetailsList3;
		}
		return a;
	}

	/// <summary>
	/// Nests three levels deep: each npcList element is a ListListCustomizations whose inner lists
	/// hold Customization messages, and every level is a field-1 length-prefixed sub-message, so
	/// each frame's length covers everything nested inside it.
	/// </summary>
	private static void WriteNPCOwnedCustomizationsList(PlayerSave.NPCOwnedCustomizationsList a, ProtoWriter b)
	{
		if (a.GetType() != typeof(PlayerSave.NPCOwnedCustomizationsList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.NPCOwnedCustomizationsList), a.GetType());
		}
		List<PlayerSave.ListListCustomizations> npcList = a.npcList;
		if (npcList != null)
		{
			foreach (PlayerSave.ListListCustomizations listListCustomizations in npcList)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(listListCustomizations, b);
				WriteListListCustomizations(listListCustomizations, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
}
