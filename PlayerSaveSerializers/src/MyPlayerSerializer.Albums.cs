/*
 * Converts album page data and completed-project records to and from the protocol buffer wire
 * format, with one writer and one reader per message type. Each writer emits its fields in
 * ascending field-number order, skips zero, empty and null values, and then appends any unknown
 * fields kept from an earlier read, so data this code does not model survives a round trip. Each
 * reader loops over field headers until the current message ends, creates its target lazily on the
 * first field, and merges into an instance the caller passes in. The album methods nest the
 * sticker and text methods as length-prefixed sub-messages, and each writer and reader pair must
 * agree on field numbers for saved data to read back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using PlayerSave;
public sealed partial class MyPlayerSerializer : TypeModel {
	/// <summary>
	/// Writes one album as the background sub-message (field 1) followed by repeated text (2),
	/// sticker (3) and character (4) sub-messages; a null background or list writes nothing for
	/// that field, so an album with all four null serializes to no bytes apart from extension data.
	/// </summary>
	private static void WriteAlbumSave(PlayerSave.AlbumSave album, ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted, because a derived type's extra members would be
		// silently dropped by this fixed field list.
		if (album.GetType() != typeof(PlayerSave.AlbumSave)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumSave), album.GetType());
		}
		SubItemToken token;
		PlayerSave.AlbumBackground background = album.backgroundData;
		if (background != null) {
			// The header uses wire type String because a nested message is length-delimited like a
			// string.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// StartSubItem reserves the length prefix and EndSubItem fills it in after the nested
			// writer finishes, so every nested write must sit between this pair.
			token = ProtoBuf.ProtoWriter.StartSubItem(background, writer);
			WriteAlbumBackground(background, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		List<PlayerSave.AlbumText> textList = album.textDataList;
		if (textList != null) {
			// Each element gets its own header rather than one packed block; an empty list writes
			// nothing, which reads back the same as a null list.
			foreach (PlayerSave.AlbumText text in textList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				token = ProtoBuf.ProtoWriter.StartSubItem(text, writer);
				WriteAlbumText(text, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PlayerSave.AlbumSticker> stickerList = album.stickerDataList;
		if (stickerList != null) {
			foreach (PlayerSave.AlbumSticker sticker in stickerList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				token = ProtoBuf.ProtoWriter.StartSubItem(sticker, writer);
				WriteAlbumSticker(sticker, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<PlayerSave.AlbumCharacter> characterList = album.characterDataList;
		if (characterList != null) {
			foreach (PlayerSave.AlbumCharacter character in characterList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				token = ProtoBuf.ProtoWriter.StartSubItem(character, writer);
				WriteAlbumCharacter(character, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Fields the reader could not map are written back last, so unknown data from a newer
		// format is preserved rather than lost on save.
		ProtoBuf.ProtoWriter.AppendExtensionData(album, writer);
	}
	/// <summary>
	/// Reads album fields until ReadFieldHeader returns zero at the end of the current message or
	/// stream; a non-null album argument is filled in place, otherwise a new one is created.
	/// </summary>
	private static PlayerSave.AlbumSave ReadAlbumSave(PlayerSave.AlbumSave album, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			SubItemToken token;
			int fieldNumber;
			switch (field) {
				case 1:
					// The instance is created on the first field seen rather than up front, so a
					// caller-supplied album is reused and fields not present in the data keep
					// their current values.
					if (album == null) {
						album = new PlayerSave.AlbumSave();
						// The new instance is registered with the reader straight after
						// construction, before any nested content is read.
						ProtoBuf.ProtoReader.NoteObject(album, reader);
					}
					token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The existing background is passed in so its values are merged with the
					// incoming sub-message instead of replaced wholesale.
					PlayerSave.AlbumBackground background = ReadAlbumBackground(album.backgroundData, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// A null result leaves the current background untouched.
					if (background != null) {
						album.backgroundData = background;
					}
					break;
				case 2:
					if (album == null) {
						album = new PlayerSave.AlbumSave();
						ProtoBuf.ProtoReader.NoteObject(album, reader);
					}
					List<PlayerSave.AlbumText> textList = album.textDataList;
					if (textList == null) {
						textList = new List<PlayerSave.AlbumText>();
					}
					// The field number is captured so the loop below can keep consuming
					// back-to-back elements of the same field without returning to the switch.
					fieldNumber = reader.FieldNumber;
					do {
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes each element a fresh instance; for example, three
						// consecutive field-2 entries add three separate texts.
						PlayerSave.AlbumText text = ReadAlbumText(null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						textList.Add(text);
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				case 3:
					if (album == null) {
						album = new PlayerSave.AlbumSave();
						ProtoBuf.ProtoReader.NoteObject(album, reader);
					}
					List<PlayerSave.AlbumSticker> stickerList = album.stickerDataList;
					if (stickerList == null) {
						stickerList = new List<PlayerSave.AlbumSticker>();
					}
					fieldNumber = reader.FieldNumber;
					do {
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						PlayerSave.AlbumSticker sticker = ReadAlbumSticker(null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						stickerList.Add(sticker);
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				case 4:
					if (album == null) {
						album = new PlayerSave.AlbumSave();
						ProtoBuf.ProtoReader.NoteObject(album, reader);
					}
					List<PlayerSave.AlbumCharacter> characterList = album.characterDataList;
					if (characterList == null) {
						characterList = new List<PlayerSave.AlbumCharacter>();
					}
					fieldNumber = reader.FieldNumber;
					do {
						token = ProtoBuf.ProtoReader.StartSubItem(reader);
						PlayerSave.AlbumCharacter character = ReadAlbumCharacter(null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						characterList.Add(character);
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				// Unrecognised field numbers are stored as extension data on the album, which the
				// writer later re-emits.
				default:
					if (album == null) {
						album = new PlayerSave.AlbumSave();
						ProtoBuf.ProtoReader.NoteObject(album, reader);
					}
					reader.AppendExtensionData(album);
					break;
			}
		}
		// A message with no fields still yields an instance, so callers never receive null from
		// this method.
		if (album == null) {
			album = new PlayerSave.AlbumSave();
			ProtoBuf.ProtoReader.NoteObject(album, reader);
		}
		return album;
	}
	/// <summary>
	/// Writes a sticker's names, layer order and transform values as fields 1 to 9, leaving out
	/// each field that holds its default.
	/// </summary>
	private static void WriteAlbumSticker(PlayerSave.AlbumSticker sticker, ProtoBuf.ProtoWriter writer) {
		if (sticker.GetType() != typeof(PlayerSave.AlbumSticker)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumSticker), sticker.GetType());
		}
		string bundleName = sticker.bundleName;
		// Both null and empty strings are omitted, so an empty name reads back as whatever the new
		// instance's default is, not necessarily as an empty string.
		if (!string.IsNullOrEmpty(bundleName)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(bundleName, writer);
		}
		string stickerName = sticker.stickerName;
		if (!string.IsNullOrEmpty(stickerName)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(stickerName, writer);
		}
		int orderInLayer = sticker.orderInLayer;
		// A negative order is still written as a plain varint without zigzag encoding, so for
		// example -1 takes ten bytes on the wire.
		if (orderInLayer != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(orderInLayer, writer);
		}
		float anchoredPositionX = sticker.anchoredPositionX;
		// The comparison treats -0f as equal to 0f, so negative zero is dropped and reads back as
		// the default, while NaN compares unequal and is written.
		if (anchoredPositionX != 0f) {
			// Floats use Fixed32, four bytes each, matching the ReadSingle calls in the reader.
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionX, writer);
		}
		float anchoredPositionY = sticker.anchoredPositionY;
		if (anchoredPositionY != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionY, writer);
		}
		float sizeDeltaX = sticker.sizeDeltaX;
		if (sizeDeltaX != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaX, writer);
		}
		float sizeDeltaY = sticker.sizeDeltaY;
		if (sizeDeltaY != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaY, writer);
		}
		float rotationZ = sticker.rotationZ;
		if (rotationZ != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(rotationZ, writer);
		}
		float scaleX = sticker.scaleX;
		if (scaleX != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(scaleX, writer);
		}
		// Unknown sticker fields captured by the reader are appended after the known ones.
		ProtoBuf.ProtoWriter.AppendExtensionData(sticker, writer);
	}
	/// <summary>
	/// Fills a sticker field by field; repeated occurrences of the same field number overwrite
	/// earlier values, so the last one in the data wins.
	/// </summary>
	private static PlayerSave.AlbumSticker ReadAlbumSticker(PlayerSave.AlbumSticker sticker, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (field) {
				case 1:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					// A null string is ignored, keeping the property's existing value.
					text = reader.ReadString();
					if (text != null) {
						sticker.bundleName = text;
					}
					break;
				case 2:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						sticker.stickerName = text;
					}
					break;
				case 3:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					// Read as a plain Int32 to match the Variant encoding used by the writer.
					sticker.orderInLayer = reader.ReadInt32();
					break;
				case 4:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.anchoredPositionX = reader.ReadSingle();
					break;
				case 5:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.anchoredPositionY = reader.ReadSingle();
					break;
				case 6:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.sizeDeltaX = reader.ReadSingle();
					break;
				case 7:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.sizeDeltaY = reader.ReadSingle();
					break;
				case 8:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.rotationZ = reader.ReadSingle();
					break;
				case 9:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					sticker.scaleX = reader.ReadSingle();
					break;
				// Unknown fields are kept on the sticker instead of being discarded.
				default:
					if (sticker == null) {
						sticker = new PlayerSave.AlbumSticker();
						ProtoBuf.ProtoReader.NoteObject(sticker, reader);
					}
					reader.AppendExtensionData(sticker);
					break;
			}
		}
		// An empty sub-message, such as one whose fields were all defaults when written, still
		// produces a sticker.
		if (sticker == null) {
			sticker = new PlayerSave.AlbumSticker();
			ProtoBuf.ProtoReader.NoteObject(sticker, reader);
		}
		return sticker;
	}
	/// <summary>
	/// Writes an album text as fields 1 to 13; the numbering differs from the sticker's, for
	/// example rotationZ is field 6 here but field 8 there, so the two must not be swapped or
	/// shared.
	/// </summary>
	private static void WriteAlbumText(PlayerSave.AlbumText albumText, ProtoBuf.ProtoWriter writer) {
		if (albumText.GetType() != typeof(PlayerSave.AlbumText)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumText), albumText.GetType());
		}
		string textString = albumText.textString;
		// The text body is skipped when null or empty, like every string field in this file.
		if (!string.IsNullOrEmpty(textString)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(textString, writer);
		}
		string fontName = albumText.fontName;
		if (!string.IsNullOrEmpty(fontName)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(fontName, writer);
		}
		int orderInLayer = albumText.orderInLayer;
		if (orderInLayer != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(orderInLayer, writer);
		}
		float anchoredPositionX = albumText.anchoredPositionX;
		if (anchoredPositionX != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionX, writer);
		}
		float anchoredPositionY = albumText.anchoredPositionY;
		if (anchoredPositionY != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(anchoredPositionY, writer);
		}
		float rotationZ = albumText.rotationZ;
		if (rotationZ != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(rotationZ, writer);
		}
		// Each colour channel is a separate Fixed32 field, so a channel of exactly 0 is omitted
		// and reads back as the default of a new instance.
		float fontColorR = albumText.fontColorR;
		if (fontColorR != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(fontColorR, writer);
		}
		float fontColorG = albumText.fontColorG;
		if (fontColorG != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(fontColorG, writer);
		}
		float fontColorB = albumText.fontColorB;
		if (fontColorB != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(fontColorB, writer);
		}
		float fontColorA = albumText.fontColorA;
		if (fontColorA != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(fontColorA, writer);
		}
		float sizeDeltaX = albumText.sizeDeltaX;
		if (sizeDeltaX != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaX, writer);
		}
		float sizeDeltaY = albumText.sizeDeltaY;
		if (sizeDeltaY != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(sizeDeltaY, writer);
		}
		float scaleX = albumText.scaleX;
		if (scaleX != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(scaleX, writer);
		}
		// Extension data captured when this text was read is written after the known fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(albumText, writer);
	}
	/// <summary>
	/// Reads album text fields into the given instance or a new one; fields 1 to 13 mirror
	/// WriteAlbumText and must stay in step with it.
	/// </summary>
	private static PlayerSave.AlbumText ReadAlbumText(PlayerSave.AlbumText albumText, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (field) {
				case 1:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					// A null string leaves the current text unchanged rather than clearing it.
					text = reader.ReadString();
					if (text != null) {
						albumText.textString = text;
					}
					break;
				case 2:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						albumText.fontName = text;
					}
					break;
				case 3:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.orderInLayer = reader.ReadInt32();
					break;
				case 4:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.anchoredPositionX = reader.ReadSingle();
					break;
				case 5:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.anchoredPositionY = reader.ReadSingle();
					break;
				case 6:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.rotationZ = reader.ReadSingle();
					break;
				case 7:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					// Colour channels are read independently, so a record holding only fontColorA
					// still leaves R, G and B at their existing values.
					albumText.fontColorR = reader.ReadSingle();
					break;
				case 8:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.fontColorG = reader.ReadSingle();
					break;
				case 9:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.fontColorB = reader.ReadSingle();
					break;
				case 10:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.fontColorA = reader.ReadSingle();
					break;
				case 11:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.sizeDeltaX = reader.ReadSingle();
					break;
				case 12:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.sizeDeltaY = reader.ReadSingle();
					break;
				case 13:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					albumText.scaleX = reader.ReadSingle();
					break;
				// Any other field number goes to the text's extension data for later
				// round-tripping.
				default:
					if (albumText == null) {
						albumText = new PlayerSave.AlbumText();
						ProtoBuf.ProtoReader.NoteObject(albumText, reader);
					}
					reader.AppendExtensionData(albumText);
					break;
			}
		}
		// Guarantees a non-null text even when the sub-message was empty.
		if (albumText == null) {
			albumText = new PlayerSave.AlbumText();
			ProtoBuf.ProtoReader.NoteObject(albumText, reader);
		}
		return albumText;
	}
	/// <summary>
	/// Writes a completed project as fields 1 to 12, mixing strings, 32-bit and 64-bit varints,
	/// Fixed32 floats and a repeated string list.
	/// </summary>
	private static void WriteCompletedProject(PlayerSave.CompletedProject project, ProtoBuf.ProtoWriter writer) {
		if (project.GetType() != typeof(PlayerSave.CompletedProject)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.CompletedProject), project.GetType());
		}
		string projectDefName = project.projectDefName;
		if (!string.IsNullOrEmpty(projectDefName)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(projectDefName, writer);
		}
		// Strings in fields 2 and 3 are written verbatim; only null or empty values are skipped.
		string projectTweetInstant = project.projectTweetInstant;
		if (!string.IsNullOrEmpty(projectTweetInstant)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(projectTweetInstant, writer);
		}
		string projectTweetDelay = project.projectTweetDelay;
		if (!string.IsNullOrEmpty(projectTweetDelay)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(projectTweetDelay, writer);
		}
		// Zero is treated as unset and omitted, so a project with ID 0 reads back with the new
		// instance's default.
		int projectUniqueID = project.projectUniqueID;
		if (projectUniqueID != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(projectUniqueID, writer);
		}
		float projectRating = project.projectRating;
		if (projectRating != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(projectRating, writer);
		}
		int projectSongID = project.projectSongID;
		if (projectSongID != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(projectSongID, writer);
		}
		float projectSongWeight = project.projectSongWeight;
		if (projectSongWeight != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(projectSongWeight, writer);
		}
		// The 64-bit value uses WriteInt64 on a Variant header, matching ReadInt64 in the reader.
		long reviewTime = project.reviewTime;
		if (reviewTime != 0L) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(reviewTime, writer);
		}
		// Each guest name is written under its own field-9 header; an empty list writes nothing.
		List<string> projectGuests = project.projectGuests;
		if (projectGuests != null) {
			foreach (string guest in projectGuests) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(guest, writer);
			}
		}
		int usedConsumable = project.usedConsumable;
		if (usedConsumable != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(usedConsumable, writer);
		}
		float relationshipBonus = project.relationshipBonus;
		if (relationshipBonus != 0f) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(relationshipBonus, writer);
		}
		int energyUsed = project.energyUsed;
		if (energyUsed != 0) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(energyUsed, writer);
		}
		// Unmapped project fields from a previous read are appended last.
		ProtoBuf.ProtoWriter.AppendExtensionData(project, writer);
	}
	/// <summary>
	/// Reads a completed project into the given instance or a new one, consuming fields until the
	/// end of the current message.
	/// </summary>
	private static PlayerSave.CompletedProject ReadCompletedProject(PlayerSave.CompletedProject project, ProtoBuf.ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (field) {
				case 1:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						project.projectDefName = text;
					}
					break;
				case 2:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						project.projectTweetInstant = text;
					}
					break;
				case 3:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						project.projectTweetDelay = text;
					}
					break;
				case 4:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.projectUniqueID = reader.ReadInt32();
					break;
				case 5:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.projectRating = reader.ReadSingle();
					break;
				case 6:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.projectSongID = reader.ReadInt32();
					break;
				case 7:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.projectSongWeight = reader.ReadSingle();
					break;
				case 8:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.reviewTime = reader.ReadInt64();
					break;
				case 9:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					List<string> projectGuests = project.projectGuests;
					if (projectGuests == null) {
						projectGuests = new List<string>();
					}
					// The field number is kept so consecutive guest entries are read in one pass
					// of this case.
					int fieldNumber = reader.FieldNumber;
					do {
						// Each entry is read as a plain string, with no sub-item tokens since
						// strings are not nested messages.
						projectGuests.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				case 10:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.usedConsumable = reader.ReadInt32();
					break;
				case 11:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.relationshipBonus = reader.ReadSingle();
					break;
				case 12:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					project.energyUsed = reader.ReadInt32();
					break;
				// Unknown project fields are stored as extension data so WriteCompletedProject can
				// re-emit them.
				default:
					if (project == null) {
						project = new PlayerSave.CompletedProject();
						ProtoBuf.ProtoReader.NoteObject(project, reader);
					}
					reader.AppendExtensionData(project);
					break;
			}
		}
		// Returns a project even for an empty message, so the result is never null.
		if (project == null) {
			project = new PlayerSave.CompletedProject();
			ProtoBuf.ProtoReader.NoteObject(project, reader);
		}
		return project;
	}
}
