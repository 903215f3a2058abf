using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using AppProtos;


public sealed partial class MySerializer : TypeModel
{
	/// <summary>
	/// Writes field 1 for payloadSecurity and field 2 for socialIds. A null field produces no
	/// bytes, so a reader leaves that member at whatever the new instance holds.
	/// </summary>
	private static void WriteFindZenmetorIdsRequest(FindZenmetorIdsRequest message, ProtoWriter writer)
	{
		// The check is on the exact type, so a subclass instance is rejected. Its extra members
		// would otherwise be dropped without notice.
		if (message.GetType() != typeof(FindZenmetorIdsRequest))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindZenmetorIdsRequest), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			// Field 1 is length-delimited, so its tag byte is (1 << 3) | 2 = 0x0A.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// The token records where the length prefix belongs. EndSubItem must receive this same
			// token once the nested write finishes, or the prefix and the nesting depth go wrong.
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		List<SocialId> socialIds = message.socialIds;
		if (socialIds == null)
		{
		}
		else
		{
			List<SocialId> items = socialIds;
			// The list is repeated and not packed: each element gets its own field-2 header. For
			// example, two SocialIds produce two separate 0x12 tags, each followed by a
			// length-prefixed body.
			foreach (SocialId item in items)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
				WriteSocialId(item, writer);
				ProtoWriter.EndSubItem(itemToken, writer);
			}
		}
		// Extension data goes last, after the known fields. Unknown fields captured by a previous
		// Read therefore survive a round trip.
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Merges wire data into the message passed in. When that is null, a new instance is created
	/// when the first field is seen, or at the end if none is seen. The merged or created instance
	/// is returned.
	/// </summary>
	private static FindZenmetorIdsRequest ReadFindZenmetorIdsRequest(FindZenmetorIdsRequest message, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, and that ends
		// the loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			SubItemToken token;
			if (field == 1)
			{
				// The instance is created lazily. NoteObject registers it with the reader before
				// any nested read runs, which the reader's object tracking needs.
				if (((object)message) == null)
				{
					FindZenmetorIdsRequest created = new FindZenmetorIdsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// The current value is passed in so that a second field-1 occurrence merges into
				// the first instead of replacing it, which follows protobuf merge rules.
				PayloadSecurity currentSecurity = message.payloadSecurity;
				token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				// Only a non-null result overwrites the member, so an existing value is never
				// cleared here.
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindZenmetorIdsRequest created = new FindZenmetorIdsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<SocialId> socialIds = message.socialIds;
				if (socialIds == null)
				{
					socialIds = new List<SocialId>();
				}
				// The field number is captured so that following entries with the same number can
				// be pulled in without going back to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<SocialId> target = socialIds;
					token = ProtoReader.StartSubItem(reader);
					// Null is passed, so each list entry is built as a fresh SocialId and never
					// merged with an earlier one.
					SocialId item = ReadSocialId(null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// Any field number other than 1 or 2 ends up here. The raw field is stored on the
			// message instead of being skipped.
			if (((object)message) == null)
			{
				FindZenmetorIdsRequest created = new FindZenmetorIdsRequest();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		// A zero-length message never yields null: with no fields read, a fresh empty instance is
		// created and registered.
		if (((object)message) == null)
		{
			FindZenmetorIdsRequest created = new FindZenmetorIdsRequest();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// Same layout as the request, plus an Error sub-message as field 2 and the repeated
	/// socialIdZenmetorIds as field 3.
	/// </summary>
	private static void WriteFindZenmetorIdsResponse(FindZenmetorIdsResponse message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindZenmetorIdsResponse))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindZenmetorIdsResponse), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = message.error;
		if (error == null)
		{
		}
		else
		{
			// Field 2 is length-delimited: tag (2 << 3) | 2 = 0x12.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<SocialIdZenmetorId> socialIdZenmetorIds = message.socialIdZenmetorIds;
		if (socialIdZenmetorIds == null)
		{
		}
		else
		{
			List<SocialIdZenmetorId> items = socialIdZenmetorIds;
			foreach (SocialIdZenmetorId item in items)
			{
				// Every entry repeats tag (3 << 3) | 2 = 0x1A, so three entries mean three
				// headers.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
				WriteSocialIdZenmetorId(item, writer);
				ProtoWriter.EndSubItem(itemToken, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads fields 1 to 3 with the same lazy-creation and merge rules as
	/// ReadFindZenmetorIdsRequest. Unknown fields go to extension data.
	/// </summary>
	private static FindZenmetorIdsResponse ReadFindZenmetorIdsResponse(FindZenmetorIdsResponse message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			SubItemToken token;
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindZenmetorIdsResponse created = new FindZenmetorIdsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindZenmetorIdsResponse created = new FindZenmetorIdsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				Error currentError = message.error;
				token = ProtoReader.StartSubItem(reader);
				// Passing the existing Error lets a repeated field 2 merge into one object instead
				// of keeping only the last one.
				Error readError = ReadError(currentError, reader);
				ProtoReader.EndSubItem(token, reader);
				Error error = readError;
				if ((object)error != null)
					message.error = error;
				continue;
			}
			else if (field == 3)
			{
				if (((object)message) == null)
				{
					FindZenmetorIdsResponse created = new FindZenmetorIdsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<SocialIdZenmetorId> socialIdZenmetorIds = message.socialIdZenmetorIds;
				if (socialIdZenmetorIds == null)
				{
					socialIdZenmetorIds = new List<SocialIdZenmetorId>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<SocialIdZenmetorId> target = socialIdZenmetorIds;
					token = ProtoReader.StartSubItem(reader);
					// Each entry is read into a new instance, because null is passed as the
					// target.
					SocialIdZenmetorId item = ReadSocialIdZenmetorId(null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (((object)message) == null)
			{
				FindZenmetorIdsResponse created = new FindZenmetorIdsResponse();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindZenmetorIdsResponse created = new FindZenmetorIdsResponse();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// The request carries payloadSecurity as field 1 and a single zenmetorId string as field 2.
	/// </summary>
	private static void WriteFindUserActiveAlbumsRequest(FindUserActiveAlbumsRequest message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserActiveAlbumsRequest))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserActiveAlbumsRequest), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		string zenmetorId = message.zenmetorId;
		// Null and the empty string both produce no bytes, so after a round trip a reader cannot
		// tell them apart.
		if (zenmetorId == null)
		{
		}
		else if(zenmetorId != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// WriteString writes the text length-prefixed, under the field-2 header written just
			// before it.
			ProtoWriter.WriteString(zenmetorId, writer);
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads payloadSecurity (field 1) and zenmetorId (field 2). Any other field is kept as
	/// extension data.
	/// </summary>
	private static FindUserActiveAlbumsRequest ReadFindUserActiveAlbumsRequest(FindUserActiveAlbumsRequest message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindUserActiveAlbumsRequest created = new FindUserActiveAlbumsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindUserActiveAlbumsRequest created = new FindUserActiveAlbumsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// If field 2 appears several times, each occurrence overwrites the previous one,
				// so the last value wins.
				string zenmetorId = reader.ReadString();
				if (((object)zenmetorId) != null)
					message.zenmetorId = zenmetorId;
				continue;
			}
			if (((object)message) == null)
			{
				FindUserActiveAlbumsRequest created = new FindUserActiveAlbumsRequest();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindUserActiveAlbumsRequest created = new FindUserActiveAlbumsRequest();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// Response layout: payloadSecurity is field 1, the Error is field 2, and each Album is a
	/// separate field-3 entry.
	/// </summary>
	private static void WriteFindUserActiveAlbumsResponse(FindUserActiveAlbumsResponse message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserActiveAlbumsResponse))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserActiveAlbumsResponse), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = message.error;
		if (error == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<Album> albums = message.albums;
		if (albums == null)
		{
		}
		else
		{
			List<Album> items = albums;
			foreach (Album item in items)
			{
				// Albums are written in list order. The do/while loop in the reader appends them
				// in the same order.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
				WriteAlbum(item, writer);
				ProtoWriter.EndSubItem(itemToken, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Mirrors WriteFindUserActiveAlbumsResponse. The sub-messages for fields 1 and 2 merge into
	/// any existing values, and albums are read one sub-item per entry.
	/// </summary>
	private static FindUserActiveAlbumsResponse ReadFindUserActiveAlbumsResponse(FindUserActiveAlbumsResponse message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			SubItemToken token;
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindUserActiveAlbumsResponse created = new FindUserActiveAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindUserActiveAlbumsResponse created = new FindUserActiveAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				Error currentError = message.error;
				token = ProtoReader.StartSubItem(reader);
				Error readError = ReadError(currentError, reader);
				ProtoReader.EndSubItem(token, reader);
				Error error = readError;
				// An Error result of null leaves message.error untouched.
				if ((object)error != null)
					message.error = error;
				continue;
			}
			else if (field == 3)
			{
				if (((object)message) == null)
				{
					FindUserActiveAlbumsResponse created = new FindUserActiveAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<Album> albums = message.albums;
				if (albums == null)
				{
					albums = new List<Album>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Album> target = albums;
					token = ProtoReader.StartSubItem(reader);
					// Every Album starts from null, so entries never share state with each other.
					Album item = ReadAlbum(null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (((object)message) == null)
			{
				FindUserActiveAlbumsResponse created = new FindUserActiveAlbumsResponse();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindUserActiveAlbumsResponse created = new FindUserActiveAlbumsResponse();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// The wire layout is the same as FindUserActiveAlbumsRequest: optional payloadSecurity as
	/// field 1, and zenmetorId as field 2 only when it is non-empty.
	/// </summary>
	private static void WriteFindUserAlbumsRequest(FindUserAlbumsRequest message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserAlbumsRequest))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserAlbumsRequest), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		string zenmetorId = message.zenmetorId;
		// An empty string is treated like null and writes nothing.
		if (zenmetorId == null)
		{
		}
		else if(zenmetorId != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(zenmetorId, writer);
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// The rules match ReadFindUserActiveAlbumsRequest. A non-null message passed in is filled in
	/// place and returned.
	/// </summary>
	private static FindUserAlbumsRequest ReadFindUserAlbumsRequest(FindUserAlbumsRequest message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindUserAlbumsRequest created = new FindUserAlbumsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindUserAlbumsRequest created = new FindUserAlbumsRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				// The string is read directly: ReadString consumes the length prefix itself, so no
				// sub-item token is needed.
				string zenmetorId = reader.ReadString();
				if (((object)zenmetorId) != null)
					message.zenmetorId = zenmetorId;
				continue;
			}
			if (((object)message) == null)
			{
				FindUserAlbumsRequest created = new FindUserAlbumsRequest();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindUserAlbumsRequest created = new FindUserAlbumsRequest();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// Writes the same field numbers and wire types as WriteFindUserActiveAlbumsResponse, with
	/// Albums under field 3.
	/// </summary>
	private static void WriteFindUserAlbumsResponse(FindUserAlbumsResponse message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserAlbumsResponse))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserAlbumsResponse), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = message.error;
		if (error == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<Album> albums = message.albums;
		if (albums == null)
		{
		}
		else
		{
			List<Album> items = albums;
			foreach (Album item in items)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
				WriteAlbum(item, writer);
				ProtoWriter.EndSubItem(itemToken, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Decodes what WriteFindUserAlbumsResponse produces. Fields 1 and 2 are merged sub-messages,
	/// and field 3 is a repeated Album run.
	/// </summary>
	private static FindUserAlbumsResponse ReadFindUserAlbumsResponse(FindUserAlbumsResponse message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			SubItemToken token;
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindUserAlbumsResponse created = new FindUserAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindUserAlbumsResponse created = new FindUserAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				Error currentError = message.error;
				token = ProtoReader.StartSubItem(reader);
				Error readError = ReadError(currentError, reader);
				ProtoReader.EndSubItem(token, reader);
				Error error = readError;
				if ((object)error != null)
					message.error = error;
				continue;
			}
			else if (field == 3)
			{
				if (((object)message) == null)
				{
					FindUserAlbumsResponse created = new FindUserAlbumsResponse();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<Album> albums = message.albums;
				if (albums == null)
				{
					albums = new List<Album>();
				}
				// The number is saved so that TryReadFieldHeader below only accepts further
				// field-3 headers.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Album> target = albums;
					token = ProtoReader.StartSubItem(reader);
					// EndSubItem after this call checks that the nested read stopped exactly at
					// the Album's length boundary.
					Album item = ReadAlbum(null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (((object)message) == null)
			{
				FindUserAlbumsResponse created = new FindUserAlbumsResponse();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindUserAlbumsResponse created = new FindUserAlbumsResponse();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// Writes payloadSecurity as field 1 and each zenmetorIds string as its own field-2 entry, with
	/// no sub-item wrapping.
	/// </summary>
	private static void WriteFindUserBaseInfoRequest(FindUserBaseInfoRequest message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserBaseInfoRequest))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserBaseInfoRequest), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		List<string> zenmetorIds = message.zenmetorIds;
		if (zenmetorIds == null)
		{
		}
		else
		{
			List<string> items = zenmetorIds;
			// Each string gets its own header: the list ["a", "b"] becomes 0x12 0x01 'a' 0x12 0x01
			// 'b'. Unlike the single-string fields above, empty entries are not skipped here.
			foreach (string item in items)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(item, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}
	/// <summary>
	/// Reads field 1 as a merged PayloadSecurity and field 2 as repeated strings. Other fields are
	/// stored as extension data.
	/// </summary>
	private static FindUserBaseInfoRequest ReadFindUserBaseInfoRequest(FindUserBaseInfoRequest message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (((object)message) == null)
				{
					FindUserBaseInfoRequest created = new FindUserBaseInfoRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				PayloadSecurity currentSecurity = message.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				PayloadSecurity readSecurity = ReadPayloadSecurity(currentSecurity, reader);
				ProtoReader.EndSubItem(token, reader);
				PayloadSecurity security = readSecurity;
				if ((object)security != null)
					message.payloadSecurity = security;
				continue;
			}
			else if (field == 2)
			{
				if (((object)message) == null)
				{
					FindUserBaseInfoRequest created = new FindUserBaseInfoRequest();
					ProtoReader.NoteObject(created, reader);
					message = created;
				}
				List<string> zenmetorIds = message.zenmetorIds;
				if (zenmetorIds == null)
				{
					zenmetorIds = new List<string>();
				}
				// Consecutive field-2 strings are collected in one pass, because
				// TryReadFieldHeader only accepts this field number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					// No StartSubItem is used, because a string is length-delimited on its own.
					zenmetorIds.Add(reader.ReadString());
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (((object)message) == null)
			{
				FindUserBaseInfoRequest created = new FindUserBaseInfoRequest();
				ProtoReader.NoteObject(created, reader);
				message = created;
			}
			reader.AppendExtensionData(message);
		}
		if (((object)message) == null)
		{
			FindUserBaseInfoRequest created = new FindUserBaseInfoRequest();
			ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
	/// <summary>
	/// Response layout: payloadSecurity is field 1, the Error is field 2, and each UserBaseInfo is
	/// a separate length-delimited field-3 entry.
	/// </summary>
	private static void WriteFindUserBaseInfoResponse(FindUserBaseInfoResponse message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(FindUserBaseInfoResponse))
			TypeModel.ThrowUnexpectedSubtype(typeof(FindUserBaseInfoResponse), message.GetType());
		PayloadSecurity security = message.payloadSecurity;
		if (security == null)
		{
		}
		else
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken securityToken = ProtoWriter.StartSubItem(security, writer);
			WritePayloadSecurity(security, writer);
			ProtoWriter.EndSubItem(securityToken, writer);
		}
		Error error = message.error;
		if (error == null)
		{
		}
		else
		{
			// The Error body is wrapped in a sub-item so that its length prefix is written after
			// WriteError returns.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken errorToken = ProtoWriter.StartSubItem(error, writer);
			WriteError(error, writer);
			ProtoWriter.EndSubItem(errorToken, writer);
		}
		List<UserBaseInfo> userBaseInfos = message.userBaseInfos;
		if (userBaseInfos == null)
		{
		}
		else
		{
			List<UserBaseInfo> items = userBaseInfos;
			// List order is kept on the wire, one 0x1A header per UserBaseInfo.
			foreach (UserBaseInfo item in items)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				// The token must be closed by the matching EndSubItem before the next element
				// starts, or the nested lengths overlap.
				SubItemToken itemToken = ProtoWriter.StartSubItem(item, writer);
				WriteUserBaseInfo(item, writer);
				ProtoWriter.EndSubItem(itemToken, writer);
			}
		}
		// Unknown fields captured when the message was read are written back after field 3.
		ProtoWriter.AppendExtensionData(message, writer);
	}
}
