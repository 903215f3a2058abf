/*
 * Converts three notification message types to and from protobuf wire format: server-specific
 * gems, server-specific gift and user album broadcast. Each type has one write method and one read
 * method on this partial TypeModel. Each writer checks the exact runtime type, emits every
 * non-default field in ascending field-number order, then re-emits any unknown fields kept from an
 * earlier read. Each reader loops over field headers until none are left, dispatches on the field
 * number, creates its target object when the first field arrives, and stores unrecognised fields
 * as extension data. Field numbers differ between the three types, so each writer and its reader
 * must be changed together.
 */
using System;
using AppProtos;
public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
{
#pragma warning disable 1591, 0612, 3021
	/// <summary>
	/// Serialises a gems notification as fields 1 to 14. obj must be non-null because GetType is
	/// called on it before anything is written. Default values produce no bytes: null or empty
	/// strings, zero longs, the ORIGINAL source and null lists. A reader therefore sees them as
	/// absent and keeps whatever value its target object already holds.
	/// </summary>
	private static void WriteNotificationServerSpecificGems(global::AppProtos.NotificationServerSpecificGems obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted. A subclass instance throws here before any bytes reach
		// the writer, so no partial message is produced for it.
		if((object)obj.GetType() != typeof(global::AppProtos.NotificationServerSpecificGems)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerSpecificGems), obj.GetType());
		string id = obj.id;
		if (id != null)
		{
			// The empty check is separate from the null check, so both "" and null leave field 1
			// out, and the reader cannot tell them apart. For a non-empty id the header is the
			// single byte 10, from (1 << 3) | 2 for a length-delimited field.
			if (id != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		}
		string senderId = obj.senderId;
		if (senderId != null)
		{
			if (senderId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderId, writer);
			}
		}
		global::System.Collections.Generic.List<string> receiverIds = obj.receiverIds;
		if (receiverIds != null)
		{
// Each list entry gets its own field-3 header rather than one packed block. Entries are written
// even when they are empty strings, unlike the single string fields above. A list of two ids
// produces two header-plus-string pairs, and an empty or null list writes nothing.
foreach(var item in receiverIds)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		string message = obj.message;
		if (message != null)
		{
			if (message != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(message, writer);
			}
		}
		global::AppProtos.SourceType source = obj.source;
		// ORIGINAL counts as the default and is omitted. FOLLOWUP goes out as header byte 40, from
		// (5 << 3) | 0 for a varint, followed by the value 2. Any other value reaching the switch
		// throws through ThrowEnumException. The 1 and 2 written here must match the numbers the
		// reader's switch maps back.
		if (source != global::AppProtos.SourceType.ORIGINAL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			switch (source)
			{
				case global::AppProtos.SourceType.ORIGINAL:
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				case global::AppProtos.SourceType.FOLLOWUP:
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, source);
					break;
			}
		}
		string senderName = obj.senderName;
		if (senderName != null)
		{
			if (senderName != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderName, writer);
			}
		}
		long dateCreated = obj.dateCreated;
		// Zero means absent: a dateCreated of 0 is never written. Values are written as plain
		// varints, so a negative value such as -1 takes ten bytes on the wire.
		if (dateCreated != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
		}
		long timeToLive = obj.timeToLive;
		// Like dateCreated, a zero timeToLive is skipped, so a reader cannot tell an explicit 0
		// from a missing field.
		if (timeToLive != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
		}
		// In this type field 9 carries the currency name. In the gift and album writers field 9 is
		// giftIds and title, so field numbers are not shared across these three types.
		string CurrencyName = obj.currencyName;
		if (CurrencyName != null)
		{
			if (CurrencyName != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(CurrencyName, writer);
			}
		}
		long currencyAmount = obj.currencyAmount;
		// A currencyAmount of 0 is skipped like the other longs; any non-zero amount is written
		// under field 10 as a varint.
		if (currencyAmount != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(currencyAmount, writer);
		}
		string transactionId = obj.transactionId;
		if (transactionId != null)
		{
			if (transactionId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(transactionId, writer);
			}
		}
		string passthrough = obj.passthrough;
		if (passthrough != null)
		{
			if (passthrough != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(passthrough, writer);
			}
		}
		string title = obj.title;
		if (title != null)
		{
			if (title != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(title, writer);
			}
		}
		global::System.Collections.Generic.List<string> parameters = obj.parameters;
		if (parameters != null)
		{
// parameters is a repeated field 14 with one header per entry. The header is (14 << 3) | 2 = 114,
// which still fits in one byte because it is below 128.
foreach(var item in parameters)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		// Unknown fields captured when this object was read are appended after all known fields.
		// They survive a read-then-write round trip but move to the end of the message.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads a gems message into obj, or into a new instance when obj is null, and returns the
	/// instance it filled. Fields absent from the stream keep their prior values on a passed-in
	/// object. When a single string field's header repeats, each occurrence overwrites the last, so
	/// the final one wins.
	/// </summary>
	private static global::AppProtos.NotificationServerSpecificGems ReadNotificationServerSpecificGems(global::AppProtos.NotificationServerSpecificGems obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 when the current message has no more fields, which ends the
		// loop. Each case reads one value, or a run of list values, and then continues to the next
		// header.
		while ((num = reader.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				{
					// The instance is created when the first field arrives and is registered with
					// the reader through NoteObject before any value goes into it. Every case
					// repeats this check because any field may come first.
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					// A null result from ReadString leaves the existing id in place instead of
					// clearing it.
					if ((value = reader.ReadString()) != null) obj.id = value;
					continue;
				}
			case 2:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderId = value;
					continue;
				}
			case 3:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					global::System.Collections.Generic.List<string> list = obj.receiverIds;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// The do/while first reads the value for the header already consumed. It keeps
					// reading while the next header is also field 3, so consecutive entries are
					// gathered in one pass. A header for any other field stops the loop and is
					// handled by the outer while. Later, non-adjacent field-3 entries enter this
					// case again.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			case 4:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.message = value;
					continue;
				}
			case 5:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					// Wire values 1 and 2 map to ORIGINAL and FOLLOWUP, the reverse of the
					// writer's switch. Any other number, 0 and 3 included, goes to
					// ThrowEnumException.
					int value = reader.ReadInt32();
					global::AppProtos.SourceType source = default(global::AppProtos.SourceType);
					switch (value)
					{
						case 1:
							source = global::AppProtos.SourceType.ORIGINAL;
							break;
						case 2:
							source = global::AppProtos.SourceType.FOLLOWUP;
							break;
						default:
							reader.ThrowEnumException(typeof(global::AppProtos.SourceType), value);
							break;
					}
					obj.source = source;
					continue;
				}
			case 6:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderName = value;
					continue;
				}
			case 7:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					// No zero check on read: if a 0 is present on the wire, it overwrites the
					// current value, although the writer never emits one.
					obj.dateCreated = reader.ReadInt64();
					continue;
				}
			case 8:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					obj.timeToLive = reader.ReadInt64();
					continue;
				}
			case 9:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.currencyName = value;
					continue;
				}
			case 10:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					// The amount is read as a varint Int64 to match the writer's WriteInt64 under
					// field 10.
					obj.currencyAmount = reader.ReadInt64();
					continue;
				}
			case 11:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.transactionId = value;
					continue;
				}
			case 12:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.passthrough = value;
					continue;
				}
			case 13:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.title = value;
					continue;
				}
			case 14:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					global::System.Collections.Generic.List<string> list = obj.parameters;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// Same header-run loop as field 3, collecting consecutive field-14 strings.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			default:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
					// Any field number not handled above, such as 15, is kept as extension data on
					// obj so the writer can append it back later.
					reader.AppendExtensionData(obj);
					continue;
				}
		}
		// An empty message still yields a new instance when obj was null, so this method does not
		// return null.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGems(), reader);
		return obj;
	}
	/// <summary>
	/// Serialises a gift notification with the same rules as the gems writer but only 11 fields:
	/// giftIds is a list at 9, title is at 10 and parameters at 11. It has no currency, transaction
	/// or passthrough fields.
	/// </summary>
	private static void WriteNotificationServerSpecificGift(global::AppProtos.NotificationServerSpecificGift obj, global::ProtoBuf.ProtoWriter writer)
	{
		// Exact-type check again: a derived instance throws before anything is written.
		if((object)obj.GetType() != typeof(global::AppProtos.NotificationServerSpecificGift)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationServerSpecificGift), obj.GetType());
		string id = obj.id;
		if (id != null)
		{
			if (id != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		}
		string senderId = obj.senderId;
		if (senderId != null)
		{
			if (senderId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderId, writer);
			}
		}
		global::System.Collections.Generic.List<string> receiverIds = obj.receiverIds;
		if (receiverIds != null)
		{
foreach(var item in receiverIds)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		string message = obj.message;
		if (message != null)
		{
			if (message != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(message, writer);
			}
		}
		global::AppProtos.SourceType source = obj.source;
		// As in the gems writer, ORIGINAL is omitted and FOLLOWUP is written as 2 under field 5.
		// Any other value throws.
		if (source != global::AppProtos.SourceType.ORIGINAL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			switch (source)
			{
				case global::AppProtos.SourceType.ORIGINAL:
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				case global::AppProtos.SourceType.FOLLOWUP:
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				default:
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, source);
					break;
			}
		}
		string senderName = obj.senderName;
		if (senderName != null)
		{
			if (senderName != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderName, writer);
			}
		}
		long dateCreated = obj.dateCreated;
		if (dateCreated != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
		}
		long timeToLive = obj.timeToLive;
		if (timeToLive != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
		}
		// giftIds is repeated field 9, one header per entry, with header byte (9 << 3) | 2 = 74.
		// Empty-string entries are still written.
		global::System.Collections.Generic.List<string> giftIds = obj.giftIds;
		if (giftIds != null)
		{
foreach(var item in giftIds)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		string title = obj.title;
		if (title != null)
		{
			if (title != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(title, writer);
			}
		}
		global::System.Collections.Generic.List<string> parameters = obj.parameters;
		if (parameters != null)
		{
foreach(var item in parameters)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		// Extension data from an earlier read goes last, after field 11.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads a gift message using the same lazy creation and overwrite rules as the gems reader.
	/// Field numbers from 9 upward mean different things here than in the gems reader.
	/// </summary>
	private static global::AppProtos.NotificationServerSpecificGift ReadNotificationServerSpecificGift(global::AppProtos.NotificationServerSpecificGift obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.id = value;
					continue;
				}
			case 2:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderId = value;
					continue;
				}
			case 3:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					global::System.Collections.Generic.List<string> list = obj.receiverIds;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// Gathers a run of consecutive field-3 headers into the receiverIds list in
					// one pass.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			case 4:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.message = value;
					continue;
				}
			case 5:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					// The source mapping is as strict as in the gems reader: only 1 and 2 are
					// accepted, and any other number throws.
					int value = reader.ReadInt32();
					global::AppProtos.SourceType source = default(global::AppProtos.SourceType);
					switch (value)
					{
						case 1:
							source = global::AppProtos.SourceType.ORIGINAL;
							break;
						case 2:
							source = global::AppProtos.SourceType.FOLLOWUP;
							break;
						default:
							reader.ThrowEnumException(typeof(global::AppProtos.SourceType), value);
							break;
					}
					obj.source = source;
					continue;
				}
			case 6:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderName = value;
					continue;
				}
			case 7:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					obj.dateCreated = reader.ReadInt64();
					continue;
				}
			case 8:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					obj.timeToLive = reader.ReadInt64();
					continue;
				}
			case 9:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					global::System.Collections.Generic.List<string> list = obj.giftIds;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// Collects consecutive field-9 entries for giftIds; a different header returns
					// control to the outer loop.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			case 10:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.title = value;
					continue;
				}
			case 11:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					global::System.Collections.Generic.List<string> list = obj.parameters;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			default:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
					// Numbers 12 and above, or any other unknown field, are stored as extension
					// data rather than rejected.
					reader.AppendExtensionData(obj);
					continue;
				}
		}
		// Guarantees a non-null result even when the message held no fields at all.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationServerSpecificGift(), reader);
		return obj;
	}
	/// <summary>
	/// Serialises an album broadcast in 10 fields and has no receiver list, so message moves to
	/// field 3 and source to field 4. Unlike the other two writers, it also accepts declared
	/// SourceType members beyond ORIGINAL and FOLLOWUP.
	/// </summary>
	private static void WriteNotificationUserAlbumBroadcast(global::AppProtos.NotificationUserAlbumBroadcast obj, global::ProtoBuf.ProtoWriter writer)
	{
		if((object)obj.GetType() != typeof(global::AppProtos.NotificationUserAlbumBroadcast)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.NotificationUserAlbumBroadcast), obj.GetType());
		string id = obj.id;
		if (id != null)
		{
			if (id != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(id, writer);
			}
		}
		string senderId = obj.senderId;
		if (senderId != null)
		{
			if (senderId != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderId, writer);
			}
		}
		string message = obj.message;
		if (message != null)
		{
			if (message != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(message, writer);
			}
		}
		global::AppProtos.SourceType source = obj.source;
		// The source header here is (4 << 3) | 0 = 32, so FOLLOWUP goes out as the bytes 32 then
		// 2.
		if (source != global::AppProtos.SourceType.ORIGINAL)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			switch (source)
			{
				case global::AppProtos.SourceType.ORIGINAL:
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				case global::AppProtos.SourceType.FOLLOWUP:
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				default:
					// For any other value, Enum.IsDefined decides. A member declared on SourceType
					// is written as its numeric value, and only undeclared values throw. The gems
					// and gift writers throw for everything except the two named members.
					if (global::System.Enum.IsDefined(typeof(global::AppProtos.SourceType), source)) global::ProtoBuf.ProtoWriter.WriteInt32((int)source, writer);
					else global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, source);
					break;
			}
		}
		string senderName = obj.senderName;
		if (senderName != null)
		{
			if (senderName != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(senderName, writer);
			}
		}
		long dateCreated = obj.dateCreated;
		if (dateCreated != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(dateCreated, writer);
		}
		long timeToLive = obj.timeToLive;
		if (timeToLive != default(long))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64(timeToLive, writer);
		}
		// albumIds is repeated field 8; each entry, empty or not, gets its own header.
		global::System.Collections.Generic.List<string> albumIds = obj.albumIds;
		if (albumIds != null)
		{
foreach(var item in albumIds)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		string title = obj.title;
		if (title != null)
		{
			if (title != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(title, writer);
			}
		}
		// parameters is repeated field 10 here, not 11 or 14 as in the other writers.
		global::System.Collections.Generic.List<string> parameters = obj.parameters;
		if (parameters != null)
		{
foreach(var item in parameters)
{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item, writer);
}
		}
		// Unknown fields from an earlier read are written after field 10.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads an album broadcast, fields 1 to 10, with lazy creation, overwrite-on-repeat and
	/// extension-data capture as in the other readers.
	/// </summary>
	private static global::AppProtos.NotificationUserAlbumBroadcast ReadNotificationUserAlbumBroadcast(global::AppProtos.NotificationUserAlbumBroadcast obj, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch (num)
		{
			case 1:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.id = value;
					continue;
				}
			case 2:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderId = value;
					continue;
				}
			case 3:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.message = value;
					continue;
				}
			case 4:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					// 1 and 2 map to ORIGINAL and FOLLOWUP. Any other number is accepted when
					// Enum.IsDefined finds it among SourceType's declared values and is then cast
					// directly; otherwise it throws. So a declared value of 3 would be stored,
					// while an undeclared one is rejected.
					int value = reader.ReadInt32();
					global::AppProtos.SourceType source = default(global::AppProtos.SourceType);
					switch (value)
					{
						case 1:
							source = global::AppProtos.SourceType.ORIGINAL;
							break;
						case 2:
							source = global::AppProtos.SourceType.FOLLOWUP;
							break;
						default:
							if (global::System.Enum.IsDefined(typeof(global::AppProtos.SourceType), value)) source = (global::AppProtos.SourceType)value;
							else reader.ThrowEnumException(typeof(global::AppProtos.SourceType), value);
							break;
					}
					obj.source = source;
					continue;
				}
			case 5:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.senderName = value;
					continue;
				}
			case 6:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					obj.dateCreated = reader.ReadInt64();
					continue;
				}
			case 7:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					obj.timeToLive = reader.ReadInt64();
					continue;
				}
			case 8:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					global::System.Collections.Generic.List<string> list = obj.albumIds;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// Gathers consecutive field-8 entries for albumIds before control returns to
					// the outer loop.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			case 9:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					string value;
					if ((value = reader.ReadString()) != null) obj.title = value;
					continue;
				}
			case 10:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					global::System.Collections.Generic.List<string> list = obj.parameters;
					if (list == null) list = new global::System.Collections.Generic.List<string>();
					int fieldNumber = reader.FieldNumber;
					// Same run-reading loop for parameters under field 10.
					do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(fieldNumber));
					continue;
				}
			default:
				{
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
					// Field numbers above 10, or any other unknown number, are kept as extension
					// data for the writer to append back.
					reader.AppendExtensionData(obj);
					continue;
				}
		}
		// An empty message still produces and registers a fresh instance when none was passed in.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::AppProtos.NotificationUserAlbumBroadcast(), reader);
		return obj;
	}
#pragma warning restore 1591, 0612, 3021
}
