/*
 * Converts the quest part of a player save between objects in the PlayerSave namespace and the
 * protobuf wire format through protobuf-net's ProtoReader and ProtoWriter. Read methods rebuild
 * objects from field headers, and Write methods emit the same field numbers, so those numbers are
 * the contract with existing save data. A writer emits a field only when it holds a non-empty
 * string, a non-zero integer or a non-null nested object, and it wraps each nested message in a
 * length-prefixed sub-item. Data nests downward: QuestSaveData holds active quests, QuestData
 * holds goals and outcomes, and QuestOutcome holds rewards, variable changes and events. Field
 * numbers an object does not recognise are kept as extension data and written back after its known
 * fields.
 */
using System;
using PlayerSave;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;

public sealed partial class MyPlayerSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills obj from the current message, or builds a new QuestData when obj is null, and returns
	/// the filled instance. Fields may arrive in any order because each header is dispatched
	/// separately. If a scalar field appears twice, the later value overwrites the earlier one.
	/// </summary>
	private static global::PlayerSave.QuestData ReadQuestData(global::PlayerSave.QuestData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop. Inside a nested call the sub-item bounds stop it at the end of that nested
		// message rather than at the end of the stream.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// The object is created only when its first field arrives. A caller-supplied
				// instance is therefore filled in place rather than replaced, and fields missing
				// from the input keep whatever values that instance already had.
				if (obj == null)
				{
					global::PlayerSave.QuestData questData = new global::PlayerSave.QuestData();
					// Registers the new instance with the reader before any field is stored in it,
					// so the reader knows which object is under construction.
					ProtoReader.NoteObject(questData, reader);
					obj = questData;
				}
				string questName = reader.ReadString();
				// A null result leaves the existing value in place instead of clearing it.
				if (questName != null)
				{
					obj.questName = questName;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData2 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData2, reader);
					obj = questData2;
				}
				string localizedName = reader.ReadString();
				if (localizedName != null)
				{
					obj.localizedName = localizedName;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData3 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData3, reader);
					obj = questData3;
				}
				string fileName = reader.ReadString();
				if (fileName != null)
				{
					obj.fileName = fileName;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData4 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData4, reader);
					obj = questData4;
				}
				// The outcome the object already holds is passed to ReadQuestOutcome, so incoming
				// nested fields are merged into it rather than replacing it. A null current value
				// makes the callee create a fresh outcome.
				global::PlayerSave.QuestOutcome successOutcome = obj.successOutcome;
				// StartSubItem limits the reader to the length-prefixed nested message, and
				// EndSubItem must be called with the same token before the parent reads its next
				// header. Skipping either call would leave the reader at the wrong position.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				successOutcome = ReadQuestOutcome(successOutcome, reader);
				ProtoReader.EndSubItem(token, reader);
				if (successOutcome != null)
				{
					obj.successOutcome = successOutcome;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData5 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData5, reader);
					obj = questData5;
				}
				// The value is read as a varint, matching the Variant wire type a writer uses for
				// int32 fields. Negative numbers are encoded in the full ten-byte form.
				int failTime = reader.ReadInt32();
				obj.failTime = failTime;
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData6 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData6, reader);
					obj = questData6;
				}
				// Booleans arrive as varints, so 0 reads as false and any other value reads as
				// true.
				bool absoluteTime = reader.ReadBoolean();
				obj.absoluteTime = absoluteTime;
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData7 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData7, reader);
					obj = questData7;
				}
				bool hideTimer = reader.ReadBoolean();
				obj.hideTimer = hideTimer;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData8 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData8, reader);
					obj = questData8;
				}
				global::PlayerSave.QuestOutcome failOutcome = obj.failOutcome;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				failOutcome = ReadQuestOutcome(failOutcome, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (failOutcome != null)
				{
					obj.failOutcome = failOutcome;
				}
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData9 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData9, reader);
					obj = questData9;
				}
				// When the object already holds a list, new goals are appended to it rather than
				// replacing it, so existing entries are kept.
				List<QuestGoalData> list = obj.questGoals;
				if (list == null)
				{
					list = new List<QuestGoalData>();
				}
				// Each goal in a repeated field carries its own header with field number 9. The
				// do-while reads the first element, whose header the outer loop has already
				// consumed, and TryReadFieldHeader advances only when the next header also has
				// field number 9. For three goals in a row, it returns true twice and then false,
				// leaving any following header for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token3 = ProtoReader.StartSubItem(reader);
					// Null is passed, so each element starts as a new QuestGoalData and no state
					// is carried over from earlier goals.
					QuestGoalData item = ReadQuestGoalData(null, reader);
					ProtoReader.EndSubItem(token3, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestData questData10 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData10, reader);
					obj = questData10;
				}
				int priority = reader.ReadInt32();
				obj.priority = priority;
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestData questData11 = new global::PlayerSave.QuestData();
					ProtoReader.NoteObject(questData11, reader);
					obj = questData11;
				}
				// Unknown field numbers are stored with the object instead of being dropped. This
				// lets data from a different schema survive a read-and-write round trip.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// An empty message, such as a sub-item of length zero, produces no headers. A default
		// QuestData is still created here, so the method never returns null.
		if (obj == null)
		{
			global::PlayerSave.QuestData questData12 = new global::PlayerSave.QuestData();
			ProtoReader.NoteObject(questData12, reader);
			obj = questData12;
		}
		return obj;
	}

	/// <summary>
	/// Writes one QuestEventData as fields 1 and 2 followed by any preserved extension data. The
	/// caller must already have opened the sub-item that holds this message.
	/// </summary>
	private static void WriteQuestEventData(global::PlayerSave.QuestEventData obj, ProtoBuf.ProtoWriter writer)
	{
		// The field list below covers only the exact QuestEventData type. A derived instance is
		// rejected rather than written with its extra members silently lost.
		if (obj.GetType() != typeof(global::PlayerSave.QuestEventData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestEventData), obj.GetType());
		}
		string eventType = obj.eventType;
		// Null and empty strings are both left out. Reading such a message back does not touch
		// eventType, so the target keeps its prior value.
		if (eventType != null && eventType != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(eventType, writer);
		}
		List<string> eventParams = obj.eventParams;
		if (eventParams != null)
		{
			// Each parameter is written with its own field-2 header, in list order.
			// ReadQuestEventData appends them back in that same order, so parameter positions are
			// preserved across a round trip.
			using (List<string>.Enumerator enumerator = eventParams.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					ProtoWriter.WriteString(current, writer);
				}
			}
		}
		// Extension data collected by an earlier read is emitted after the known fields,
		// completing the round trip started by AppendExtensionData in the reader.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirrors WriteQuestEventData: field 1 sets eventType, repeated field 2 adds parameters, and
	/// any other field number is kept as extension data. It returns a new instance when obj is null
	/// and no field creates one.
	/// </summary>
	private static global::PlayerSave.QuestEventData ReadQuestEventData(global::PlayerSave.QuestEventData obj, ProtoBuf.ProtoReader reader)
	{
		for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					global::PlayerSave.QuestEventData questEventData = new global::PlayerSave.QuestEventData();
					ProtoReader.NoteObject(questEventData, reader);
					obj = questEventData;
				}
				{
					string eventType = reader.ReadString();
					if (eventType != null)
					{
						obj.eventType = eventType;
					}
					break;
				}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestEventData questEventData2 = new global::PlayerSave.QuestEventData();
					ProtoReader.NoteObject(questEventData2, reader);
					obj = questEventData2;
				}
				List<string> list = obj.eventParams;
				if (list == null)
				{
					list = new List<string>();
				}
				// Consecutive field-2 headers are consumed in one pass. Parameters split by
				// another field are still handled, because the outer loop reaches case 2 again and
				// appends the later ones after the earlier ones.
				int fieldNumber = reader.FieldNumber;
				do
				{
					// Parameter strings are added exactly as read, without the null check used for
					// single string fields.
					list.Add(reader.ReadString());
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestEventData questEventData3 = new global::PlayerSave.QuestEventData();
					ProtoReader.NoteObject(questEventData3, reader);
					obj = questEventData3;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestEventData questEventData4 = new global::PlayerSave.QuestEventData();
			ProtoReader.NoteObject(questEventData4, reader);
			obj = questEventData4;
		}
		return obj;
	}

	/// <summary>
	/// Writes one QuestGoalData using field numbers 1 through 11, in ascending order. Each field is
	/// skipped when it holds its empty value, so a goal with all members empty produces only its
	/// extension data.
	/// </summary>
	private static void WriteQuestGoalData(global::PlayerSave.QuestGoalData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.QuestGoalData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestGoalData), obj.GetType());
		}
		string goalName = obj.goalName;
		if (goalName != null && goalName != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(goalName, writer);
		}
		string localizedName = obj.localizedName;
		if (localizedName != null && localizedName != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(localizedName, writer);
		}
		string goalShortHand = obj.goalShortHand;
		if (goalShortHand != null && goalShortHand != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(goalShortHand, writer);
		}
		// A nested outcome is written as a length-delimited sub-item under field 4. StartSubItem
		// reserves room for the length, and EndSubItem fills it in once WriteQuestOutcome has
		// finished, so the two calls must stay paired around the nested write.
		global::PlayerSave.QuestOutcome goalCompletionOutcome = obj.goalCompletionOutcome;
		if (goalCompletionOutcome != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(goalCompletionOutcome, writer);
			WriteQuestOutcome(goalCompletionOutcome, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		string goalTypeName = obj.goalTypeName;
		if (goalTypeName != null && goalTypeName != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(goalTypeName, writer);
		}
		int goalCompletionRequirement = obj.goalCompletionRequirement;
		// Zero is omitted. For example, a requirement of 0 writes nothing, and on reading back
		// field 6 is absent, so the target keeps its existing value. A requirement of 5 writes a
		// one-byte header plus a one-byte varint.
		if (goalCompletionRequirement != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(goalCompletionRequirement, writer);
		}
		string goalHashValue = obj.goalHashValue1;
		if (goalHashValue != null && goalHashValue != "")
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(goalHashValue, writer);
		}
		string goalHashValue2 = obj.goalHashValue2;
		if (goalHashValue2 != null && goalHashValue2 != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(goalHashValue2, writer);
		}
		int goalValueRangeMin = obj.goalValueRangeMin;
		// Only zero is skipped, so negative values are written. A minimum of -1 takes ten varint
		// bytes because int32 values are sign-extended to 64 bits on the wire.
		if (goalValueRangeMin != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(goalValueRangeMin, writer);
		}
		int goalValueRangeMax = obj.goalValueRangeMax;
		if (goalValueRangeMax != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(goalValueRangeMax, writer);
		}
		int goalRevealIndex = obj.goalRevealIndex;
		if (goalRevealIndex != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt32(goalRevealIndex, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Rebuilds a QuestGoalData from the field numbers used by WriteQuestGoalData. It is called
	/// with null for each element of the goal list in ReadQuestData, and with an existing instance
	/// by any caller that wants merge behaviour.
	/// </summary>
	private static global::PlayerSave.QuestGoalData ReadQuestGoalData(global::PlayerSave.QuestGoalData obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData, reader);
					obj = questGoalData;
				}
				string goalName = reader.ReadString();
				if (goalName != null)
				{
					obj.goalName = goalName;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData2 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData2, reader);
					obj = questGoalData2;
				}
				string localizedName = reader.ReadString();
				if (localizedName != null)
				{
					obj.localizedName = localizedName;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData3 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData3, reader);
					obj = questGoalData3;
				}
				string goalShortHand = reader.ReadString();
				if (goalShortHand != null)
				{
					obj.goalShortHand = goalShortHand;
				}
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData4 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData4, reader);
					obj = questGoalData4;
				}
				// As in ReadQuestData, an outcome already on the goal is passed in and updated in
				// place. When the goal has none, the callee returns a fresh instance, which is
				// then stored.
				global::PlayerSave.QuestOutcome goalCompletionOutcome = obj.goalCompletionOutcome;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				goalCompletionOutcome = ReadQuestOutcome(goalCompletionOutcome, reader);
				ProtoReader.EndSubItem(token, reader);
				if (goalCompletionOutcome != null)
				{
					obj.goalCompletionOutcome = goalCompletionOutcome;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData5 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData5, reader);
					obj = questGoalData5;
				}
				string goalTypeName = reader.ReadString();
				if (goalTypeName != null)
				{
					obj.goalTypeName = goalTypeName;
				}
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData6 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData6, reader);
					obj = questGoalData6;
				}
				int goalCompletionRequirement = reader.ReadInt32();
				obj.goalCompletionRequirement = goalCompletionRequirement;
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData7 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData7, reader);
					obj = questGoalData7;
				}
				string goalHashValue = reader.ReadString();
				if (goalHashValue != null)
				{
					obj.goalHashValue1 = goalHashValue;
				}
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData8 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData8, reader);
					obj = questGoalData8;
				}
				string goalHashValue2 = reader.ReadString();
				if (goalHashValue2 != null)
				{
					obj.goalHashValue2 = goalHashValue2;
				}
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData9 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData9, reader);
					obj = questGoalData9;
				}
				int goalValueRangeMin = reader.ReadInt32();
				obj.goalValueRangeMin = goalValueRangeMin;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData10 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData10, reader);
					obj = questGoalData10;
				}
				int goalValueRangeMax = reader.ReadInt32();
				obj.goalValueRangeMax = goalValueRangeMax;
				break;
			}
			case 11:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData11 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData11, reader);
					obj = questGoalData11;
				}
				int goalRevealIndex = reader.ReadInt32();
				obj.goalRevealIndex = goalRevealIndex;
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestGoalData questGoalData12 = new global::PlayerSave.QuestGoalData();
					ProtoReader.NoteObject(questGoalData12, reader);
					obj = questGoalData12;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestGoalData questGoalData13 = new global::PlayerSave.QuestGoalData();
			ProtoReader.NoteObject(questGoalData13, reader);
			obj = questGoalData13;
		}
		return obj;
	}

	/// <summary>
	/// Writes the three outcome lists in field order (rewards as 1, variable changes as 2, events
	/// as 3), then extension data. Each element becomes its own length-prefixed sub-item, so an
	/// empty or null list contributes no bytes.
	/// </summary>
	private static void WriteQuestOutcome(global::PlayerSave.QuestOutcome obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.QuestOutcome))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestOutcome), obj.GetType());
		}
		List<QuestRewardData> outcomeRewards = obj.outcomeRewards;
		if (outcomeRewards != null)
		{
			foreach (QuestRewardData item in outcomeRewards)
			{
				// The Rewards field is a repeated message: one header per element, with no single
				// wrapper around the list. This is the layout the do-while loops in the readers
				// expect.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteQuestRewardData(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<QuestVarChangeData> outcomeVarChanges = obj.outcomeVarChanges;
		if (outcomeVarChanges != null)
		{
			foreach (QuestVarChangeData item2 in outcomeVarChanges)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, writer);
				WriteQuestVarChangeData(item2, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		List<QuestEventData> outcomeEvents = obj.outcomeEvents;
		if (outcomeEvents != null)
		{
			foreach (QuestEventData item3 in outcomeEvents)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(item3, writer);
				WriteQuestEventData(item3, writer);
				ProtoWriter.EndSubItem(token3, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads rewards, variable changes and events as repeated sub-messages. Each element is built
	/// by its own Read method, starting from null.
	/// </summary>
	private static global::PlayerSave.QuestOutcome ReadQuestOutcome(global::PlayerSave.QuestOutcome obj, ProtoBuf.ProtoReader reader)
	{
		for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestOutcome questOutcome = new global::PlayerSave.QuestOutcome();
					ProtoReader.NoteObject(questOutcome, reader);
					obj = questOutcome;
				}
				// An existing rewards list on the outcome is appended to, not cleared, so reading
				// into a pre-filled outcome adds to its earlier rewards.
				List<QuestRewardData> outcomeRewards = obj.outcomeRewards;
				if (outcomeRewards == null)
				{
					outcomeRewards = new List<QuestRewardData>();
				}
				// The header of the first reward has already been read by the loop condition. The
				// do-while reads that element first and then pulls any directly following field-1
				// elements.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					QuestRewardData item = ReadQuestRewardData(null, reader);
					ProtoReader.EndSubItem(token2, reader);
					outcomeRewards.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestOutcome questOutcome2 = new global::PlayerSave.QuestOutcome();
					ProtoReader.NoteObject(questOutcome2, reader);
					obj = questOutcome2;
				}
				List<QuestVarChangeData> outcomeVarChanges = obj.outcomeVarChanges;
				if (outcomeVarChanges == null)
				{
					outcomeVarChanges = new List<QuestVarChangeData>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					SubItemToken token3 = ProtoReader.StartSubItem(reader);
					QuestVarChangeData item2 = ReadQuestVarChangeData(null, reader);
					ProtoReader.EndSubItem(token3, reader);
					outcomeVarChanges.Add(item2);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestOutcome questOutcome3 = new global::PlayerSave.QuestOutcome();
					ProtoReader.NoteObject(questOutcome3, reader);
					obj = questOutcome3;
				}
				List<QuestEventData> outcomeEvents = obj.outcomeEvents;
				if (outcomeEvents == null)
				{
					outcomeEvents = new List<QuestEventData>();
				}
				int fieldNumber3 = reader.FieldNumber;
				do
				{
					SubItemToken token4 = ProtoReader.StartSubItem(reader);
					QuestEventData item3 = ReadQuestEventData(null, reader);
					ProtoReader.EndSubItem(token4, reader);
					outcomeEvents.Add(item3);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestOutcome questOutcome4 = new global::PlayerSave.QuestOutcome();
					ProtoReader.NoteObject(questOutcome4, reader);
					obj = questOutcome4;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestOutcome questOutcome5 = new global::PlayerSave.QuestOutcome();
			ProtoReader.NoteObject(questOutcome5, reader);
			obj = questOutcome5;
		}
		return obj;
	}

	/// <summary>
	/// Writes a reward as an identifier string in field 1 and an amount varint in field 2. An empty
	/// identifier and a zero amount are omitted.
	/// </summary>
	private static void WriteQuestRewardData(global::PlayerSave.QuestRewardData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.QuestRewardData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestRewardData), obj.GetType());
		}
		string rewardId = obj.rewardId;
		if (rewardId != null && rewardId != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(rewardId, writer);
		}
		int rewardAmount = obj.rewardAmount;
		if (rewardAmount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rewardAmount, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads a reward from fields 1 and 2. A negative amount written by WriteQuestRewardData reads
	/// back as the same int32 value, because the sign-extended varint is truncated back to 32 bits.
	/// </summary>
	private static global::PlayerSave.QuestRewardData ReadQuestRewardData(global::PlayerSave.QuestRewardData obj, ProtoBuf.ProtoReader reader)
	{
		for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestRewardData questRewardData = new global::PlayerSave.QuestRewardData();
					ProtoReader.NoteObject(questRewardData, reader);
					obj = questRewardData;
				}
				string rewardId = reader.ReadString();
				if (rewardId != null)
				{
					obj.rewardId = rewardId;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestRewardData questRewardData2 = new global::PlayerSave.QuestRewardData();
					ProtoReader.NoteObject(questRewardData2, reader);
					obj = questRewardData2;
				}
				int rewardAmount = reader.ReadInt32();
				obj.rewardAmount = rewardAmount;
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestRewardData questRewardData3 = new global::PlayerSave.QuestRewardData();
					ProtoReader.NoteObject(questRewardData3, reader);
					obj = questRewardData3;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestRewardData questRewardData4 = new global::PlayerSave.QuestRewardData();
			ProtoReader.NoteObject(questRewardData4, reader);
			obj = questRewardData4;
		}
		return obj;
	}

	/// <summary>
	/// Writes every active quest as a separate field-1 sub-message, with WriteActiveQuest producing
	/// the body of each. A null list writes nothing apart from extension data.
	/// </summary>
	private static void WriteQuestSaveData(global::PlayerSave.QuestSaveData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.QuestSaveData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestSaveData), obj.GetType());
		}
		List<ActiveQuest> activeQuests = obj.activeQuests;
		if (activeQuests != null)
		{
			foreach (ActiveQuest item in activeQuests)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteActiveQuest(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static global::PlayerSave.QuestSaveData ReadQuestSaveData(global::PlayerSave.QuestSaveData obj, ProtoBuf.ProtoReader reader)
	{
		for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
		{
			// This message has a single known field, so an if/else stands in for a switch. Any
			// header other than 1 goes to extension data.
			if (num == 1)
			{
				if (obj == null)
				{
					global::PlayerSave.QuestSaveData questSaveData = new global::PlayerSave.QuestSaveData();
					ProtoReader.NoteObject(questSaveData, reader);
					obj = questSaveData;
				}
				// New quests are appended after any entries already in the list, in the order they
				// appear in the stream.
				List<ActiveQuest> activeQuests = obj.activeQuests;
				if (activeQuests == null)
				{
					activeQuests = new List<ActiveQuest>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each active quest is read into a new object, bounded by its own sub-item
					// token.
					ActiveQuest item = ReadActiveQuest(null, reader);
					ProtoReader.EndSubItem(token, reader);
					activeQuests.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				if (obj == null)
				{
					global::PlayerSave.QuestSaveData questSaveData2 = new global::PlayerSave.QuestSaveData();
					ProtoReader.NoteObject(questSaveData2, reader);
					obj = questSaveData2;
				}
				reader.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestSaveData questSaveData3 = new global::PlayerSave.QuestSaveData();
			ProtoReader.NoteObject(questSaveData3, reader);
			obj = questSaveData3;
		}
		return obj;
	}

	/// <summary>
	/// Writes a variable change as a name in field 1, a value in field 2 and a change type in field
	/// 3, each left out when empty or zero.
	/// </summary>
	private static void WriteQuestVarChangeData(global::PlayerSave.QuestVarChangeData obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.QuestVarChangeData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.QuestVarChangeData), obj.GetType());
		}
		string variableName = obj.variableName;
		if (variableName != null && variableName != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(variableName, writer);
		}
		int variableValue = obj.variableValue;
		if (variableValue != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(variableValue, writer);
		}
		// The change type is written as a plain int32. A zero change type is indistinguishable on
		// the wire from an absent field, so readers see no difference between the two.
		int changeType = obj.changeType;
		if (changeType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(changeType, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads the three variable-change fields. As in the other readers, a duplicated scalar field
	/// keeps its last value, and unknown fields are preserved for rewriting.
	/// </summary>
	private static global::PlayerSave.QuestVarChangeData ReadQuestVarChangeData(global::PlayerSave.QuestVarChangeData obj, ProtoBuf.ProtoReader reader)
	{
		for (int num = reader.ReadFieldHeader(); num > 0; num = reader.ReadFieldHeader())
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestVarChangeData questVarChangeData = new global::PlayerSave.QuestVarChangeData();
					ProtoReader.NoteObject(questVarChangeData, reader);
					obj = questVarChangeData;
				}
				string variableName = reader.ReadString();
				if (variableName != null)
				{
					obj.variableName = variableName;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestVarChangeData questVarChangeData2 = new global::PlayerSave.QuestVarChangeData();
					ProtoReader.NoteObject(questVarChangeData2, reader);
					obj = questVarChangeData2;
				}
				int variableValue = reader.ReadInt32();
				obj.variableValue = variableValue;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					global::PlayerSave.QuestVarChangeData questVarChangeData5 = new global::PlayerSave.QuestVarChangeData();
					ProtoReader.NoteObject(questVarChangeData5, reader);
					obj = questVarChangeData5;
				}
				int changeType = reader.ReadInt32();
				obj.changeType = changeType;
				break;
			}
			default:
				if (obj == null)
				{
					global::PlayerSave.QuestVarChangeData questVarChangeData3 = new global::PlayerSave.QuestVarChangeData();
					ProtoReader.NoteObject(questVarChangeData3, reader);
					obj = questVarChangeData3;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			global::PlayerSave.QuestVarChangeData questVarChangeData4 = new global::PlayerSave.QuestVarChangeData();
			ProtoReader.NoteObject(questVarChangeData4, reader);
			obj = questVarChangeData4;
		}
		return obj;
	}

	/// <summary>
	/// Writes a save group as its name in field 1, followed by each section as a field-2
	/// sub-message produced by WriteSaveSection, then extension data.
	/// </summary>
	private static void WriteSaveGroup(global::PlayerSave.SaveGroup obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::PlayerSave.SaveGroup))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::PlayerSave.SaveGroup), obj.GetType());
		}
		string groupName = obj.groupName;
		// A group with a null or empty name writes no field 1, so a reader leaves the name at its
		// prior value.
		if (groupName != null && groupName != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(groupName, writer);
		}
		List<SaveSection> sections = obj.sections;
		if (sections != null)
		{
			// Sections are written in list order, each with its own header and length prefix, so
			// their order and count are kept on the wire.
			foreach (SaveSection item in sections)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				WriteSaveSection(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
