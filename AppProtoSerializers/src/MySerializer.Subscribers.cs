public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Serializes an AwardSubscriberRequest as protobuf fields: 1 is the security sub-message and 2
	/// is the currency sub-message. Each field is written only when set. Any unknown fields kept
	/// from an earlier read are appended last.
	/// </summary>
	static void WriteAwardSubscriberRequest(AppProtos.AwardSubscriberRequest obj, ProtoBuf.ProtoWriter writer) {
		// The check compares exact types, so a derived instance makes the method throw instead of
		// being written with the base layout and losing its extra members.
		if(obj.GetType() != typeof(AppProtos.AwardSubscriberRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.AwardSubscriberRequest), obj.GetType());
		// Each sub-message is written as length-delimited: a field header, then StartSubItem, the
		// nested writer and EndSubItem. EndSubItem needs the token from StartSubItem so it can
		// fill in the byte length. A null member writes nothing, so a reader sees the field as
		// absent.
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		if(obj.currency != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.currency, writer);
			WriteCurrency(obj.currency, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// This replays fields that an earlier read stored with reader.AppendExtensionData. A
		// message with fields this code does not know can therefore pass through a read and a
		// write without losing them.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns zero or less, which marks the end of the
	/// enclosing item or stream. The passed-in obj may be null. In that case the first field, or
	/// the end of input, creates a new instance, so the method returns a non-null object even for
	/// empty input.
	/// </summary>
	static AppProtos.AwardSubscriberRequest ReadAwardSubscriberRequest(AppProtos.AwardSubscriberRequest obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    // The new instance is registered with the reader through NoteObject before any field
		    // is set.
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberRequest(), reader);
			// The current value is handed to ReadPayloadSecurity so the nested reader can merge
			// into it. If field 1 appears twice, the second occurrence updates the object built by
			// the first.
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			// The result is assigned only when it is non-null, so a null return leaves the
			// existing value in place. `continue` goes straight to the next field header.
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberRequest(), reader);
			AppProtos.Currency list = obj.currency;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.Currency tmp = ReadCurrency(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.currency = tmp;} continue;
		// An unrecognised field number is stored as extension data rather than dropped. The
		// `break` leaves only the switch, so the while loop keeps reading after it.
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberRequest(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		// This line is reached when the input held no fields at all. The caller still gets an
		// empty message, never null.
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberRequest(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the award response in field order: security (1), error (2), success (3) and currency
	/// (4). This is followed by any retained extension data.
	/// </summary>
	static void WriteAwardSubscriberResponse(AppProtos.AwardSubscriberResponse obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.AwardSubscriberResponse))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.AwardSubscriberResponse), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		if(obj.error != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.error, writer);
			WriteError(obj.error, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// A bool is written only when it is true, so false and absent look the same on the wire.
		// For example, success = false writes no field 3, and a reader keeps the bool's default.
		if(default(bool) != obj.success) {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	    ProtoBuf.ProtoWriter.WriteBoolean((bool)obj.success, writer);
		}
		if(obj.currency != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.currency, writer);
			WriteCurrency(obj.currency, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Same read loop as the request, extended to four fields. Fields 1, 2 and 4 merge into
	/// existing sub-messages, and field 3 is a plain varint bool.
	/// </summary>
	static AppProtos.AwardSubscriberResponse ReadAwardSubscriberResponse(AppProtos.AwardSubscriberResponse obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
			AppProtos.Error list = obj.error;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.Error tmp = ReadError(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.error = tmp;} continue;
		case 3: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
			// Unlike the sub-message cases, the bool is assigned unconditionally. A repeated field
			// 3 therefore ends with the last value read.
			bool __value = reader.ReadBoolean();
			obj.success = __value;} continue;
		case 4: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
			AppProtos.Currency list = obj.currency;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.Currency tmp = ReadCurrency(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.currency = tmp;} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.AwardSubscriberResponse(), reader);
		return obj;
	}
	/// <summary>
	/// Writes field 1 as the security sub-message and field 2 as a string. Only a non-null,
	/// non-empty string is written.
	/// </summary>
	static void WriteCheckUserSubscrRequest(AppProtos.CheckUserSubscrRequest obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.CheckUserSubscrRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CheckUserSubscrRequest), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// Both null and "" are skipped. A value of "" therefore comes back from a read as whatever
		// default the object had, not as an empty string.
		if(obj.zenmetorId != null) {
		if(obj.zenmetorId != "") {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.ProtoWriter.WriteString((string)obj.zenmetorId, writer);
		}}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the subscription-check request. Field 1 is merged through ReadPayloadSecurity, and
	/// field 2 replaces the string.
	/// </summary>
	static AppProtos.CheckUserSubscrRequest ReadCheckUserSubscrRequest(AppProtos.CheckUserSubscrRequest obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrRequest(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrRequest(), reader);
			string __value = reader.ReadString();
			// The string is assigned only when ReadString returned non-null, so an existing value
			// survives a null result.
			if(__value != null)obj.zenmetorId = __value;} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrRequest(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrRequest(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the check response. Error (2) is a sub-message, and isSubscriber (3) is emitted only
	/// when true, so a non-subscriber result carries no field 3.
	/// </summary>
	static void WriteCheckUserSubscrResponse(AppProtos.CheckUserSubscrResponse obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.CheckUserSubscrResponse))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CheckUserSubscrResponse), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		if(obj.error != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.error, writer);
			WriteError(obj.error, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		if(default(bool) != obj.isSubscriber) {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
	    ProtoBuf.ProtoWriter.WriteBoolean((bool)obj.isSubscriber, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Mirrors WriteCheckUserSubscrResponse field by field. Reading bytes from that writer restores
	/// payloadSecurity, error and isSubscriber. The one exception is a false flag, which is never
	/// written, so the object keeps its own value.
	/// </summary>
	static AppProtos.CheckUserSubscrResponse ReadCheckUserSubscrResponse(AppProtos.CheckUserSubscrResponse obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrResponse(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrResponse(), reader);
			AppProtos.Error list = obj.error;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.Error tmp = ReadError(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.error = tmp;} continue;
		case 3: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrResponse(), reader);
			// A missing field 3 leaves isSubscriber untouched, and any field 3 present overwrites
			// it.
			bool __value = reader.ReadBoolean();
			obj.isSubscriber = __value;} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrResponse(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckUserSubscrResponse(), reader);
		return obj;
	}
	/// <summary>
	/// Writes a request whose field 2 repeats once per album id. Each entry gets its own header
	/// rather than a packed block. A list ["a","b"] becomes header 2, "a", header 2, "b".
	/// </summary>
	static void WriteCheckVotesRequest(AppProtos.CheckVotesRequest obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.CheckVotesRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CheckVotesRequest), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// Only a null list is skipped. An empty list simply writes no field 2, and each item is
		// written even when it is "".
		if(obj.albumIds != null) {
		foreach(var item in (System.Collections.Generic.List<string>)obj.albumIds)
		{
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.ProtoWriter.WriteString((string)item, writer);
		}}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the votes request. Field 2 may occur many times, and each run of consecutive field-2
	/// entries is collected inside a single pass of the case.
	/// </summary>
	static AppProtos.CheckVotesRequest ReadCheckVotesRequest(AppProtos.CheckVotesRequest obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesRequest(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesRequest(), reader);
			// Items are added to the list already on obj, so reading into an existing object
			// extends its albumIds rather than replacing it. A new list is made only when that
			// member is null.
			System.Collections.Generic.List<string> list = obj.albumIds;
			if(list == null)list = new System.Collections.Generic.List<string>();
			// The current field number is saved so the do/while can test whether the next header
			// repeats it.
			int fieldToSkip = reader.FieldNumber;
			// The first value is read before any further header is checked. TryReadFieldHeader
			// consumes the next header only when it matches fieldToSkip. For example, with headers
			// 2,2,2,3 the loop adds three strings, and field 3 is left for the outer loop.
			do {
			string __value = reader.ReadString();
			list.Add(__value);
			} while (reader.TryReadFieldHeader(fieldToSkip));} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesRequest(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesRequest(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the votes response. Security (1) and error (2) are sub-messages, and unvotedAlbumIds
	/// (3) is a repeated string with one header per item.
	/// </summary>
	static void WriteCheckVotesResponse(AppProtos.CheckVotesResponse obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.CheckVotesResponse))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CheckVotesResponse), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		if(obj.error != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.error, writer);
			WriteError(obj.error, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// The cast to List<string> means the member must hold exactly that list type for the
		// foreach to run.
		if(obj.unvotedAlbumIds != null) {
		foreach(var item in (System.Collections.Generic.List<string>)obj.unvotedAlbumIds)
		{
		    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
		    ProtoBuf.ProtoWriter.WriteString((string)item, writer);
		}}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the votes response. Fields 1 and 2 merge into existing sub-messages, and field 3
	/// gathers consecutive string entries the same way as the request's album ids.
	/// </summary>
	static AppProtos.CheckVotesResponse ReadCheckVotesResponse(AppProtos.CheckVotesResponse obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesResponse(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesResponse(), reader);
			AppProtos.Error list = obj.error;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.Error tmp = ReadError(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.error = tmp;} continue;
		case 3: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesResponse(), reader);
			// Entries are appended to the unvotedAlbumIds already present, so reading twice into
			// one object accumulates ids from both inputs.
			System.Collections.Generic.List<string> list = obj.unvotedAlbumIds;
			if(list == null)list = new System.Collections.Generic.List<string>();
			// TryReadFieldHeader(fieldToSkip) stops at the first header with a different number
			// and leaves it unread.
			int fieldToSkip = reader.FieldNumber;
			do {
			string __value = reader.ReadString();
			list.Add(__value);
			} while (reader.TryReadFieldHeader(fieldToSkip));} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesResponse(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CheckVotesResponse(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the create request: security (1), name (2), desc (3) and isPublic (4). Defaults are
	/// omitted: null or "" strings and a false flag.
	/// </summary>
	static void WriteCreateGuildRequest(AppProtos.CreateGuildRequest obj, ProtoBuf.ProtoWriter writer) {
		if(obj.GetType() != typeof(AppProtos.CreateGuildRequest))
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.CreateGuildRequest), obj.GetType());
		if(obj.payloadSecurity != null){
		    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
		    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.payloadSecurity, writer);
			WritePayloadSecurity(obj.payloadSecurity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
		// The null test comes before the "" test, so the string cast and write only run on text
		// with at least one character.
		if(obj.name != null) {
		if(obj.name != "") {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
		    ProtoBuf.ProtoWriter.WriteString((string)obj.name, writer);
		}}
		if(obj.desc != null) {
		if(obj.desc != "") {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
		    ProtoBuf.ProtoWriter.WriteString((string)obj.desc, writer);
		}}
		// Only isPublic = true reaches the wire. A request for a non-public guild carries just the
		// fields before it.
		if(default(bool) != obj.isPublic) {
		    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
	    ProtoBuf.ProtoWriter.WriteBoolean((bool)obj.isPublic, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the create request. The two strings replace their members when non-null, and the bool
	/// takes the last value read.
	/// </summary>
	static AppProtos.CreateGuildRequest ReadCreateGuildRequest(AppProtos.CreateGuildRequest obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while((fieldNumber = reader.ReadFieldHeader()) > 0) switch(fieldNumber) {
		case 1: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
			AppProtos.PayloadSecurity list = obj.payloadSecurity;
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
			AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(list, reader);
			ProtoBuf.ProtoReader.EndSubItem(token, reader);
			if(tmp != null)obj.payloadSecurity = tmp;} continue;
		case 2: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
			string __value = reader.ReadString();
			if(__value != null)obj.name = __value;} continue;
		case 3: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
			string __value = reader.ReadString();
			if(__value != null)obj.desc = __value;} continue;
		case 4: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
			// ReadBoolean reads the varint written by WriteBoolean. Field 4 is only ever written
			// for true, so reading it sets isPublic to true.
			bool __value = reader.ReadBoolean();
			obj.isPublic = __value;} continue;
		default: {
		    if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
			reader.AppendExtensionData(obj);}break;
		}
		// With an empty body, the caller still gets a fresh CreateGuildRequest registered with the
		// reader.
		if(obj==null)ProtoBuf.ProtoReader.NoteObject(obj = new AppProtos.CreateGuildRequest(), reader);
		return obj;
	}
}
