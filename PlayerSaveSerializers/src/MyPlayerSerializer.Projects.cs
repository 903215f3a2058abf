/*
 * The rest of MyPlayerSerializer: the Write/Read pairs for the project, save-section, song, task,
 * tweet, variable-table, vector and weekend-event messages, WriteQuestData and ReadSaveGroup, in
 * the same rules as the other pieces (defaults skipped, nested messages length-prefixed, unknown
 * fields kept), and the TypeModel entry points that dispatch on the index in knownTypes.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MyPlayerSerializer : TypeModel {
	protected override int GetKeyImpl(Type type) {
		int key;
		return knownTypes.TryGetValue(type, out key) ? key : -1;
	}

	protected override void Serialize(int key, object value, ProtoWriter dest) {
		switch(key) {
			case 0: WriteActiveCategory((PlayerSave.ActiveCategory)value, dest); break;
			case 1: WriteActiveGoal((PlayerSave.ActiveGoal)value, dest); break;
			case 2: WriteActiveQuest((PlayerSave.ActiveQuest)value, dest); break;
			case 3: WriteAlbumBackground((PlayerSave.AlbumBackground)value, dest); break;
			case 4: WriteAlbumCharacter((PlayerSave.AlbumCharacter)value, dest); break;
			case 5: WriteAlbumSave((PlayerSave.AlbumSave)value, dest); break;
			case 6: WriteAlbumSticker((PlayerSave.AlbumSticker)value, dest); break;
			case 7: WriteAlbumText((PlayerSave.AlbumText)value, dest); break;
			case 8: WriteCompletedProject((PlayerSave.CompletedProject)value, dest); break;
			case 9: WriteContactDefinition((PlayerSave.ContactDefinition)value, dest); break;
			case 10: WriteContactsLists((PlayerSave.ContactsLists)value, dest); break;
			case 11: WriteCustomization((PlayerSave.Customization)value, dest); break;
			case 12: WriteEvergreenNPC((PlayerSave.EvergreenNPC)value, dest); break;
			case 13: WriteEvergreenPromo((PlayerSave.EvergreenPromo)value, dest); break;
			case 14: WriteGameManagerSave((PlayerSave.GameManagerSave)value, dest); break;
			case 15: WriteGiftToSend((PlayerSave.GiftToSend)value, dest); break;
			case 16: WriteGuildApplicant((PlayerSave.GuildApplicant)value, dest); break;
			case 17: WriteGuildData((PlayerSave.GuildData)value, dest); break;
			case 18: WriteIntCustomizationPair((PlayerSave.IntCustomizationPair)value, dest); break;
			case 19: WriteIntIntPair((PlayerSave.IntIntPair)value, dest); break;
			case 20: WriteIntListCustomizationPair((PlayerSave.IntListCustomizationPair)value, dest); break;
			case 21: WriteIntLongPair((PlayerSave.IntLongPair)value, dest); break;
			case 22: WriteIntStringPair((PlayerSave.IntStringPair)value, dest); break;
			case 23: WriteIntTaskSaveDataPair((PlayerSave.IntTaskSaveDataPair)value, dest); break;
			case 24: WriteInvitedGuest((PlayerSave.InvitedGuest)value, dest); break;
			case 25: WriteLanguage((PlayerSave.Language)value, dest); break;
			case 26: WriteLanguageEntry((PlayerSave.LanguageEntry)value, dest); break;
			case 27: WriteListCustomizations((PlayerSave.ListCustomizations)value, dest); break;
			case 28: WriteListListCustomizations((PlayerSave.ListListCustomizations)value, dest); break;
			case 29: WriteNPCCustomizationsList((PlayerSave.NPCCustomizationsList)value, dest); break;
			case 30: WriteNPCDefinition((PlayerSave.NPCDefinition)value, dest); break;
			case 31: WriteNPCDefinitionList((PlayerSave.NPCDefinitionList)value, dest); break;
			case 32: WriteNPCDetails((PlayerSave.NPCDetails)value, dest); break;
			case 33: WriteNPCDetailsList((PlayerSave.NPCDetailsList)value, dest); break;
			case 34: WriteNPCOwnedCustomizationsList((PlayerSave.NPCOwnedCustomizationsList)value, dest); break;
			case 35: WriteOneTimeSale((PlayerSave.OneTimeSale)value, dest); break;
			case 36: WriteOneTimeSales((PlayerSave.OneTimeSales)value, dest); break;
			case 37: WritePlayerClothingData((PlayerSave.PlayerClothingData)value, dest); break;
			case 38: WritePlayerCurrentClothing((PlayerSave.PlayerCurrentClothing)value, dest); break;
			case 39: WritePlayerGameData((PlayerSave.PlayerGameData)value, dest); break;
			case 40: WritePlayerProjectData((PlayerSave.PlayerProjectData)value, dest); break;
			case 41: WriteProjectDef((PlayerSave.ProjectDef)value, dest); break;
			case 42: WriteProjectInstanceBasicData((PlayerSave.ProjectInstanceBasicData)value, dest); break;
			case 43: WriteProjectInstanceSerializeData((PlayerSave.ProjectInstanceSerializeData)value, dest); break;
			case 44: WriteProjectNpc((PlayerSave.ProjectNpc)value, dest); break;
			case 45: WriteProjectPlacedNpc((PlayerSave.ProjectPlacedNpc)value, dest); break;
			case 46: WriteProjectSaveData((PlayerSave.ProjectSaveData)value, dest); break;
			case 47: WriteProjectStage((PlayerSave.ProjectStage)value, dest); break;
			case 48: WritePromoProject((PlayerSave.PromoProject)value, dest); break;
			case 49: WriteQuestData((PlayerSave.QuestData)value, dest); break;
			case 50: WriteQuestEventData((PlayerSave.QuestEventData)value, dest); break;
			case 51: WriteQuestGoalData((PlayerSave.QuestGoalData)value, dest); break;
			case 52: WriteQuestOutcome((PlayerSave.QuestOutcome)value, dest); break;
			case 53: WriteQuestRewardData((PlayerSave.QuestRewardData)value, dest); break;
			case 54: WriteQuestSaveData((PlayerSave.QuestSaveData)value, dest); break;
			case 55: WriteQuestVarChangeData((PlayerSave.QuestVarChangeData)value, dest); break;
			case 56: WriteSaveGroup((PlayerSave.SaveGroup)value, dest); break;
			case 57: WriteSaveSection((PlayerSave.SaveSection)value, dest); break;
			case 58: WriteSongFinishedBracketChangeMessageSaveData((PlayerSave.SongFinishedBracketChangeMessageSaveData)value, dest); break;
			case 59: WriteSongInfo((PlayerSave.SongInfo)value, dest); break;
			case 60: WriteSongVoteReceivedMessage((PlayerSave.SongVoteReceivedMessage)value, dest); break;
			case 61: WriteStringStringPair((PlayerSave.StringStringPair)value, dest); break;
			case 62: WriteTaskManagerSaveData((PlayerSave.TaskManagerSaveData)value, dest); break;
			case 63: WriteTaskSaveData((PlayerSave.TaskSaveData)value, dest); break;
			case 64: WriteTweetInfo((PlayerSave.TweetInfo)value, dest); break;
			case 65: WriteVariableTable((PlayerSave.VariableTable)value, dest); break;
			case 66: WriteVector2((PlayerSave.Vector2)value, dest); break;
			case 67: WriteWeekendEvent((PlayerSave.WeekendEvent)value, dest); break;
			case 68: WriteWeekendEvents((PlayerSave.WeekendEvents)value, dest); break;
		}
	}

	protected override object Deserialize(int key, object value, ProtoReader source) {
		switch(key) {
			case 0: return ReadActiveCategory((PlayerSave.ActiveCategory)value, source);
			case 1: return ReadActiveGoal((PlayerSave.ActiveGoal)value, source);
			case 2: return ReadActiveQuest((PlayerSave.ActiveQuest)value, source);
			case 3: return ReadAlbumBackground((PlayerSave.AlbumBackground)value, source);
			case 4: return ReadAlbumCharacter((PlayerSave.AlbumCharacter)value, source);
			case 5: return ReadAlbumSave((PlayerSave.AlbumSave)value, source);
			case 6: return ReadAlbumSticker((PlayerSave.AlbumSticker)value, source);
			case 7: return ReadAlbumText((PlayerSave.AlbumText)value, source);
			case 8: return ReadCompletedProject((PlayerSave.CompletedProject)value, source);
			case 9: return ReadContactDefinition((PlayerSave.ContactDefinition)value, source);
			case 10: return ReadContactsLists((PlayerSave.ContactsLists)value, source);
			case 11: return ReadCustomization((PlayerSave.Customization)value, source);
			case 12: return ReadEvergreenNPC((PlayerSave.EvergreenNPC)value, source);
			case 13: return ReadEvergreenPromo((PlayerSave.EvergreenPromo)value, source);
			case 14: return ReadGameManagerSave((PlayerSave.GameManagerSave)value, source);
			case 15: return ReadGiftToSend((PlayerSave.GiftToSend)value, source);
			case 16: return ReadGuildApplicant((PlayerSave.GuildApplicant)value, source);
			case 17: return ReadGuildData((PlayerSave.GuildData)value, source);
			case 18: return ReadIntCustomizationPair((PlayerSave.IntCustomizationPair)value, source);
			case 19: return ReadIntIntPair((PlayerSave.IntIntPair)value, source);
			case 20: return ReadIntListCustomizationPair((PlayerSave.IntListCustomizationPair)value, source);
			case 21: return ReadIntLongPair((PlayerSave.IntLongPair)value, source);
			case 22: return ReadIntStringPair((PlayerSave.IntStringPair)value, source);
			case 23: return ReadIntTaskSaveDataPair((PlayerSave.IntTaskSaveDataPair)value, source);
			case 24: return ReadInvitedGuest((PlayerSave.InvitedGuest)value, source);
			case 25: return ReadLanguage((PlayerSave.Language)value, source);
			case 26: return ReadLanguageEntry((PlayerSave.LanguageEntry)value, source);
			case 27: return ReadListCustomizations((PlayerSave.ListCustomizations)value, source);
			case 28: return ReadListListCustomizations((PlayerSave.ListListCustomizations)value, source);
			case 29: return ReadNPCCustomizationsList((PlayerSave.NPCCustomizationsList)value, source);
			case 30: return ReadNPCDefinition((PlayerSave.NPCDefinition)value, source);
			case 31: return ReadNPCDefinitionList((PlayerSave.NPCDefinitionList)value, source);
			case 32: return ReadNPCDetails((PlayerSave.NPCDetails)value, source);
			case 33: return ReadNPCDetailsList((PlayerSave.NPCDetailsList)value, source);
			case 34: return ReadNPCOwnedCustomizationsList((PlayerSave.NPCOwnedCustomizationsList)value, source);
			case 35: return ReadOneTimeSale((PlayerSave.OneTimeSale)value, source);
			case 36: return ReadOneTimeSales((PlayerSave.OneTimeSales)value, source);
			case 37: return ReadPlayerClothingData((PlayerSave.PlayerClothingData)value, source);
			case 38: return ReadPlayerCurrentClothing((PlayerSave.PlayerCurrentClothing)value, source);
			case 39: return ReadPlayerGameData((PlayerSave.PlayerGameData)value, source);
			case 40: return ReadPlayerProjectData((PlayerSave.PlayerProjectData)value, source);
			case 41: return ReadProjectDef((PlayerSave.ProjectDef)value, source);
			case 42: return ReadProjectInstanceBasicData((PlayerSave.ProjectInstanceBasicData)value, source);
			case 43: return ReadProjectInstanceSerializeData((PlayerSave.ProjectInstanceSerializeData)value, source);
			case 44: return ReadProjectNpc((PlayerSave.ProjectNpc)value, source);
			case 45: return ReadProjectPlacedNpc((PlayerSave.ProjectPlacedNpc)value, source);
			case 46: return ReadProjectSaveData((PlayerSave.ProjectSaveData)value, source);
			case 47: return ReadProjectStage((PlayerSave.ProjectStage)value, source);
			case 48: return ReadPromoProject((PlayerSave.PromoProject)value, source);
			case 49: return ReadQuestData((PlayerSave.QuestData)value, source);
			case 50: return ReadQuestEventData((PlayerSave.QuestEventData)value, source);
			case 51: return ReadQuestGoalData((PlayerSave.QuestGoalData)value, source);
			case 52: return ReadQuestOutcome((PlayerSave.QuestOutcome)value, source);
			case 53: return ReadQuestRewardData((PlayerSave.QuestRewardData)value, source);
			case 54: return ReadQuestSaveData((PlayerSave.QuestSaveData)value, source);
			case 55: return ReadQuestVarChangeData((PlayerSave.QuestVarChangeData)value, source);
			case 56: return ReadSaveGroup((PlayerSave.SaveGroup)value, source);
			case 57: return ReadSaveSection((PlayerSave.SaveSection)value, source);
			case 58: return ReadSongFinishedBracketChangeMessageSaveData((PlayerSave.SongFinishedBracketChangeMessageSaveData)value, source);
			case 59: return ReadSongInfo((PlayerSave.SongInfo)value, source);
			case 60: return ReadSongVoteReceivedMessage((PlayerSave.SongVoteReceivedMessage)value, source);
			case 61: return ReadStringStringPair((PlayerSave.StringStringPair)value, source);
			case 62: return ReadTaskManagerSaveData((PlayerSave.TaskManagerSaveData)value, source);
			case 63: return ReadTaskSaveData((PlayerSave.TaskSaveData)value, source);
			case 64: return ReadTweetInfo((PlayerSave.TweetInfo)value, source);
			case 65: return ReadVariableTable((PlayerSave.VariableTable)value, source);
			case 66: return ReadVector2((PlayerSave.Vector2)value, source);
			case 67: return ReadWeekendEvent((PlayerSave.WeekendEvent)value, source);
			case 68: return ReadWeekendEvents((PlayerSave.WeekendEvents)value, source);
			default: return null;
		}
	}

	private static void WritePlayerProjectData(PlayerSave.PlayerProjectData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.PlayerProjectData)) ThrowUnexpectedSubtype(typeof(PlayerSave.PlayerProjectData), obj.GetType());
		foreach(var item in obj.guests) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteInvitedGuest(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.completedProjectsWindows) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteCompletedProject(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.completedProjectsReviews) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteCompletedProject(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.songs) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteSongInfo(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.bracketWeight != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.bracketWeight, writer);
		}
		foreach(var item in obj.songVoteReceivedMessages) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteSongVoteReceivedMessage(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.songFinishedBracketChangeMessages) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteSongFinishedBracketChangeMessageSaveData(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.PlayerProjectData ReadPlayerProjectData(PlayerSave.PlayerProjectData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.PlayerProjectData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					do {
						var token1 = ProtoReader.StartSubItem(reader);
						obj.guests.Add(ReadInvitedGuest(null, reader));
						ProtoReader.EndSubItem(token1, reader);
					} while(reader.TryReadFieldHeader(1));
					break;
				case 2:
					do {
						var token2 = ProtoReader.StartSubItem(reader);
						obj.completedProjectsWindows.Add(ReadCompletedProject(null, reader));
						ProtoReader.EndSubItem(token2, reader);
					} while(reader.TryReadFieldHeader(2));
					break;
				case 3:
					do {
						var token3 = ProtoReader.StartSubItem(reader);
						obj.completedProjectsReviews.Add(ReadCompletedProject(null, reader));
						ProtoReader.EndSubItem(token3, reader);
					} while(reader.TryReadFieldHeader(3));
					break;
				case 4:
					do {
						var token4 = ProtoReader.StartSubItem(reader);
						obj.songs.Add(ReadSongInfo(null, reader));
						ProtoReader.EndSubItem(token4, reader);
					} while(reader.TryReadFieldHeader(4));
					break;
				case 5:
					obj.bracketWeight = reader.ReadInt32();
					break;
				case 6:
					do {
						var token6 = ProtoReader.StartSubItem(reader);
						obj.songVoteReceivedMessages.Add(ReadSongVoteReceivedMessage(null, reader));
						ProtoReader.EndSubItem(token6, reader);
					} while(reader.TryReadFieldHeader(6));
					break;
				case 7:
					do {
						var token7 = ProtoReader.StartSubItem(reader);
						obj.songFinishedBracketChangeMessages.Add(ReadSongFinishedBracketChangeMessageSaveData(null, reader));
						ProtoReader.EndSubItem(token7, reader);
					} while(reader.TryReadFieldHeader(7));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.PlayerProjectData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectDef(PlayerSave.ProjectDef obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectDef)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectDef), obj.GetType());
		if(obj.name != null && obj.name != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.name, writer);
		}
		if(obj.id != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.id, writer);
		}
		if(obj.nameDesc != null && obj.nameDesc != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(obj.nameDesc, writer);
		}
		if(obj.genre != null && obj.genre != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(obj.genre, writer);
		}
		foreach(var item in obj.pNpcs) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteProjectNpc(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.auditionStage != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.auditionStage, writer);
			WriteProjectStage(obj.auditionStage, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.workingStage != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.workingStage, writer);
			WriteProjectStage(obj.workingStage, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.roleName != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.roleName, writer);
		}
		if(obj.genreId != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.genreId, writer);
		}
		if(obj.platform != null && obj.platform != "") {
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(obj.platform, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectDef ReadProjectDef(PlayerSave.ProjectDef obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectDef();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var name = reader.ReadString();
					if(name != null) obj.name = name;
					break;
				case 2:
					obj.id = reader.ReadInt32();
					break;
				case 3:
					var nameDesc = reader.ReadString();
					if(nameDesc != null) obj.nameDesc = nameDesc;
					break;
				case 4:
					var genre = reader.ReadString();
					if(genre != null) obj.genre = genre;
					break;
				case 5:
					do {
						var token5 = ProtoReader.StartSubItem(reader);
						obj.pNpcs.Add(ReadProjectNpc(null, reader));
						ProtoReader.EndSubItem(token5, reader);
					} while(reader.TryReadFieldHeader(5));
					break;
				case 6:
					var token6 = ProtoReader.StartSubItem(reader);
					var auditionStage = ReadProjectStage(obj.auditionStage, reader);
					ProtoReader.EndSubItem(token6, reader);
					if(auditionStage != null) obj.auditionStage = auditionStage;
					break;
				case 7:
					var token7 = ProtoReader.StartSubItem(reader);
					var workingStage = ReadProjectStage(obj.workingStage, reader);
					ProtoReader.EndSubItem(token7, reader);
					if(workingStage != null) obj.workingStage = workingStage;
					break;
				case 8:
					obj.roleName = reader.ReadInt32();
					break;
				case 9:
					obj.genreId = reader.ReadInt32();
					break;
				case 10:
					var platform = reader.ReadString();
					if(platform != null) obj.platform = platform;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectDef();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectInstanceBasicData(PlayerSave.ProjectInstanceBasicData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectInstanceBasicData)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectInstanceBasicData), obj.GetType());
		if(obj.uniqueId != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.uniqueId, writer);
		}
		if(obj.stage != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.stage, writer);
		}
		if(obj.lastStartedStage != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.lastStartedStage, writer);
		}
		if(obj.platformType != null && obj.platformType != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(obj.platformType, writer);
		}
		if(obj.stageStartedTime != 0d) {
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, writer);
			ProtoWriter.WriteDouble(obj.stageStartedTime, writer);
		}
		if(obj.workingStageDuration != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(obj.workingStageDuration, writer);
		}
		if(obj.performanceRating != 0f) {
			ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.performanceRating, writer);
		}
		if(obj.targetPerformanceRating != 0f) {
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.targetPerformanceRating, writer);
		}
		if(obj.auditionBonusThreshold != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.auditionBonusThreshold, writer);
		}
		if(obj.instantTweeterListInfo != null && obj.instantTweeterListInfo != "") {
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(obj.instantTweeterListInfo, writer);
		}
		if(obj.aboveStyleIntro != null && obj.aboveStyleIntro != "") {
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(obj.aboveStyleIntro, writer);
		}
		if(obj.belowStyleIntro != null && obj.belowStyleIntro != "") {
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(obj.belowStyleIntro, writer);
		}
		if(obj.energyUsed != 0) {
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.energyUsed, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectInstanceBasicData ReadProjectInstanceBasicData(PlayerSave.ProjectInstanceBasicData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectInstanceBasicData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.uniqueId = reader.ReadInt32();
					break;
				case 2:
					obj.stage = reader.ReadInt32();
					break;
				case 3:
					obj.lastStartedStage = reader.ReadInt32();
					break;
				case 4:
					var platformType = reader.ReadString();
					if(platformType != null) obj.platformType = platformType;
					break;
				case 5:
					obj.stageStartedTime = reader.ReadDouble();
					break;
				case 6:
					obj.workingStageDuration = reader.ReadUInt32();
					break;
				case 7:
					obj.performanceRating = reader.ReadSingle();
					break;
				case 8:
					obj.targetPerformanceRating = reader.ReadSingle();
					break;
				case 9:
					obj.auditionBonusThreshold = reader.ReadInt32();
					break;
				case 10:
					var instantTweeterListInfo = reader.ReadString();
					if(instantTweeterListInfo != null) obj.instantTweeterListInfo = instantTweeterListInfo;
					break;
				case 11:
					var aboveStyleIntro = reader.ReadString();
					if(aboveStyleIntro != null) obj.aboveStyleIntro = aboveStyleIntro;
					break;
				case 12:
					var belowStyleIntro = reader.ReadString();
					if(belowStyleIntro != null) obj.belowStyleIntro = belowStyleIntro;
					break;
				case 13:
					obj.energyUsed = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectInstanceBasicData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectInstanceSerializeData(PlayerSave.ProjectInstanceSerializeData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectInstanceSerializeData)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectInstanceSerializeData), obj.GetType());
		if(obj.basicData != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.basicData, writer);
			WriteProjectInstanceBasicData(obj.basicData, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.projectDefName != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.projectDefName, writer);
		}
		if(obj.roleId != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.roleId, writer);
		}
		if(obj.prefixId != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.prefixId, writer);
		}
		if(obj.numSerializedTasks != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.numSerializedTasks, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectInstanceSerializeData ReadProjectInstanceSerializeData(PlayerSave.ProjectInstanceSerializeData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectInstanceSerializeData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var token1 = ProtoReader.StartSubItem(reader);
					var basicData = ReadProjectInstanceBasicData(obj.basicData, reader);
					ProtoReader.EndSubItem(token1, reader);
					if(basicData != null) obj.basicData = basicData;
					break;
				case 2:
					obj.projectDefName = reader.ReadInt32();
					break;
				case 3:
					obj.roleId = reader.ReadInt32();
					break;
				case 4:
					obj.prefixId = reader.ReadInt32();
					break;
				case 5:
					obj.numSerializedTasks = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectInstanceSerializeData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectNpc(PlayerSave.ProjectNpc obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectNpc)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectNpc), obj.GetType());
		if(obj.uniqueId != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.uniqueId, writer);
		}
		if(obj.npcTypeName != null && obj.npcTypeName != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(obj.npcTypeName, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectNpc ReadProjectNpc(PlayerSave.ProjectNpc obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectNpc();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.uniqueId = reader.ReadInt32();
					break;
				case 2:
					var npcTypeName = reader.ReadString();
					if(npcTypeName != null) obj.npcTypeName = npcTypeName;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectNpc();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectPlacedNpc(PlayerSave.ProjectPlacedNpc obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectPlacedNpc)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectPlacedNpc), obj.GetType());
		if(obj.anchorNodeName != null && obj.anchorNodeName != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.anchorNodeName, writer);
		}
		if(obj.location != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.location, writer);
		}
		if(obj.npcIndex != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.npcIndex, writer);
		}
		if(obj.flipped) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectPlacedNpc ReadProjectPlacedNpc(PlayerSave.ProjectPlacedNpc obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectPlacedNpc();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var anchorNodeName = reader.ReadString();
					if(anchorNodeName != null) obj.anchorNodeName = anchorNodeName;
					break;
				case 2:
					obj.location = reader.ReadInt32();
					break;
				case 3:
					obj.npcIndex = reader.ReadInt32();
					break;
				case 4:
					obj.flipped = reader.ReadBoolean();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectPlacedNpc();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectSaveData(PlayerSave.ProjectSaveData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectSaveData)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectSaveData), obj.GetType());
		foreach(var item in obj.projectTable) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteProjectInstanceSerializeData(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.uniqueInstanceId != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.uniqueInstanceId, writer);
		}
		if(obj.evergreenPromo != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.evergreenPromo, writer);
			WriteEvergreenPromo(obj.evergreenPromo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.modifiedProjectDefs) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteProjectDef(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectSaveData ReadProjectSaveData(PlayerSave.ProjectSaveData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectSaveData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					do {
						var token1 = ProtoReader.StartSubItem(reader);
						obj.projectTable.Add(ReadProjectInstanceSerializeData(null, reader));
						ProtoReader.EndSubItem(token1, reader);
					} while(reader.TryReadFieldHeader(1));
					break;
				case 2:
					obj.uniqueInstanceId = reader.ReadInt32();
					break;
				case 3:
					var token3 = ProtoReader.StartSubItem(reader);
					var evergreenPromo = ReadEvergreenPromo(obj.evergreenPromo, reader);
					ProtoReader.EndSubItem(token3, reader);
					if(evergreenPromo != null) obj.evergreenPromo = evergreenPromo;
					break;
				case 4:
					do {
						var token4 = ProtoReader.StartSubItem(reader);
						obj.modifiedProjectDefs.Add(ReadProjectDef(null, reader));
						ProtoReader.EndSubItem(token4, reader);
					} while(reader.TryReadFieldHeader(4));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectSaveData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteProjectStage(PlayerSave.ProjectStage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.ProjectStage)) ThrowUnexpectedSubtype(typeof(PlayerSave.ProjectStage), obj.GetType());
		if(obj.sceneName != null && obj.sceneName != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.sceneName, writer);
		}
		foreach(var item in obj.placedNpcs) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteProjectPlacedNpc(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.ProjectStage ReadProjectStage(PlayerSave.ProjectStage obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.ProjectStage();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var sceneName = reader.ReadString();
					if(sceneName != null) obj.sceneName = sceneName;
					break;
				case 2:
					do {
						var token2 = ProtoReader.StartSubItem(reader);
						obj.placedNpcs.Add(ReadProjectPlacedNpc(null, reader));
						ProtoReader.EndSubItem(token2, reader);
					} while(reader.TryReadFieldHeader(2));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.ProjectStage();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WritePromoProject(PlayerSave.PromoProject obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.PromoProject)) ThrowUnexpectedSubtype(typeof(PlayerSave.PromoProject), obj.GetType());
		if(obj.type != null && obj.type != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.type, writer);
		}
		if(obj.locationName != null && obj.locationName != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(obj.locationName, writer);
		}
		if(obj.role != null && obj.role != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(obj.role, writer);
		}
		if(obj.weight != 0f) {
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.weight, writer);
		}
		if(obj.projectName != null && obj.projectName != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(obj.projectName, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.PromoProject ReadPromoProject(PlayerSave.PromoProject obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.PromoProject();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var type = reader.ReadString();
					if(type != null) obj.type = type;
					break;
				case 2:
					var locationName = reader.ReadString();
					if(locationName != null) obj.locationName = locationName;
					break;
				case 3:
					var role = reader.ReadString();
					if(role != null) obj.role = role;
					break;
				case 4:
					obj.weight = reader.ReadSingle();
					break;
				case 5:
					var projectName = reader.ReadString();
					if(projectName != null) obj.projectName = projectName;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.PromoProject();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteQuestData(PlayerSave.QuestData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.QuestData)) ThrowUnexpectedSubtype(typeof(PlayerSave.QuestData), obj.GetType());
		if(obj.questName != null && obj.questName != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.questName, writer);
		}
		if(obj.localizedName != null && obj.localizedName != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(obj.localizedName, writer);
		}
		if(obj.fileName != null && obj.fileName != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(obj.fileName, writer);
		}
		if(obj.successOutcome != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.successOutcome, writer);
			WriteQuestOutcome(obj.successOutcome, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.failTime != 0) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.failTime, writer);
		}
		if(obj.absoluteTime) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.hideTimer) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.failOutcome != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(obj.failOutcome, writer);
			WriteQuestOutcome(obj.failOutcome, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		foreach(var item in obj.questGoals) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteQuestGoalData(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.priority != 0) {
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.priority, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.SaveGroup ReadSaveGroup(PlayerSave.SaveGroup obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.SaveGroup();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var groupName = reader.ReadString();
					if(groupName != null) obj.groupName = groupName;
					break;
				case 2:
					do {
						var token2 = ProtoReader.StartSubItem(reader);
						obj.sections.Add(ReadSaveSection(null, reader));
						ProtoReader.EndSubItem(token2, reader);
					} while(reader.TryReadFieldHeader(2));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.SaveGroup();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteSaveSection(PlayerSave.SaveSection obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.SaveSection)) ThrowUnexpectedSubtype(typeof(PlayerSave.SaveSection), obj.GetType());
		if(obj.typeId != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.typeId, writer);
		}
		if(obj.componentData != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteBytes(obj.componentData, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.SaveSection ReadSaveSection(PlayerSave.SaveSection obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.SaveSection();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.typeId = reader.ReadInt32();
					break;
				case 2:
					obj.componentData = ProtoReader.AppendBytes(obj.componentData, reader);
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.SaveSection();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteSongFinishedBracketChangeMessageSaveData(PlayerSave.SongFinishedBracketChangeMessageSaveData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData)) ThrowUnexpectedSubtype(typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData), obj.GetType());
		if(obj.albumID != null && obj.albumID != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.albumID, writer);
		}
		if(obj.dateCreated != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.dateCreated, writer);
		}
		if(obj.finalBracketRank != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.finalBracketRank, writer);
		}
		if(obj.finalGlobalRank != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.finalGlobalRank, writer);
		}
		if(obj.acknowledged) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.bracketSongCount != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.bracketSongCount, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.SongFinishedBracketChangeMessageSaveData ReadSongFinishedBracketChangeMessageSaveData(PlayerSave.SongFinishedBracketChangeMessageSaveData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.SongFinishedBracketChangeMessageSaveData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var albumID = reader.ReadString();
					if(albumID != null) obj.albumID = albumID;
					break;
				case 2:
					obj.dateCreated = reader.ReadInt64();
					break;
				case 3:
					obj.finalBracketRank = reader.ReadInt32();
					break;
				case 4:
					obj.finalGlobalRank = reader.ReadInt32();
					break;
				case 5:
					obj.acknowledged = reader.ReadBoolean();
					break;
				case 6:
					obj.bracketSongCount = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.SongFinishedBracketChangeMessageSaveData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteSongInfo(PlayerSave.SongInfo obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.SongInfo)) ThrowUnexpectedSubtype(typeof(PlayerSave.SongInfo), obj.GetType());
		if(obj.songName != null && obj.songName != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.songName, writer);
		}
		if(obj.songDescription1 != null && obj.songDescription1 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(obj.songDescription1, writer);
		}
		if(obj.songDescription2 != null && obj.songDescription2 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(obj.songDescription2, writer);
		}
		if(obj.songSales != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.songSales, writer);
		}
		if(obj.isGeneric) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.isFinished) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		foreach(var item in obj.projectCycle) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WritePromoProject(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if(obj.albumID != null && obj.albumID != "") {
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(obj.albumID, writer);
		}
		if(obj.bracketWeight != 0) {
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.bracketWeight, writer);
		}
		if(obj.bracketKey != null && obj.bracketKey != "") {
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(obj.bracketKey, writer);
		}
		if(obj.serverSideVoterSales != 0) {
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.serverSideVoterSales, writer);
		}
		if(obj.globalKey != null && obj.globalKey != "") {
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(obj.globalKey, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.SongInfo ReadSongInfo(PlayerSave.SongInfo obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.SongInfo();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var songName = reader.ReadString();
					if(songName != null) obj.songName = songName;
					break;
				case 2:
					var songDescription1 = reader.ReadString();
					if(songDescription1 != null) obj.songDescription1 = songDescription1;
					break;
				case 3:
					var songDescription2 = reader.ReadString();
					if(songDescription2 != null) obj.songDescription2 = songDescription2;
					break;
				case 4:
					obj.songSales = reader.ReadInt32();
					break;
				case 5:
					obj.isGeneric = reader.ReadBoolean();
					break;
				case 6:
					obj.isFinished = reader.ReadBoolean();
					break;
				case 7:
					do {
						var token7 = ProtoReader.StartSubItem(reader);
						obj.projectCycle.Add(ReadPromoProject(null, reader));
						ProtoReader.EndSubItem(token7, reader);
					} while(reader.TryReadFieldHeader(7));
					break;
				case 8:
					var albumID = reader.ReadString();
					if(albumID != null) obj.albumID = albumID;
					break;
				case 9:
					obj.bracketWeight = reader.ReadInt32();
					break;
				case 10:
					var bracketKey = reader.ReadString();
					if(bracketKey != null) obj.bracketKey = bracketKey;
					break;
				case 11:
					obj.serverSideVoterSales = reader.ReadInt64();
					break;
				case 12:
					var globalKey = reader.ReadString();
					if(globalKey != null) obj.globalKey = globalKey;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.SongInfo();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteSongVoteReceivedMessage(PlayerSave.SongVoteReceivedMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.SongVoteReceivedMessage)) ThrowUnexpectedSubtype(typeof(PlayerSave.SongVoteReceivedMessage), obj.GetType());
		if(obj.albumID != null && obj.albumID != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.albumID, writer);
		}
		if(obj.dateCreated != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.dateCreated, writer);
		}
		if(obj.newVotes != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.newVotes, writer);
		}
		if(obj.currentVotes != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.currentVotes, writer);
		}
		if(obj.acknowledged) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.currentServerSalesFromVotes != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.currentServerSalesFromVotes, writer);
		}
		if(obj.songExpired) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.SongVoteReceivedMessage ReadSongVoteReceivedMessage(PlayerSave.SongVoteReceivedMessage obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.SongVoteReceivedMessage();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var albumID = reader.ReadString();
					if(albumID != null) obj.albumID = albumID;
					break;
				case 2:
					obj.dateCreated = reader.ReadInt64();
					break;
				case 3:
					obj.newVotes = reader.ReadInt32();
					break;
				case 4:
					obj.currentVotes = reader.ReadInt32();
					break;
				case 5:
					obj.acknowledged = reader.ReadBoolean();
					break;
				case 6:
					obj.currentServerSalesFromVotes = reader.ReadInt64();
					break;
				case 7:
					obj.songExpired = reader.ReadBoolean();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.SongVoteReceivedMessage();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteStringStringPair(PlayerSave.StringStringPair obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.StringStringPair)) ThrowUnexpectedSubtype(typeof(PlayerSave.StringStringPair), obj.GetType());
		if(obj.key != null && obj.key != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.key, writer);
		}
		if(obj.value != null && obj.value != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(obj.value, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.StringStringPair ReadStringStringPair(PlayerSave.StringStringPair obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.StringStringPair();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var key = reader.ReadString();
					if(key != null) obj.key = key;
					break;
				case 2:
					var value = reader.ReadString();
					if(value != null) obj.value = value;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.StringStringPair();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteTaskManagerSaveData(PlayerSave.TaskManagerSaveData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.TaskManagerSaveData)) ThrowUnexpectedSubtype(typeof(PlayerSave.TaskManagerSaveData), obj.GetType());
		foreach(var item in obj.activeCategories) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteActiveCategory(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.TaskManagerSaveData ReadTaskManagerSaveData(PlayerSave.TaskManagerSaveData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.TaskManagerSaveData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					do {
						var token1 = ProtoReader.StartSubItem(reader);
						obj.activeCategories.Add(ReadActiveCategory(null, reader));
						ProtoReader.EndSubItem(token1, reader);
					} while(reader.TryReadFieldHeader(1));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.TaskManagerSaveData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteTaskSaveData(PlayerSave.TaskSaveData obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.TaskSaveData)) ThrowUnexpectedSubtype(typeof(PlayerSave.TaskSaveData), obj.GetType());
		if(obj.totalClicks != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.totalClicks, writer);
		}
		if(obj.cooldownLeft != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(obj.cooldownLeft, writer);
		}
		if(obj.isActive) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.isDisabled) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.TaskSaveData ReadTaskSaveData(PlayerSave.TaskSaveData obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.TaskSaveData();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.totalClicks = reader.ReadInt32();
					break;
				case 2:
					obj.cooldownLeft = reader.ReadUInt32();
					break;
				case 3:
					obj.isActive = reader.ReadBoolean();
					break;
				case 4:
					obj.isDisabled = reader.ReadBoolean();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.TaskSaveData();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteTweetInfo(PlayerSave.TweetInfo obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.TweetInfo)) ThrowUnexpectedSubtype(typeof(PlayerSave.TweetInfo), obj.GetType());
		if(obj.startTime != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(obj.startTime, writer);
		}
		if(obj.duration != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(obj.duration, writer);
		}
		if(obj.fame != 0f) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.fame, writer);
		}
		if(obj.tweetListIndex != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.tweetListIndex, writer);
		}
		if(obj.tweetListFile != null && obj.tweetListFile != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(obj.tweetListFile, writer);
		}
		if(obj.body != null && obj.body != "") {
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			ProtoWriter.WriteString(obj.body, writer);
		}
		if(obj.hashtags != null && obj.hashtags != "") {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(obj.hashtags, writer);
		}
		if(obj.additionalEvents != null && obj.additionalEvents != "") {
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(obj.additionalEvents, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.TweetInfo ReadTweetInfo(PlayerSave.TweetInfo obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.TweetInfo();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.startTime = reader.ReadUInt64();
					break;
				case 2:
					obj.duration = reader.ReadUInt32();
					break;
				case 3:
					obj.fame = reader.ReadSingle();
					break;
				case 4:
					obj.tweetListIndex = reader.ReadInt32();
					break;
				case 5:
					var tweetListFile = reader.ReadString();
					if(tweetListFile != null) obj.tweetListFile = tweetListFile;
					break;
				case 6:
					var body = reader.ReadString();
					if(body != null) obj.body = body;
					break;
				case 7:
					var hashtags = reader.ReadString();
					if(hashtags != null) obj.hashtags = hashtags;
					break;
				case 8:
					var additionalEvents = reader.ReadString();
					if(additionalEvents != null) obj.additionalEvents = additionalEvents;
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.TweetInfo();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteVariableTable(PlayerSave.VariableTable obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.VariableTable)) ThrowUnexpectedSubtype(typeof(PlayerSave.VariableTable), obj.GetType());
		foreach(var item in obj.VarTable) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteIntIntPair(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.VariableTable ReadVariableTable(PlayerSave.VariableTable obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.VariableTable();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					do {
						var token1 = ProtoReader.StartSubItem(reader);
						obj.VarTable.Add(ReadIntIntPair(null, reader));
						ProtoReader.EndSubItem(token1, reader);
					} while(reader.TryReadFieldHeader(1));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.VariableTable();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteVector2(PlayerSave.Vector2 obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.Vector2)) ThrowUnexpectedSubtype(typeof(PlayerSave.Vector2), obj.GetType());
		if(obj.x != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.x, writer);
		}
		if(obj.y != 0) {
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.y, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.Vector2 ReadVector2(PlayerSave.Vector2 obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.Vector2();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					obj.x = reader.ReadInt32();
					break;
				case 2:
					obj.y = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.Vector2();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteWeekendEvent(PlayerSave.WeekendEvent obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.WeekendEvent)) ThrowUnexpectedSubtype(typeof(PlayerSave.WeekendEvent), obj.GetType());
		if(obj.name != null && obj.name != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.name, writer);
		}
		if(obj.pointsCollectedLast != 0f) {
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.pointsCollectedLast, writer);
		}
		if(obj.pointsCollected != 0f) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(obj.pointsCollected, writer);
		}
		foreach(var item in obj.rewardCollected) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(item, writer);
		}
		if(obj.isEnabled) {
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(true, writer);
		}
		if(obj.startTime != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.startTime, writer);
		}
		if(obj.endTime != 0) {
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt64(obj.endTime, writer);
		}
		if(obj.timeZone != 0) {
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.timeZone, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.WeekendEvent ReadWeekendEvent(PlayerSave.WeekendEvent obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.WeekendEvent();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var name = reader.ReadString();
					if(name != null) obj.name = name;
					break;
				case 2:
					obj.pointsCollectedLast = reader.ReadSingle();
					break;
				case 3:
					obj.pointsCollected = reader.ReadSingle();
					break;
				case 4:
					if(reader.WireType == WireType.String) {
						var packed = ProtoReader.StartSubItem(reader);
						while(ProtoReader.HasSubValue(WireType.Variant, reader)) obj.rewardCollected.Add(reader.ReadBoolean());
						ProtoReader.EndSubItem(packed, reader);
					} else {
						do obj.rewardCollected.Add(reader.ReadBoolean());
						while(reader.TryReadFieldHeader(4));
					}
					break;
				case 5:
					obj.isEnabled = reader.ReadBoolean();
					break;
				case 6:
					obj.startTime = reader.ReadInt64();
					break;
				case 7:
					obj.endTime = reader.ReadInt64();
					break;
				case 8:
					obj.timeZone = reader.ReadInt32();
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.WeekendEvent();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void WriteWeekendEvents(PlayerSave.WeekendEvents obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(PlayerSave.WeekendEvents)) ThrowUnexpectedSubtype(typeof(PlayerSave.WeekendEvents), obj.GetType());
		if(obj.currentEvent != null && obj.currentEvent != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.currentEvent, writer);
		}
		foreach(var item in obj.events) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			var token = ProtoWriter.StartSubItem(item, writer);
			WriteWeekendEvent(item, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static PlayerSave.WeekendEvents ReadWeekendEvents(PlayerSave.WeekendEvents obj, ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = new PlayerSave.WeekendEvents();
				ProtoReader.NoteObject(obj, reader);
			}
			switch(fieldNumber) {
				case 1:
					var currentEvent = reader.ReadString();
					if(currentEvent != null) obj.currentEvent = currentEvent;
					break;
				case 2:
					do {
						var token2 = ProtoReader.StartSubItem(reader);
						obj.events.Add(ReadWeekendEvent(null, reader));
						ProtoReader.EndSubItem(token2, reader);
					} while(reader.TryReadFieldHeader(2));
					break;
				default:
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if(obj == null) {
			obj = new PlayerSave.WeekendEvents();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
}
