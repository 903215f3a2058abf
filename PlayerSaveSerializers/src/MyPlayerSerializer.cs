/*
 * Converts PlayerSave objects to and from protocol-buffer bytes using protobuf-net's ProtoWriter
 * and ProtoReader, with one static Write and Read method per message type. Each Write method
 * checks the exact runtime type, emits fields in ascending field-number order and places nested
 * messages inside length-prefixed sub-items. It then appends the unknown fields kept on the
 * object. Each Read method loops over field headers until the current sub-item or stream ends,
 * creating and registering its target object lazily, and merges the fields into it. A static table
 * gives every PlayerSave type a fixed index.
 */
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class MyPlayerSerializer : TypeModel {
 /// <summary>
 /// Maps each PlayerSave message type to a fixed index from 0 to 68. It is filled once by the
 /// static constructor, and no method here changes it afterwards.
 /// </summary>
 private static readonly Dictionary<Type, int> knownTypes;

 /// <summary>
 /// Carries no per-instance state: every read and write helper here is static, so all instances
 /// behave alike.
 /// </summary>
 public MyPlayerSerializer() {
 }

 /// <summary>
 /// Runs once, before the class is first used, so the index table is complete before any instance
 /// or static member can see it.
 /// </summary>
 static MyPlayerSerializer() {
   // Capacity 69 equals the number of entries added below (indices 0 through 68), so the
   // dictionary never has to grow. Add throws if the same type is registered twice.
   knownTypes = new Dictionary<Type, int>(69);
   knownTypes.Add(typeof(PlayerSave.ActiveCategory), 0);
   knownTypes.Add(typeof(PlayerSave.ActiveGoal), 1);
   knownTypes.Add(typeof(PlayerSave.ActiveQuest), 2);
   knownTypes.Add(typeof(PlayerSave.AlbumBackground), 3);
   knownTypes.Add(typeof(PlayerSave.AlbumCharacter), 4);
   knownTypes.Add(typeof(PlayerSave.AlbumSave), 5);
   knownTypes.Add(typeof(PlayerSave.AlbumSticker), 6);
   knownTypes.Add(typeof(PlayerSave.AlbumText), 7);
   knownTypes.Add(typeof(PlayerSave.CompletedProject), 8);
   knownTypes.Add(typeof(PlayerSave.ContactDefinition), 9);
   knownTypes.Add(typeof(PlayerSave.ContactsLists), 10);
   knownTypes.Add(typeof(PlayerSave.Customization), 11);
   knownTypes.Add(typeof(PlayerSave.EvergreenNPC), 12);
   knownTypes.Add(typeof(PlayerSave.EvergreenPromo), 13);
   knownTypes.Add(typeof(PlayerSave.GameManagerSave), 14);
   knownTypes.Add(typeof(PlayerSave.GiftToSend), 15);
   knownTypes.Add(typeof(PlayerSave.GuildApplicant), 16);
   knownTypes.Add(typeof(PlayerSave.GuildData), 17);
   knownTypes.Add(typeof(PlayerSave.IntCustomizationPair), 18);
   knownTypes.Add(typeof(PlayerSave.IntIntPair), 19);
   knownTypes.Add(typeof(PlayerSave.IntListCustomizationPair), 20);
   knownTypes.Add(typeof(PlayerSave.IntLongPair), 21);
   knownTypes.Add(typeof(PlayerSave.IntStringPair), 22);
   knownTypes.Add(typeof(PlayerSave.IntTaskSaveDataPair), 23);
   knownTypes.Add(typeof(PlayerSave.InvitedGuest), 24);
   knownTypes.Add(typeof(PlayerSave.Language), 25);
   knownTypes.Add(typeof(PlayerSave.LanguageEntry), 26);
   knownTypes.Add(typeof(PlayerSave.ListCustomizations), 27);
   knownTypes.Add(typeof(PlayerSave.ListListCustomizations), 28);
   knownTypes.Add(typeof(PlayerSave.NPCCustomizationsList), 29);
   knownTypes.Add(typeof(PlayerSave.NPCDefinition), 30);
   knownTypes.Add(typeof(PlayerSave.NPCDefinitionList), 31);
   knownTypes.Add(typeof(PlayerSave.NPCDetails), 32);
   knownTypes.Add(typeof(PlayerSave.NPCDetailsList), 33);
   knownTypes.Add(typeof(PlayerSave.NPCOwnedCustomizationsList), 34);
   knownTypes.Add(typeof(PlayerSave.OneTimeSale), 35);
   knownTypes.Add(typeof(PlayerSave.OneTimeSales), 36);
   knownTypes.Add(typeof(PlayerSave.PlayerClothingData), 37);
   knownTypes.Add(typeof(PlayerSave.PlayerCurrentClothing), 38);
   knownTypes.Add(typeof(PlayerSave.PlayerGameData), 39);
   knownTypes.Add(typeof(PlayerSave.PlayerProjectData), 40);
   knownTypes.Add(typeof(PlayerSave.ProjectDef), 41);
   knownTypes.Add(typeof(PlayerSave.ProjectInstanceBasicData), 42);
   knownTypes.Add(typeof(PlayerSave.ProjectInstanceSerializeData), 43);
   knownTypes.Add(typeof(PlayerSave.ProjectNpc), 44);
   knownTypes.Add(typeof(PlayerSave.ProjectPlacedNpc), 45);
   knownTypes.Add(typeof(PlayerSave.ProjectSaveData), 46);
   knownTypes.Add(typeof(PlayerSave.ProjectStage), 47);
   knownTypes.Add(typeof(PlayerSave.PromoProject), 48);
   knownTypes.Add(typeof(PlayerSave.QuestData), 49);
   knownTypes.Add(typeof(PlayerSave.QuestEventData), 50);
   knownTypes.Add(typeof(PlayerSave.QuestGoalData), 51);
   knownTypes.Add(typeof(PlayerSave.QuestOutcome), 52);
   knownTypes.Add(typeof(PlayerSave.QuestRewardData), 53);
   knownTypes.Add(typeof(PlayerSave.QuestSaveData), 54);
   knownTypes.Add(typeof(PlayerSave.QuestVarChangeData), 55);
   knownTypes.Add(typeof(PlayerSave.SaveGroup), 56);
   knownTypes.Add(typeof(PlayerSave.SaveSection), 57);
   knownTypes.Add(typeof(PlayerSave.SongFinishedBracketChangeMessageSaveData), 58);
   knownTypes.Add(typeof(PlayerSave.SongInfo), 59);
   knownTypes.Add(typeof(PlayerSave.SongVoteReceivedMessage), 60);
   knownTypes.Add(typeof(PlayerSave.StringStringPair), 61);
   knownTypes.Add(typeof(PlayerSave.TaskManagerSaveData), 62);
   knownTypes.Add(typeof(PlayerSave.TaskSaveData), 63);
   knownTypes.Add(typeof(PlayerSave.TweetInfo), 64);
   knownTypes.Add(typeof(PlayerSave.VariableTable), 65);
   knownTypes.Add(typeof(PlayerSave.Vector2), 66);
   knownTypes.Add(typeof(PlayerSave.WeekendEvent), 67);
   knownTypes.Add(typeof(PlayerSave.WeekendEvents), 68);
 }

 // write PlayerSave.ActiveCategory
 private static void WriteActiveCategory(PlayerSave.ActiveCategory value, ProtoWriter writer) {
   // Compares against the exact runtime type, so a subclass of ActiveCategory is rejected through
   // ThrowUnexpectedSubtype rather than written with only its base fields. Value must be non-null,
   // because GetType is called on it.
   if((object)((object)value).GetType() !=  (object)typeof(PlayerSave.ActiveCategory)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveCategory), ((object)value).GetType());
   // Zero is the protobuf default, so a zero int is left out of the output entirely. On reading,
   // an absent field leaves the member untouched.
   int maxActiveTasks = value.maxActiveTasks;
   if(maxActiveTasks != 0) {
     // The header packs the field number and wire type into one varint: (1 << 3) | 0 = 8, so
     // maxActiveTasks = 5 is written as the bytes 8, 5.
     ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
     // A negative int such as -1 is sign-extended to 64 bits and takes ten varint bytes, while
     // values from 0 to 127 take one byte.
     ProtoWriter.WriteInt32((int)maxActiveTasks, writer);
   }
   int activeCategoryId = value.activeCategoryId;
   if(activeCategoryId != 0) {
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)activeCategoryId, writer);
   }
   int activeProjectId = value.activeProjectId;
   if(activeProjectId != 0) {
     ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)activeProjectId, writer);
   }
   int activeCategoryType = value.activeCategoryType;
   if(activeCategoryType != 0) {
     ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)activeCategoryType, writer);
   }
   // A null list and an empty list both write nothing, so a reader cannot tell the two apart.
   List<PlayerSave.IntTaskSaveDataPair> taskSaveData = value.taskSaveData;
   if(taskSaveData != null) {
     List<PlayerSave.IntTaskSaveDataPair> items = taskSaveData;
     foreach(PlayerSave.IntTaskSaveDataPair intTaskSaveDataPair in items) {
       // Each element gets its own header, (5 << 3) | 2 = 42, so a list of three pairs appears as
       // three consecutive field-5 records rather than one packed block.
       ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
       // StartSubItem reserves the length prefix and EndSubItem fills it in once the nested pair
       // is written. Every start must therefore be matched by an end on the same writer before the
       // next field header.
       SubItemToken subItemToken = ProtoWriter.StartSubItem((object)intTaskSaveDataPair, writer);
       MyPlayerSerializer.WriteIntTaskSaveDataPair(intTaskSaveDataPair, writer);
       ProtoWriter.EndSubItem(subItemToken, writer);
     }
   }
   // Writes back the unknown fields the object collected during an earlier read, after all known
   // fields. Fields this code has no case for therefore survive a load-and-save round trip.
   ProtoWriter.AppendExtensionData((IExtensible)value, writer);
 }

 // read PlayerSave.ActiveCategory
 private static PlayerSave.ActiveCategory ReadActiveCategory(PlayerSave.ActiveCategory value, ProtoReader reader) {
   // Reads fields into value, or into a new object when value is null, and returns that object. A
   // non-null value is merged into rather than cleared, so members missing from the input keep
   // their current values.
   int num;
   // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which ends the
   // loop. Fields may arrive in any order.
   while ((num = reader.ReadFieldHeader()) > 0)
     switch(num) {
       case 1:
         // The object is created on the first field that needs it, not up front. The same null
         // test repeats in every case because any field can come first.
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory = new PlayerSave.ActiveCategory();
           // NoteObject hands the new instance to the reader before its fields are read, for
           // protobuf-net's object-reference tracking.
           ProtoReader.NoteObject((object)activeCategory, reader);
           value = activeCategory;
         }
         // If field 1 appears twice, each occurrence overwrites the previous one, so the last
         // value in the stream wins.
         int maxActiveTasks = reader.ReadInt32();
         value.maxActiveTasks = maxActiveTasks;
         continue;
       case 2:
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory1 = new PlayerSave.ActiveCategory();
           ProtoReader.NoteObject((object)activeCategory1, reader);
           value = activeCategory1;
         }
         int activeCategoryId = reader.ReadInt32();
         value.activeCategoryId = activeCategoryId;
         continue;
       case 3:
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory2 = new PlayerSave.ActiveCategory();
           ProtoReader.NoteObject((object)activeCategory2, reader);
           value = activeCategory2;
         }
         int activeProjectId = reader.ReadInt32();
         value.activeProjectId = activeProjectId;
         continue;
       case 4:
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory3 = new PlayerSave.ActiveCategory();
           ProtoReader.NoteObject((object)activeCategory3, reader);
           value = activeCategory3;
         }
         int activeCategoryType = reader.ReadInt32();
         value.activeCategoryType = activeCategoryType;
         continue;
       case 5:
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory4 = new PlayerSave.ActiveCategory();
           ProtoReader.NoteObject((object)activeCategory4, reader);
           value = activeCategory4;
         }
         // When a list already exists, elements are appended to it, so reading into an object that
         // already holds pairs adds to them instead of replacing them.
         List<PlayerSave.IntTaskSaveDataPair> taskSaveData = value.taskSaveData;
         if((object)taskSaveData == null) {
           List<PlayerSave.IntTaskSaveDataPair> intTaskSaveDataPairs = new List<PlayerSave.IntTaskSaveDataPair>();
           taskSaveData = intTaskSaveDataPairs;
         }
         // Saves the current field number, so the loop below keeps consuming records only while
         // the next header repeats it.
         num = reader.FieldNumber;
         // TryReadFieldHeader consumes the next header only when it has the same field number, so
         // a run of consecutive field-5 records is read in one pass. A record separated from the
         // run by other fields returns to the switch and is handled on a later pass.
         do {
           List<PlayerSave.IntTaskSaveDataPair> target = taskSaveData;
           SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
           // Passing null makes ReadIntTaskSaveDataPair start each record from no object, so every
           // record yields its own pair instance.
           PlayerSave.IntTaskSaveDataPair intTaskSaveDataPair = MyPlayerSerializer.ReadIntTaskSaveDataPair(null, reader);
           ProtoReader.EndSubItem(subItemToken, reader);
           target.Add(intTaskSaveDataPair);
         }
         while (reader.TryReadFieldHeader(num));
         continue;
       // Any field number without a case, for example 6, is stored on the object as extension data
       // through IExtensible, where the write method picks it up again.
       default:
         if((object)value == null) {
           PlayerSave.ActiveCategory activeCategory5 = new PlayerSave.ActiveCategory();
           ProtoReader.NoteObject((object)activeCategory5, reader);
           value = activeCategory5;
         }
         reader.AppendExtensionData((IExtensible)value);
         continue;
     }
   // A message with no fields, such as a zero-length sub-item, still yields a new registered
   // object, so this method never returns null.
   if((object)value == null) {
     PlayerSave.ActiveCategory activeCategory6 = new PlayerSave.ActiveCategory();
     ProtoReader.NoteObject((object)activeCategory6, reader);
     value = activeCategory6;
   }
   return value;
 }

 // write PlayerSave.ActiveGoal
 private static void WriteActiveGoal(PlayerSave.ActiveGoal value, ProtoWriter writer) {
   // Like the other writers, only the exact ActiveGoal type is accepted.
   if((object)((object)value).GetType() !=  (object)typeof(PlayerSave.ActiveGoal)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveGoal), ((object)value).GetType());
   // A null evergreenGoal writes nothing. A non-null one is written as a nested message under
   // header (1 << 3) | 2 = 10, even when all of its own fields are defaults, which gives a
   // zero-length sub-item.
   PlayerSave.QuestGoalData questGoalDatum = value.evergreenGoal;
   if(questGoalDatum != null) {
     ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
     SubItemToken subItemToken = ProtoWriter.StartSubItem((object)questGoalDatum, writer);
     MyPlayerSerializer.WriteQuestGoalData(questGoalDatum, writer);
     ProtoWriter.EndSubItem(subItemToken, writer);
   }
   int currentStatus = value.currentStatus;
   if(currentStatus != 0) {
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)currentStatus, writer);
   }
   int progressCount = value.progressCount;
   if(progressCount != 0) {
     ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)progressCount, writer);
   }
   ProtoWriter.AppendExtensionData((IExtensible)value, writer);
 }

 // read PlayerSave.ActiveGoal
 private static PlayerSave.ActiveGoal ReadActiveGoal(PlayerSave.ActiveGoal value, ProtoReader reader) {
   int num;
   while ((num = reader.ReadFieldHeader()) > 0)
     switch(num) {
       case 1:
         if((object)value == null) {
           PlayerSave.ActiveGoal activeGoal = new PlayerSave.ActiveGoal();
           ProtoReader.NoteObject((object)activeGoal, reader);
           value = activeGoal;
         }
         // The current evergreenGoal, which may be null, is handed to ReadQuestGoalData as its
         // starting object, and whatever comes back is stored.
         PlayerSave.QuestGoalData questGoalDatum = value.evergreenGoal;
         SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
         PlayerSave.QuestGoalData questGoalDatum1 = MyPlayerSerializer.ReadQuestGoalData(questGoalDatum, reader);
         ProtoReader.EndSubItem(subItemToken, reader);
         PlayerSave.QuestGoalData questGoalDatum2 = questGoalDatum1;
         // Only a non-null result replaces the member, so a null return leaves the existing goal
         // in place.
         if((object)questGoalDatum2 != null) {
           value.evergreenGoal = questGoalDatum2;
         }
         continue;
       case 2:
         if((object)value == null) {
           PlayerSave.ActiveGoal activeGoal1 = new PlayerSave.ActiveGoal();
           ProtoReader.NoteObject((object)activeGoal1, reader);
           value = activeGoal1;
         }
         int currentStatus = reader.ReadInt32();
         value.currentStatus = currentStatus;
         continue;
       case 3:
         if((object)value == null) {
           PlayerSave.ActiveGoal activeGoal2 = new PlayerSave.ActiveGoal();
           ProtoReader.NoteObject((object)activeGoal2, reader);
           value = activeGoal2;
         }
         int progressCount = reader.ReadInt32();
         value.progressCount = progressCount;
         continue;
       default:
         if((object)value == null) {
           PlayerSave.ActiveGoal activeGoal3 = new PlayerSave.ActiveGoal();
           ProtoReader.NoteObject((object)activeGoal3, reader);
           value = activeGoal3;
         }
         reader.AppendExtensionData((IExtensible)value);
         continue;
     }
   if((object)value == null) {
     PlayerSave.ActiveGoal activeGoal4 = new PlayerSave.ActiveGoal();
     ProtoReader.NoteObject((object)activeGoal4, reader);
     value = activeGoal4;
   }
   return value;
 }

 // write PlayerSave.ActiveQuest
 private static void WriteActiveQuest(PlayerSave.ActiveQuest value, ProtoWriter writer) {
   // The quest is written first and then its goals. WriteActiveGoal checks each goal's exact type,
   // so one subclassed goal throws partway through writing the quest.
   if((object)((object)value).GetType() !=  (object)typeof(PlayerSave.ActiveQuest)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.ActiveQuest), ((object)value).GetType());
   PlayerSave.QuestData questDatum = value.evergreenQuest;
   if(questDatum != null) {
     ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
     SubItemToken subItemToken = ProtoWriter.StartSubItem((object)questDatum, writer);
     MyPlayerSerializer.WriteQuestData(questDatum, writer);
     ProtoWriter.EndSubItem(subItemToken, writer);
   }
   int idHash = value.idHash;
   if(idHash != 0) {
     ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)idHash, writer);
   }
   // startTime is unsigned, so it goes through WriteUInt32 and never takes the ten-byte form of
   // negative ints. A value of 4,000,000,000 still fits in five varint bytes.
   uint startTime = value.startTime;
   if(startTime != 0) {
     ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
     ProtoWriter.WriteUInt32((uint)startTime, writer);
   }
   // Each ActiveGoal is written through WriteActiveGoal as its own field-4 record, with header (4
   // << 3) | 2 = 34.
   List<PlayerSave.ActiveGoal> activeGoals = value.activeGoals;
   if(activeGoals != null) {
     List<PlayerSave.ActiveGoal> items = activeGoals;
     foreach(PlayerSave.ActiveGoal activeGoal in items) {
       ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
       SubItemToken subItemToken1 = ProtoWriter.StartSubItem((object)activeGoal, writer);
       MyPlayerSerializer.WriteActiveGoal(activeGoal, writer);
       ProtoWriter.EndSubItem(subItemToken1, writer);
     }
   }
   ProtoWriter.AppendExtensionData((IExtensible)value, writer);
 }

 // read PlayerSave.ActiveQuest
 private static PlayerSave.ActiveQuest ReadActiveQuest(PlayerSave.ActiveQuest value, ProtoReader reader) {
   // Fields 1 and 4 nest other messages: field 1 hands the current evergreenQuest to
   // ReadQuestData, and field 4 appends goals.
   int num;
   while ((num = reader.ReadFieldHeader()) > 0)
     switch(num) {
       case 1:
         if((object)value == null) {
           PlayerSave.ActiveQuest activeQuest = new PlayerSave.ActiveQuest();
           ProtoReader.NoteObject((object)activeQuest, reader);
           value = activeQuest;
         }
         PlayerSave.QuestData questDatum = value.evergreenQuest;
         SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
         PlayerSave.QuestData questDatum1 = MyPlayerSerializer.ReadQuestData(questDatum, reader);
         ProtoReader.EndSubItem(subItemToken, reader);
         PlayerSave.QuestData questDatum2 = questDatum1;
         if((object)questDatum2 != null) {
           value.evergreenQuest = questDatum2;
         }
         continue;
       case 2:
         if((object)value == null) {
           PlayerSave.ActiveQuest activeQuest1 = new PlayerSave.ActiveQuest();
           ProtoReader.NoteObject((object)activeQuest1, reader);
           value = activeQuest1;
         }
         int idHash = reader.ReadInt32();
         value.idHash = idHash;
         continue;
       case 3:
         if((object)value == null) {
           PlayerSave.ActiveQuest activeQuest2 = new PlayerSave.ActiveQuest();
           ProtoReader.NoteObject((object)activeQuest2, reader);
           value = activeQuest2;
         }
         // Read with ReadUInt32 to match the unsigned write, so values above int.MaxValue come
         // back unchanged.
         uint startTime = reader.ReadUInt32();
         value.startTime = startTime;
         continue;
       case 4:
         if((object)value == null) {
           PlayerSave.ActiveQuest activeQuest3 = new PlayerSave.ActiveQuest();
           ProtoReader.NoteObject((object)activeQuest3, reader);
           value = activeQuest3;
         }
         // As with the task pairs in ReadActiveCategory, goals are appended to an existing list,
         // and each record starts from ReadActiveGoal(null, ...).
         List<PlayerSave.ActiveGoal> activeGoals = value.activeGoals;
         if((object)activeGoals == null) {
           List<PlayerSave.ActiveGoal> newActiveGoals = new List<PlayerSave.ActiveGoal>();
           activeGoals = newActiveGoals;
         }
         num = reader.FieldNumber;
         do {
           List<PlayerSave.ActiveGoal> target = activeGoals;
           SubItemToken subItemToken1 = ProtoReader.StartSubItem(reader);
           PlayerSave.ActiveGoal activeGoal = MyPlayerSerializer.ReadActiveGoal(null, reader);
           ProtoReader.EndSubItem(subItemToken1, reader);
           target.Add(activeGoal);
         }
         while (reader.TryReadFieldHeader(num));
         continue;
       default:
         if((object)value == null) {
           PlayerSave.ActiveQuest activeQuest4 = new PlayerSave.ActiveQuest();
           ProtoReader.NoteObject((object)activeQuest4, reader);
           value = activeQuest4;
         }
         reader.AppendExtensionData((IExtensible)value);
         continue;
     }
   if((object)value == null) {
     PlayerSave.ActiveQuest activeQuest5 = new PlayerSave.ActiveQuest();
     ProtoReader.NoteObject((object)activeQuest5, reader);
     value = activeQuest5;
   }
   return value;
 }

 // write PlayerSave.AlbumBackground
 private static void WriteAlbumBackground(PlayerSave.AlbumBackground value, ProtoWriter writer) {
   if((object)((object)value).GetType() !=  (object)typeof(PlayerSave.AlbumBackground)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumBackground), ((object)value).GetType());
   string backgroundName = value.backgroundName;
   // Null and empty strings are both skipped, so after a round trip an empty backgroundName cannot
   // be told apart from an unset one.
   if(backgroundName != null && backgroundName != "") {
     ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
     ProtoWriter.WriteString(backgroundName, writer);
   }
   float anchoredPositionX = value.anchoredPositionX;
   // The comparison treats -0f as equal to 0f, so negative zero is also skipped. NaN compares
   // unequal to 0f and is written.
   if(anchoredPositionX != 0f) {
     // Floats use wire type Fixed32, which is always four bytes. Field 2 gives the header (2 << 3)
     // | 5 = 21.
     ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(anchoredPositionX, writer);
   }
   float anchoredPositionY = value.anchoredPositionY;
   if(anchoredPositionY != 0f) {
     ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(anchoredPositionY, writer);
   }
   float sizeDeltaX = value.sizeDeltaX;
   if(sizeDeltaX != 0f) {
     ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(sizeDeltaX, writer);
   }
   float sizeDeltaY = value.sizeDeltaY;
   if(sizeDeltaY != 0f) {
     ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(sizeDeltaY, writer);
   }
   ProtoWriter.AppendExtensionData((IExtensible)value, writer);
 }

 // read PlayerSave.AlbumBackground
 private static PlayerSave.AlbumBackground ReadAlbumBackground(PlayerSave.AlbumBackground value, ProtoReader reader) {
   int num;
   while ((num = reader.ReadFieldHeader()) > 0)
     switch(num) {
       // In this message field 1 is the string name, while AlbumCharacter's strings sit at fields
       // 6 and 10, so the two layouts must not be mixed up.
       case 1:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground, reader);
           value = albumBackground;
         }
         string backgroundName = reader.ReadString();
         if(backgroundName != null) {
           value.backgroundName = backgroundName;
         }
         continue;
       case 2:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground1 = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground1, reader);
           value = albumBackground1;
         }
         // ReadSingle reads the four little-endian bytes back, which restores exactly the float
         // the writer produced.
         float anchoredPositionX = reader.ReadSingle();
         value.anchoredPositionX = anchoredPositionX;
         continue;
       case 3:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground2 = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground2, reader);
           value = albumBackground2;
         }
         float anchoredPositionY = reader.ReadSingle();
         value.anchoredPositionY = anchoredPositionY;
         continue;
       case 4:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground3 = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground3, reader);
           value = albumBackground3;
         }
         float sizeDeltaX = reader.ReadSingle();
         value.sizeDeltaX = sizeDeltaX;
         continue;
       case 5:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground4 = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground4, reader);
           value = albumBackground4;
         }
         float sizeDeltaY = reader.ReadSingle();
         value.sizeDeltaY = sizeDeltaY;
         continue;
       default:
         if((object)value == null) {
           PlayerSave.AlbumBackground albumBackground5 = new PlayerSave.AlbumBackground();
           ProtoReader.NoteObject((object)albumBackground5, reader);
           value = albumBackground5;
         }
         reader.AppendExtensionData((IExtensible)value);
         continue;
     }
   if((object)value == null) {
     PlayerSave.AlbumBackground albumBackground6 = new PlayerSave.AlbumBackground();
     ProtoReader.NoteObject((object)albumBackground6, reader);
     value = albumBackground6;
   }
   return value;
 }

 // write PlayerSave.AlbumCharacter
 private static void WriteAlbumCharacter(PlayerSave.AlbumCharacter value, ProtoWriter writer) {
   // Unlike AlbumBackground, field 1 here is anchoredPositionX rather than a name, even though
   // many members share names across the two messages.
   if((object)((object)value).GetType() !=  (object)typeof(PlayerSave.AlbumCharacter)) TypeModel.ThrowUnexpectedSubtype(typeof(PlayerSave.AlbumCharacter), ((object)value).GetType());
   float anchoredPositionX = value.anchoredPositionX;
   if(anchoredPositionX != 0f) {
     ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(anchoredPositionX, writer);
   }
   float anchoredPositionY = value.anchoredPositionY;
   if(anchoredPositionY != 0f) {
     ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(anchoredPositionY, writer);
   }
   float sizeDeltaX = value.sizeDeltaX;
   if(sizeDeltaX != 0f) {
     ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(sizeDeltaX, writer);
   }
   float sizeDeltaY = value.sizeDeltaY;
   if(sizeDeltaY != 0f) {
     ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(sizeDeltaY, writer);
   }
   float rotationZ = value.rotationZ;
   if(rotationZ != 0f) {
     ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(rotationZ, writer);
   }
   string prefabCharacterName = value.prefabCharacterName;
   if(prefabCharacterName != null && prefabCharacterName != "") {
     ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
     ProtoWriter.WriteString(prefabCharacterName, writer);
   }
   // The customizations are a nested message, written through WriteListCustomizations inside a
   // sub-item. A null reference leaves field 7 out.
   PlayerSave.ListCustomizations listCustomizations = value.characterCustomizations;
   if(listCustomizations != null) {
     ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
     SubItemToken subItemToken = ProtoWriter.StartSubItem((object)listCustomizations, writer);
     MyPlayerSerializer.WriteListCustomizations(listCustomizations, writer);
     ProtoWriter.EndSubItem(subItemToken, writer);
   }
   float scaleX = value.scaleX;
   if(scaleX != 0f) {
     ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
     ProtoWriter.WriteSingle(scaleX, writer);
   }
   int orderInLayer = value.orderInLayer;
   if(orderInLayer != 0) {
     // Field 9 with wire type Variant gives the header (9 << 3) | 0 = 72. A negative order such as
     // -1 then adds ten value bytes.
     ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
     ProtoWriter.WriteInt32((int)orderInLayer, writer);
   }
   string poseName = value.poseName;
   if(poseName != null && poseName != "") {
     // Headers for fields up to 15 fit in one byte, and field 10 encodes as (10 << 3) | 2 = 82.
     ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
     ProtoWriter.WriteString(poseName, writer);
   }
   ProtoWriter.AppendExtensionData((IExtensible)value, writer);
 }

 // read PlayerSave.AlbumCharacter
 private static PlayerSave.AlbumCharacter ReadAlbumCharacter(PlayerSave.AlbumCharacter value, ProtoReader reader) {
   int num;
   while ((num = reader.ReadFieldHeader()) > 0)
     switch(num) {
       case 1:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter, reader);
           value = albumCharacter;
         }
         float anchoredPositionX = reader.ReadSingle();
         value.anchoredPositionX = anchoredPositionX;
         continue;
       case 2:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter1 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter1, reader);
           value = albumCharacter1;
         }
         float anchoredPositionY = reader.ReadSingle();
         value.anchoredPositionY = anchoredPositionY;
         continue;
       case 3:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter2 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter2, reader);
           value = albumCharacter2;
         }
         float sizeDeltaX = reader.ReadSingle();
         value.sizeDeltaX = sizeDeltaX;
         continue;
       case 4:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter3 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter3, reader);
           value = albumCharacter3;
         }
         float sizeDeltaY = reader.ReadSingle();
         value.sizeDeltaY = sizeDeltaY;
         continue;
       case 5:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter4 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter4, reader);
           value = albumCharacter4;
         }
         float rotationZ = reader.ReadSingle();
         value.rotationZ = rotationZ;
         continue;
       case 6:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter5 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter5, reader);
           value = albumCharacter5;
         }
         string prefabCharacterName = reader.ReadString();
         if(prefabCharacterName != null) {
           value.prefabCharacterName = prefabCharacterName;
         }
         continue;
       case 7:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter6 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter6, reader);
           value = albumCharacter6;
         }
         // The existing customizations object is handed to ReadListCustomizations as its starting
         // object, and only a non-null result is stored back.
         PlayerSave.ListCustomizations listCustomization = value.characterCustomizations;
         SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
         PlayerSave.ListCustomizations listCustomization1 = MyPlayerSerializer.ReadListCustomizations(listCustomization, reader);
         ProtoReader.EndSubItem(subItemToken, reader);
         PlayerSave.ListCustomizations listCustomization2 = listCustomization1;
         if((object)listCustomization2 != null) {
           value.characterCustomizations = listCustomization2;
         }
         continue;
       case 8:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter7 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter7, reader);
           value = albumCharacter7;
         }
         float scaleX = reader.ReadSingle();
         value.scaleX = scaleX;
         continue;
       case 9:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter8 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter8, reader);
           value = albumCharacter8;
         }
         int orderInLayer = reader.ReadInt32();
         value.orderInLayer = orderInLayer;
         continue;
       case 10:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter9 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter9, reader);
           value = albumCharacter9;
         }
         string poseName = reader.ReadString();
         if(poseName != null) {
           value.poseName = poseName;
         }
         continue;
       default:
         if((object)value == null) {
           PlayerSave.AlbumCharacter albumCharacter10 = new PlayerSave.AlbumCharacter();
           ProtoReader.NoteObject((object)albumCharacter10, reader);
           value = albumCharacter10;
         }
         reader.AppendExtensionData((IExtensible)value);
         continue;
     }
   // As in the other readers, an input with no fields still produces a fresh AlbumCharacter
   // registered with the reader, so callers never receive null.
   if((object)value == null) {
     PlayerSave.AlbumCharacter albumCharacter11 = new PlayerSave.AlbumCharacter();
     ProtoReader.NoteObject((object)albumCharacter11, reader);
     value = albumCharacter11;
   }
   return value;
 }
}
