/*
 * Converts several request and response messages to and from the protobuf wire format, with static
 * Write and Read methods per message type inside the partial MySerializer model.
 * SaveCribItemRequest has only a reader here and SearchGuildResponse only a writer. Writers emit
 * each field under a fixed field number, skip fields that hold their default value, and finish
 * with any preserved unknown fields. Readers loop over field headers, create the target object on
 * demand, register it with NoteObject, merge nested messages into existing values and keep
 * unrecognized fields as extension data. Nested payload security, errors, rooms, albums and guilds
 * go to the matching Read and Write helpers, always bracketed by StartSubItem and EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using AppProtos;

public sealed partial class MySerializer : TypeModel
{
	/// <summary>
	/// Merges fields from the current message into obj, or into a new SaveCribItemRequest when obj
	/// is null. Field 1 is the nested payload security and field 2 a repeated Room. The object is
	/// created on the first field of any kind, so NoteObject records it before nested reads. It is
	/// created again after the loop if still null, so an empty message still yields a non-null
	/// instance.
	/// </summary>
	private static SaveCribItemRequest ReadSaveCribItemRequest(SaveCribItemRequest obj, ProtoReader protoReader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Valid field numbers are positive.
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SaveCribItemRequest(), protoReader);
				}
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				// Passing the existing value lets a repeated field 1 merge into the earlier
				// PayloadSecurity instead of replacing it. The null check keeps the old value when
				// the helper returns none.
				PayloadSecurity payloadSecurity = MySerializer.ReadPayloadSecurity(obj.payloadSecurity, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				if (payloadSecurity != null)
				{
					obj.payloadSecurity = payloadSecurity;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SaveCribItemRequest(), protoReader);
				}
				List<Room> rooms = obj.rooms ?? new List<Room>();
				// The current field number is captured so the do/while keeps consuming consecutive
				// occurrences of the same repeated field. For example, three back-to-back field-2
				// entries are read in one pass, while an occurrence after a different field starts
				// a new pass.
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					// Each element is read into a fresh Room because null is passed, so elements
					// are appended rather than merged into one another.
					Room item = MySerializer.ReadRoom(null, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					rooms.Add(item);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// Any other field number is not part of this message. AppendExtensionData keeps its
			// raw bytes on obj so a later write can emit them again.
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SaveCribItemRequest(), protoReader);
			}
			protoReader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new SaveCribItemRequest(), protoReader);
		}
		return obj;
	}

	/// <summary>
	/// Writes payload security as field 1, error as field 2 and every Room as a separate field 3
	/// entry, each length-prefixed. Null members are omitted, and an empty rooms list writes
	/// nothing.
	/// </summary>
	private static void WriteSaveCribItemResponse(SaveCribItemResponse obj, ProtoWriter protoWriter)
	{
		// Only the exact type is accepted. A derived instance reaches ThrowUnexpectedSubtype
		// before any bytes are written.
		if (obj.GetType() != typeof(SaveCribItemResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SaveCribItemResponse), obj.GetType());
		}
		PayloadSecurity payloadSecurity = obj.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			// StartSubItem and EndSubItem must stay paired around the nested write. The token ties
			// the end call to this sub-item so the writer can complete its length prefix once the
			// inner bytes are known.
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, protoWriter);
			MySerializer.WritePayloadSecurity(payloadSecurity, protoWriter);
			ProtoWriter.EndSubItem(token, protoWriter);
		}
		Error error = obj.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
			SubItemToken token2 = ProtoWriter.StartSubItem(error, protoWriter);
			MySerializer.WriteError(error, protoWriter);
			ProtoWriter.EndSubItem(token2, protoWriter);
		}
		List<Room> rooms = obj.rooms;
		if (rooms != null)
		{
			using (List<Room>.Enumerator enumerator = rooms.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Room room = enumerator.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.String, protoWriter);
					SubItemToken token3 = ProtoWriter.StartSubItem(room, protoWriter);
					MySerializer.WriteRoom(room, protoWriter);
					ProtoWriter.EndSubItem(token3, protoWriter);
				}
			}
		}
		// Unknown fields captured by an earlier read are appended last, after all known fields.
		ProtoWriter.AppendExtensionData(obj, protoWriter);
	}

	/// <summary>
	/// Uses the same read pattern as the request reader, except that field 2 is an Error merged
	/// into obj.error and rooms move to field 3. These field numbers must match
	/// WriteSaveCribItemResponse exactly for a round trip.
	/// </summary>
	private static SaveCribItemResponse ReadSaveCribItemResponse(SaveCribItemResponse obj, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SaveCribItemResponse(), protoReader);
				}
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				PayloadSecurity payloadSecurity = MySerializer.ReadPayloadSecurity(obj.payloadSecurity, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				if (payloadSecurity != null)
				{
					obj.payloadSecurity = payloadSecurity;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SaveCribItemResponse(), protoReader);
				}
				SubItemToken token2 = ProtoReader.StartSubItem(protoReader);
				Error error = MySerializer.ReadError(obj.error, protoReader);
				ProtoReader.EndSubItem(token2, protoReader);
				if (error != null)
				{
					obj.error = error;
				}
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SaveCribItemResponse(), protoReader);
				}
				List<Room> rooms = obj.rooms ?? new List<Room>();
				// As in the request reader, consecutive field-3 entries are consumed in one pass,
				// and each entry yields a new Room.
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					SubItemToken token3 = ProtoReader.StartSubItem(protoReader);
					Room item = MySerializer.ReadRoom(null, protoReader);
					ProtoReader.EndSubItem(token3, protoReader);
					rooms.Add(item);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SaveCribItemResponse(), protoReader);
			}
			protoReader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new SaveCribItemResponse(), protoReader);
		}
		return obj;
	}

	/// <summary>
	/// Writes a search query: payload security (1), search words (2), search and sort type enums (3
	/// and 4), index (5) and page size (6). Each scalar is left out when it equals its default, so
	/// a request holding only defaults plus a payload encodes just field 1.
	/// </summary>
	private static void WriteSearchAlbumsRequest(SearchAlbumsRequest obj, ProtoWriter protoWriter)
	{
		if (obj.GetType() != typeof(SearchAlbumsRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SearchAlbumsRequest), obj.GetType());
		}
		PayloadSecurity payloadSecurity = obj.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, protoWriter);
			MySerializer.WritePayloadSecurity(payloadSecurity, protoWriter);
			ProtoWriter.EndSubItem(token, protoWriter);
		}
		string searchWords = obj.searchWords;
		// Both null and the empty string count as absent, so a reader cannot tell which of the two
		// was sent.
		if (searchWords != null && searchWords != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
			ProtoWriter.WriteString(searchWords, protoWriter);
		}
		SearchType searchType = obj.seachType;
		// FriendsOnly is the default and is not written. The switch maps each other member to its
		// wire number, for example HotBeats to 2. A value outside the named members reaches
		// ThrowEnumException instead of being written.
		if (searchType != SearchType.FriendsOnly)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
			switch (searchType)
			{
			case SearchType.FriendsOnly:
				ProtoWriter.WriteInt32(0, protoWriter);
				break;
			case SearchType.SubscriptionsOnly:
				ProtoWriter.WriteInt32(1, protoWriter);
				break;
			case SearchType.HotBeats:
				ProtoWriter.WriteInt32(2, protoWriter);
				break;
			default:
				ProtoWriter.ThrowEnumException(protoWriter, searchType);
				break;
			}
		}
		SortType sortType = obj.sortType;
		// Sort order follows the same scheme: NumOfLikes is omitted, DateAdded goes out as 1 and
		// Trending as 2.
		if (sortType != SortType.NumOfLikes)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, protoWriter);
			switch (sortType)
			{
			case SortType.NumOfLikes:
				ProtoWriter.WriteInt32(0, protoWriter);
				break;
			case SortType.DateAdded:
				ProtoWriter.WriteInt32(1, protoWriter);
				break;
			case SortType.Trending:
				ProtoWriter.WriteInt32(2, protoWriter);
				break;
			default:
				ProtoWriter.ThrowEnumException(protoWriter, sortType);
				break;
			}
		}
		int index = obj.index;
		// Zero is the default index and is skipped.
		if (index != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, protoWriter);
			ProtoWriter.WriteInt32(index, protoWriter);
		}
		int pageSize = obj.pageSize;
		// The default page size here is 10 rather than zero. A pageSize of 10 produces no field 6,
		// while a value of 0 or 25 is written, e.g. 25 as a varint after header 6.
		if (pageSize != 10)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, protoWriter);
			ProtoWriter.WriteInt32(pageSize, protoWriter);
		}
		ProtoWriter.AppendExtensionData(obj, protoWriter);
	}

	/// <summary>
	/// Reads the fields produced by WriteSearchAlbumsRequest back into obj. Fields absent from the
	/// message are not assigned, so an omitted index, page size or enum leaves whatever the object
	/// already holds or its freshly constructed value.
	/// </summary>
	private static SearchAlbumsRequest ReadSearchAlbumsRequest(SearchAlbumsRequest obj, ProtoReader protoReader)
	{
		// These locals hold the last decoded enum between loop passes. Each is overwritten by its
		// switch before it is stored on obj.
		SearchType searchType = SearchType.FriendsOnly;
		SortType sortType = SortType.NumOfLikes;
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				PayloadSecurity payloadSecurity = MySerializer.ReadPayloadSecurity(obj.payloadSecurity, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				if (payloadSecurity != null)
				{
					obj.payloadSecurity = payloadSecurity;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				// A later field 2 replaces an earlier one, and a null result leaves searchWords
				// unchanged.
				string searchWords = protoReader.ReadString();
				if (searchWords != null)
				{
					obj.searchWords = searchWords;
				}
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				// Wire values 0, 1 and 2 map to FriendsOnly, SubscriptionsOnly and HotBeats. Any
				// other number, such as 7, makes ThrowEnumException raise an error instead of
				// storing an undefined enum value.
				int value = protoReader.ReadInt32();
				switch (value)
				{
				case 0:
					searchType = SearchType.FriendsOnly;
					break;
				case 1:
					searchType = SearchType.SubscriptionsOnly;
					break;
				case 2:
					searchType = SearchType.HotBeats;
					break;
				default:
					protoReader.ThrowEnumException(typeof(SearchType), value);
					break;
				}
				obj.seachType = searchType;
				continue;
			}
			if (num == 4)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				// Sort type is decoded the same way: 0 is NumOfLikes, 1 DateAdded and 2 Trending,
				// and anything else throws.
				int value = protoReader.ReadInt32();
				switch (value)
				{
				case 0:
					sortType = SortType.NumOfLikes;
					break;
				case 1:
					sortType = SortType.DateAdded;
					break;
				case 2:
					sortType = SortType.Trending;
					break;
				default:
					protoReader.ThrowEnumException(typeof(SortType), value);
					break;
				}
				obj.sortType = sortType;
				continue;
			}
			if (num == 5)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				// Index and page size are stored as read, with no range check, so a negative value
				// from the wire is accepted.
				int index = protoReader.ReadInt32();
				obj.index = index;
				continue;
			}
			if (num == 6)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
				}
				int pageSize = protoReader.ReadInt32();
				obj.pageSize = pageSize;
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
			}
			protoReader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new SearchAlbumsRequest(), protoReader);
		}
		return obj;
	}

	/// <summary>
	/// Writes payload security as field 1 and each Album as its own length-prefixed field 2 entry,
	/// in list order, followed by any preserved unknown fields.
	/// </summary>
	private static void WriteSearchAlbumsResponse(SearchAlbumsResponse obj, ProtoWriter protoWriter)
	{
		if (obj.GetType() != typeof(SearchAlbumsResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SearchAlbumsResponse), obj.GetType());
		}
		PayloadSecurity payloadSecurity = obj.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, protoWriter);
			MySerializer.WritePayloadSecurity(payloadSecurity, protoWriter);
			ProtoWriter.EndSubItem(token, protoWriter);
		}
		List<Album> albums = obj.albums;
		if (albums != null)
		{
			using (List<Album>.Enumerator enumerator = albums.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Album album = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
					SubItemToken token2 = ProtoWriter.StartSubItem(album, protoWriter);
					MySerializer.WriteAlbum(album, protoWriter);
					ProtoWriter.EndSubItem(token2, protoWriter);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, protoWriter);
	}

	/// <summary>
	/// Reads what WriteSearchAlbumsResponse writes. Each album entry is read into a new Album
	/// through ReadAlbum and collected by the repeated-field loop, while unknown fields go to
	/// extension data.
	/// </summary>
	private static SearchAlbumsResponse ReadSearchAlbumsResponse(SearchAlbumsResponse obj, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsResponse(), protoReader);
				}
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				PayloadSecurity payloadSecurity = MySerializer.ReadPayloadSecurity(obj.payloadSecurity, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				if (payloadSecurity != null)
				{
					obj.payloadSecurity = payloadSecurity;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchAlbumsResponse(), protoReader);
				}
				List<Album> albums = obj.albums ?? new List<Album>();
				// The saved number lets TryReadFieldHeader advance only while the next header is
				// again field 2. Otherwise that header is left for the outer loop.
				int fieldNumber = protoReader.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(protoReader);
					Album item = MySerializer.ReadAlbum(null, protoReader);
					ProtoReader.EndSubItem(token2, protoReader);
					albums.Add(item);
				}
				while (protoReader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SearchAlbumsResponse(), protoReader);
			}
			protoReader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new SearchAlbumsResponse(), protoReader);
		}
		return obj;
	}

	/// <summary>
	/// Writes payload security (1), limit count (2) and search key (3). A zero limit and a null or
	/// empty key are omitted.
	/// </summary>
	private static void WriteSearchGuildRequest(SearchGuildRequest obj, ProtoWriter protoWriter)
	{
		if (obj.GetType() != typeof(SearchGuildRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SearchGuildRequest), obj.GetType());
		}
		PayloadSecurity payloadSecurity = obj.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, protoWriter);
			MySerializer.WritePayloadSecurity(payloadSecurity, protoWriter);
			ProtoWriter.EndSubItem(token, protoWriter);
		}
		int limitCount = obj.limitCount;
		if (limitCount != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
			ProtoWriter.WriteInt32(limitCount, protoWriter);
		}
		string searchKey = obj.searchKey;
		if (searchKey != null && searchKey != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, protoWriter);
			ProtoWriter.WriteString(searchKey, protoWriter);
		}
		ProtoWriter.AppendExtensionData(obj, protoWriter);
	}

	/// <summary>
	/// Reads fields 1 to 3 of a guild search request into obj, creating it on demand. limitCount
	/// takes the last value read, and searchKey keeps its prior value when the string read is null.
	/// </summary>
	private static SearchGuildRequest ReadSearchGuildRequest(SearchGuildRequest obj, ProtoReader protoReader)
	{
		int num;
		while ((num = protoReader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchGuildRequest(), protoReader);
				}
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				PayloadSecurity payloadSecurity = MySerializer.ReadPayloadSecurity(obj.payloadSecurity, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				if (payloadSecurity != null)
				{
					obj.payloadSecurity = payloadSecurity;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchGuildRequest(), protoReader);
				}
				int limitCount = protoReader.ReadInt32();
				obj.limitCount = limitCount;
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					ProtoReader.NoteObject(obj = new SearchGuildRequest(), protoReader);
				}
				string searchKey = protoReader.ReadString();
				if (searchKey != null)
				{
					obj.searchKey = searchKey;
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SearchGuildRequest(), protoReader);
			}
			protoReader.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			ProtoReader.NoteObject(obj = new SearchGuildRequest(), protoReader);
		}
		return obj;
	}

	/// <summary>
	/// Writes payload security (1), each Guild as a separate field 2 entry and the result code (3),
	/// then any preserved unknown fields.
	/// </summary>
	private static void WriteSearchGuildResponse(SearchGuildResponse obj, ProtoWriter protoWriter)
	{
		if (obj.GetType() != typeof(SearchGuildResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SearchGuildResponse), obj.GetType());
		}
		PayloadSecurity payloadSecurity = obj.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, protoWriter);
			MySerializer.WritePayloadSecurity(payloadSecurity, protoWriter);
			ProtoWriter.EndSubItem(token, protoWriter);
		}
		List<Guild> guilds = obj.guilds;
		if (guilds != null)
		{
			using (List<Guild>.Enumerator enumerator = guilds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Guild guild = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, protoWriter);
					SubItemToken token2 = ProtoWriter.StartSubItem(guild, protoWriter);
					MySerializer.WriteGuild(guild, protoWriter);
					ProtoWriter.EndSubItem(token2, protoWriter);
				}
			}
		}
		GuildCode retVal = obj.retVal;
		// SUCCESS is treated as the default and omitted, so a successful response carries no field
		// 3. Wire numbers start at 1 rather than 0: SUCCESS maps to 1, UNKNOW_REQ to 2, and so on
		// up to SERVER_IS_BUSY at 24, one per listed member in order. A value not listed reaches
		// ThrowEnumException.
		if (retVal != GuildCode.SUCCESS)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
			switch (retVal)
			{
			case GuildCode.SUCCESS:
				ProtoWriter.WriteInt32(1, protoWriter);
				break;
			case GuildCode.UNKNOW_REQ:
				ProtoWriter.WriteInt32(2, protoWriter);
				break;
			case GuildCode.ILLEGAL:
				ProtoWriter.WriteInt32(3, protoWriter);
				break;
			case GuildCode.ALREADY_EXIST:
				ProtoWriter.WriteInt32(4, protoWriter);
				break;
			case GuildCode.ALREADY_IN_GUILD:
				ProtoWriter.WriteInt32(5, protoWriter);
				break;
			case GuildCode.CAN_NOT_FIND_CUR_USER:
				ProtoWriter.WriteInt32(6, protoWriter);
				break;
			case GuildCode.GUILD_NOT_EXIST:
				ProtoWriter.WriteInt32(7, protoWriter);
				break;
			case GuildCode.WAIT_FOR_APPROVED:
				ProtoWriter.WriteInt32(8, protoWriter);
				break;
			case GuildCode.NOT_IN_GUILD:
				ProtoWriter.WriteInt32(9, protoWriter);
				break;
			case GuildCode.INVALID_GUILD_NAME:
				ProtoWriter.WriteInt32(10, protoWriter);
				break;
			case GuildCode.CAN_NOT_FIND_TARGET_USER:
				ProtoWriter.WriteInt32(11, protoWriter);
				break;
			case GuildCode.TARGET_USER_NOT_IN_GUILD:
				ProtoWriter.WriteInt32(12, protoWriter);
				break;
			case GuildCode.NOT_IN_APPLICATION:
				ProtoWriter.WriteInt32(13, protoWriter);
				break;
			case GuildCode.INVALID_APPLICATION:
				ProtoWriter.WriteInt32(14, protoWriter);
				break;
			case GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT:
				ProtoWriter.WriteInt32(15, protoWriter);
				break;
			case GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED:
				ProtoWriter.WriteInt32(16, protoWriter);
				break;
			case GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED:
				ProtoWriter.WriteInt32(17, protoWriter);
				break;
			case GuildCode.MEMBER_CAN_NOT_BE_DEMOTED:
				ProtoWriter.WriteInt32(18, protoWriter);
				break;
			case GuildCode.NEED_UPDATE:
				ProtoWriter.WriteInt32(19, protoWriter);
				break;
			case GuildCode.NO_UPDATE:
				ProtoWriter.WriteInt32(20, protoWriter);
				break;
			case GuildCode.IS_BANNED:
				ProtoWriter.WriteInt32(21, protoWriter);
				break;
			case GuildCode.TARGET_USER_ALREADY_IN_GUILD:
				ProtoWriter.WriteInt32(22, protoWriter);
				break;
			case GuildCode.GUILD_IS_FULL:
				ProtoWriter.WriteInt32(23, protoWriter);
				break;
			case GuildCode.SERVER_IS_BUSY:
				ProtoWriter.WriteInt32(24, protoWriter);
				break;
			default:
				ProtoWriter.ThrowEnumException(protoWriter, retVal);
				break;
			}
		}
		ProtoWriter.AppendExtensionData(obj, protoWriter);
	}
}
