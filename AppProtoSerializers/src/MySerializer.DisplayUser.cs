/*
 * Converts the app's protocol objects to and from protobuf wire format by hand, using
 * protobuf-net's ProtoReader and ProtoWriter. Each message reader loops over field headers and
 * creates its object only when the first field arrives, or at the end if none came. It reads
 * nested messages through paired StartSubItem and EndSubItem calls that hand off to the matching
 * Read method, and keeps unrecognised fields as extension data. Each message writer first rejects
 * subclasses, then emits its known fields in ascending field number with nested messages wrapped
 * in sub-items, and finally re-emits any stored extension data. Enum values are checked against an
 * explicit list of accepted numbers in both directions, and any other number throws.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using AppProtos;

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills value from the current message, or a new Currency if value is null, and never returns
	/// null. Field 1 is the kind and field 2 the amount; any other field number is kept in
	/// extension data. If a field appears twice, the later one overwrites the earlier.
	/// </summary>
	private static AppProtos.Currency ReadCurrency(AppProtos.Currency value, ProtoBuf.ProtoReader source) {
		int fieldNumber;
		// ReadFieldHeader yields 0 at the end of the message or enclosing sub-item, which ends the
		// loop; a positive number selects one of the cases below.
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1 :
					// The object is created on the first field, so a caller-supplied instance is
					// filled in place; NoteObject registers a new instance with the reader as soon
					// as it exists.
					if(value == null) {
						AppProtos.Currency newValue = new AppProtos.Currency();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					AppProtos.Currency.CurrencyType typeValue = default(AppProtos.Currency.CurrencyType);
					int type = (int)source.ReadInt32();
					// Only wire numbers 1 to 10 are accepted. For example, 4 maps to enum value 4,
					// while 0, 11 or a negative number goes to the default branch and
					// ThrowEnumException raises an error, so type never receives an undefined
					// value.
					switch(type) {
						case (int)1: typeValue = (AppProtos.Currency.CurrencyType)1; break;
						case (int)2: typeValue = (AppProtos.Currency.CurrencyType)2; break;
						case (int)3: typeValue = (AppProtos.Currency.CurrencyType)3; break;
						case (int)4: typeValue = (AppProtos.Currency.CurrencyType)4; break;
						case (int)5: typeValue = (AppProtos.Currency.CurrencyType)5; break;
						case (int)6: typeValue = (AppProtos.Currency.CurrencyType)6; break;
						case (int)7: typeValue = (AppProtos.Currency.CurrencyType)7; break;
						case (int)8: typeValue = (AppProtos.Currency.CurrencyType)8; break;
						case (int)9: typeValue = (AppProtos.Currency.CurrencyType)9; break;
						case (int)10: typeValue = (AppProtos.Currency.CurrencyType)10; break;
						default: source.ThrowEnumException(typeof(AppProtos.Currency.CurrencyType), type); break;
					}
					value.type = typeValue;
					break;
				case 2 :
					if(value == null) {
						AppProtos.Currency newValue = new AppProtos.Currency();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					// The amount is read as a signed 64-bit integer and assigned as is, with no
					// range check, so a negative amount is kept.
					long amountValue = source.ReadInt64();
					value.amount = amountValue;
					break;
				default:
					if(value == null) {
						AppProtos.Currency newValue = new AppProtos.Currency();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					// Unrecognised field numbers are stored on the object rather than skipped, so
					// a writer that appends extension data can send them back unchanged.
					source.AppendExtensionData((ProtoBuf.IExtensible)value);
					break;
			}
		}
		// Reached when the input had no fields at all, for example an empty sub-item; the caller
		// still gets a fresh Currency rather than null.
		if(value == null) {
			AppProtos.Currency newValue = new AppProtos.Currency();
			ProtoBuf.ProtoReader.NoteObject(newValue, source);
			value = newValue;
		}
		return value;
	}
	/// <summary>
	/// Writes a bare kind as field 1 with varint wire type, the layout ReadCurrencyType expects
	/// once the caller has read that header; numbers outside 1 to 10 throw instead of being
	/// written.
	/// </summary>
	private static void WriteCurrencyType(AppProtos.Currency.CurrencyType value, ProtoBuf.ProtoWriter dest) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch(value) {
			case (AppProtos.Currency.CurrencyType)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case (AppProtos.Currency.CurrencyType)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			case (AppProtos.Currency.CurrencyType)3: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
			case (AppProtos.Currency.CurrencyType)4: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
			case (AppProtos.Currency.CurrencyType)5: ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
			case (AppProtos.Currency.CurrencyType)6: ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
			case (AppProtos.Currency.CurrencyType)7: ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
			case (AppProtos.Currency.CurrencyType)8: ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
			case (AppProtos.Currency.CurrencyType)9: ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
			case (AppProtos.Currency.CurrencyType)10: ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value); break;
		}
	}
	/// <summary>
	/// Reads one kind number from the current field and accepts only 1 to 10; result is set in
	/// every branch, and the default branch throws before its default assignment could be returned.
	/// </summary>
	private static AppProtos.Currency.CurrencyType ReadCurrencyType(AppProtos.Currency.CurrencyType value, ProtoBuf.ProtoReader source) {
		AppProtos.Currency.CurrencyType result;
		int type = (int)source.ReadInt32();
		switch(type) {
			case (int)1: result = (AppProtos.Currency.CurrencyType)1; break;
			case (int)2: result = (AppProtos.Currency.CurrencyType)2; break;
			case (int)3: result = (AppProtos.Currency.CurrencyType)3; break;
			case (int)4: result = (AppProtos.Currency.CurrencyType)4; break;
			case (int)5: result = (AppProtos.Currency.CurrencyType)5; break;
			case (int)6: result = (AppProtos.Currency.CurrencyType)6; break;
			case (int)7: result = (AppProtos.Currency.CurrencyType)7; break;
			case (int)8: result = (AppProtos.Currency.CurrencyType)8; break;
			case (int)9: result = (AppProtos.Currency.CurrencyType)9; break;
			case (int)10: result = (AppProtos.Currency.CurrencyType)10; break;
			default: source.ThrowEnumException(typeof(AppProtos.Currency.CurrencyType), type); result = default(AppProtos.Currency.CurrencyType); break;
		}
		return result;
	}
	/// <summary>
	/// Writes each element of entries as field 1, one length-delimited sub-message per entry in
	/// list order, then appends any kept unknown fields. A null entries list writes no field 1,
	/// which reads back as no entries.
	/// </summary>
	private static void WriteDataMap(AppProtos.DataMap value, ProtoBuf.ProtoWriter dest) {
		// Only an exact DataMap is accepted; an instance of a derived type throws here before
		// anything is written to dest.
		if(value.GetType() != typeof(AppProtos.DataMap)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.DataMap), value.GetType());
		{
			List<AppProtos.MapEntry> list = value.entries;
			if(list != null) {
				// count is taken once before the loop, so the list must not change length while it
				// is being written.
				for(int i = 0, count = list.Count ; i < count ; ++i) {
					AppProtos.MapEntry listValue = (AppProtos.MapEntry)list[i];
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					// The token from StartSubItem must be handed back to EndSubItem after the
					// entry is written, which closes the length-delimited frame around that entry.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(listValue, dest);
					WriteMapEntry(listValue, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		// Extension data goes last, after the known fields, so unknown fields kept by ReadDataMap
		// are re-emitted after the entries.
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)value, dest);
	}
	/// <summary>
	/// Reads repeated field 1 as MapEntry sub-messages, each decoded by ReadMapEntry, and keeps
	/// other fields as extension data; like the other readers, it returns a new DataMap when value
	/// is null.
	/// </summary>
	private static AppProtos.DataMap ReadDataMap(AppProtos.DataMap value, ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1 :
					if(value == null) {
						AppProtos.DataMap newValue = new AppProtos.DataMap();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					List<AppProtos.MapEntry> list = value.entries;
					if(list == null) list = new List<AppProtos.MapEntry>();
					int field = source.FieldNumber;
					// The do-while consumes a run of consecutive field 1 headers in one pass.
					// TryReadFieldHeader advances only when the next header has the same field
					// number, so with three entries in a row the loop runs three times before
					// control returns to the outer loop.
					do {
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes ReadMapEntry create each entry, so no two entries
						// share an instance.
						AppProtos.MapEntry entry = ReadMapEntry(null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(entry);
					} while (source.TryReadFieldHeader(field));
					break;
				default:
					if(value == null) {
						AppProtos.DataMap newValue = new AppProtos.DataMap();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					source.AppendExtensionData((ProtoBuf.IExtensible)value);
					break;
			}
		}
		if(value == null) {
			AppProtos.DataMap newValue = new AppProtos.DataMap();
			ProtoBuf.ProtoReader.NoteObject(newValue, source);
			value = newValue;
		}
		return value;
	}
	/// <summary>
	/// Writes a device type as field 1 varint; only 1 and 2 are accepted, and any other value
	/// throws.
	/// </summary>
	private static void WriteDeviceType(AppProtos.DeviceType value, ProtoBuf.ProtoWriter dest) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch(value) {
			case (AppProtos.DeviceType)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case (AppProtos.DeviceType)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value); break;
		}
	}
	/// <summary>
	/// Accepts only wire numbers 1 and 2; for example, 3 throws through ThrowEnumException rather
	/// than producing an undefined DeviceType.
	/// </summary>
	private static AppProtos.DeviceType ReadDeviceType(AppProtos.DeviceType value, ProtoBuf.ProtoReader source) {
		AppProtos.DeviceType result;
		int type = (int)source.ReadInt32();
		switch(type) {
			case (int)1: result = (AppProtos.DeviceType)1; break;
			case (int)2: result = (AppProtos.DeviceType)2; break;
			default: source.ThrowEnumException(typeof(AppProtos.DeviceType), type); result = default(AppProtos.DeviceType); break;
		}
		return result;
	}
	/// <summary>
	/// Writes payloadSecurity as nested field 1 and zenmetorId as string field 2, then appends kept
	/// unknown fields.
	/// </summary>
	private static void WriteDisplayUserRequest(AppProtos.DisplayUserRequest value, ProtoBuf.ProtoWriter dest) {
		if(value.GetType() != typeof(AppProtos.DisplayUserRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.DisplayUserRequest), value.GetType());
		{
			AppProtos.PayloadSecurity tmp = value.payloadSecurity;
			// A null payloadSecurity is omitted, so the reading side leaves that property as it
			// was.
			if(tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				WritePayloadSecurity(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			string tmp = (string)value.zenmetorId;
			// Both null and the empty string are omitted, so the reading side never assigns
			// zenmetorId for either of them.
			if(tmp != null && tmp != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)value, dest);
	}
	/// <summary>
	/// Reads field 1 as a nested PayloadSecurity and field 2 as a string, keeping other fields;
	/// fields may arrive in any order and may repeat.
	/// </summary>
	private static AppProtos.DisplayUserRequest ReadDisplayUserRequest(AppProtos.DisplayUserRequest value, ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1 :
					if(value == null) {
						AppProtos.DisplayUserRequest newValue = new AppProtos.DisplayUserRequest();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					// The current payloadSecurity is passed in so a repeated field 1 is read into
					// the existing object instead of replacing it; the result is assigned back
					// only when it is not null.
					AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					AppProtos.PayloadSecurity tmp = ReadPayloadSecurity(payloadSecurity, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if(tmp != null) value.payloadSecurity = tmp;
					break;
				case 2 :
					if(value == null) {
						AppProtos.DisplayUserRequest newValue = new AppProtos.DisplayUserRequest();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					// A later field 2 overwrites an earlier one; the null check keeps the current
					// zenmetorId if ReadString returns null.
					string zenmetorIdValue = source.ReadString();
					if(zenmetorIdValue != null) value.zenmetorId = zenmetorIdValue;
					break;
				default:
					if(value == null) {
						AppProtos.DisplayUserRequest newValue = new AppProtos.DisplayUserRequest();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					source.AppendExtensionData((ProtoBuf.IExtensible)value);
					break;
			}
		}
		if(value == null) {
			AppProtos.DisplayUserRequest newValue = new AppProtos.DisplayUserRequest();
			ProtoBuf.ProtoReader.NoteObject(newValue, source);
			value = newValue;
		}
		return value;
	}
	/// <summary>
	/// Writes payloadSecurity, error and user as nested fields 1, 2 and 3 in that order, skipping
	/// any that are null, then appends kept unknown fields; each nested write is framed by a
	/// StartSubItem and EndSubItem pair.
	/// </summary>
	private static void WriteDisplayUserResponse(AppProtos.DisplayUserResponse value, ProtoBuf.ProtoWriter dest) {
		if(value.GetType() != typeof(AppProtos.DisplayUserResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.DisplayUserResponse), value.GetType());
		{
			AppProtos.PayloadSecurity tmp = value.payloadSecurity;
			if(tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				WritePayloadSecurity(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			AppProtos.Error tmp = value.error;
			if(tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				WriteError(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			AppProtos.User tmp = value.user;
			if(tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				WriteUser(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)value, dest);
	}
	/// <summary>
	/// Each nested field is read into the object already held in that property, then assigned back
	/// if the reader returned one; a response carrying both error and user keeps both.
	/// </summary>
	private static AppProtos.DisplayUserResponse ReadDisplayUserResponse(AppProtos.DisplayUserResponse value, ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1 :
					if(value == null) {
						AppProtos.DisplayUserResponse newValue = new AppProtos.DisplayUserResponse();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					AppProtos.PayloadSecurity payloadSecurity = value.payloadSecurity;
					ProtoBuf.SubItemToken payloadSecurityToken = ProtoBuf.ProtoReader.StartSubItem(source);
					AppProtos.PayloadSecurity payloadSecurityValue = ReadPayloadSecurity(payloadSecurity, source);
					ProtoBuf.ProtoReader.EndSubItem(payloadSecurityToken, source);
					if(payloadSecurityValue != null) value.payloadSecurity = payloadSecurityValue;
					break;
				case 2 :
					if(value == null) {
						AppProtos.DisplayUserResponse newValue = new AppProtos.DisplayUserResponse();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					AppProtos.Error error = value.error;
					ProtoBuf.SubItemToken errorToken = ProtoBuf.ProtoReader.StartSubItem(source);
					// ReadError fills the existing error when one is present, so its message
					// changes only if field 1 appears in the nested data.
					AppProtos.Error errorValue = ReadError(error, source);
					ProtoBuf.ProtoReader.EndSubItem(errorToken, source);
					if(errorValue != null) value.error = errorValue;
					break;
				case 3 :
					if(value == null) {
						AppProtos.DisplayUserResponse newValue = new AppProtos.DisplayUserResponse();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					AppProtos.User user = value.user;
					ProtoBuf.SubItemToken userToken = ProtoBuf.ProtoReader.StartSubItem(source);
					// ReadUser runs between StartSubItem and EndSubItem, so its decoding is
					// confined to the bytes of field 3.
					AppProtos.User userValue = ReadUser(user, source);
					ProtoBuf.ProtoReader.EndSubItem(userToken, source);
					if(userValue != null) value.user = userValue;
					break;
				default:
					if(value == null) {
						AppProtos.DisplayUserResponse newValue = new AppProtos.DisplayUserResponse();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					source.AppendExtensionData((ProtoBuf.IExtensible)value);
					break;
			}
		}
		if(value == null) {
			AppProtos.DisplayUserResponse newValue = new AppProtos.DisplayUserResponse();
			ProtoBuf.ProtoReader.NoteObject(newValue, source);
			value = newValue;
		}
		return value;
	}
	/// <summary>
	/// Writes an environment as field 1 varint and accepts only 1, 2 and 3.
	/// </summary>
	private static void WriteEnvironment(AppProtos.Environment value, ProtoBuf.ProtoWriter dest) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch(value) {
			case (AppProtos.Environment)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case (AppProtos.Environment)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			case (AppProtos.Environment)3: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value); break;
		}
	}
	/// <summary>
	/// Maps wire numbers 1 to 3 to Environment values; anything else, including 0, throws.
	/// </summary>
	private static AppProtos.Environment ReadEnvironment(AppProtos.Environment value, ProtoBuf.ProtoReader source) {
		AppProtos.Environment result;
		int type = (int)source.ReadInt32();
		switch(type) {
			case (int)1: result = (AppProtos.Environment)1; break;
			case (int)2: result = (AppProtos.Environment)2; break;
			case (int)3: result = (AppProtos.Environment)3; break;
			default: source.ThrowEnumException(typeof(AppProtos.Environment), type); result = default(AppProtos.Environment); break;
		}
		return result;
	}
	/// <summary>
	/// Writes message as field 1 unless it equals 1, then appends kept unknown fields.
	/// </summary>
	private static void WriteError(AppProtos.Error value, ProtoBuf.ProtoWriter dest) {
		if(value.GetType() != typeof(AppProtos.Error)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.Error), value.GetType());
		{
			AppProtos.Error.ErrorMessage tmp = value.message;
			// Value 1 is treated as the default and is not written. For example, message 1
			// produces no field 1, while message 7 writes header 1 followed by varint 7. A reader
			// then sees no field 1 and leaves message at the value its object already had.
			if(tmp != (AppProtos.Error.ErrorMessage)1) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				switch(tmp) {
					case (AppProtos.Error.ErrorMessage)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
					case (AppProtos.Error.ErrorMessage)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
					case (AppProtos.Error.ErrorMessage)3: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
					case (AppProtos.Error.ErrorMessage)4: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
					case (AppProtos.Error.ErrorMessage)5: ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
					case (AppProtos.Error.ErrorMessage)6: ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
					case (AppProtos.Error.ErrorMessage)7: ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
					case (AppProtos.Error.ErrorMessage)8: ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
					case (AppProtos.Error.ErrorMessage)9: ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
					case (AppProtos.Error.ErrorMessage)10: ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
					case (AppProtos.Error.ErrorMessage)11: ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
					case (AppProtos.Error.ErrorMessage)12: ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
					case (AppProtos.Error.ErrorMessage)13: ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
					case (AppProtos.Error.ErrorMessage)14: ProtoBuf.ProtoWriter.WriteInt32(14, dest); break;
					case (AppProtos.Error.ErrorMessage)15: ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
					case (AppProtos.Error.ErrorMessage)16: ProtoBuf.ProtoWriter.WriteInt32(16, dest); break;
					case (AppProtos.Error.ErrorMessage)17: ProtoBuf.ProtoWriter.WriteInt32(17, dest); break;
					case (AppProtos.Error.ErrorMessage)18: ProtoBuf.ProtoWriter.WriteInt32(18, dest); break;
					case (AppProtos.Error.ErrorMessage)19: ProtoBuf.ProtoWriter.WriteInt32(19, dest); break;
					case (AppProtos.Error.ErrorMessage)20: ProtoBuf.ProtoWriter.WriteInt32(20, dest); break;
					case (AppProtos.Error.ErrorMessage)21: ProtoBuf.ProtoWriter.WriteInt32(21, dest); break;
					case (AppProtos.Error.ErrorMessage)22: ProtoBuf.ProtoWriter.WriteInt32(22, dest); break;
					case (AppProtos.Error.ErrorMessage)23: ProtoBuf.ProtoWriter.WriteInt32(23, dest); break;
					case (AppProtos.Error.ErrorMessage)24: ProtoBuf.ProtoWriter.WriteInt32(24, dest); break;
					case (AppProtos.Error.ErrorMessage)25: ProtoBuf.ProtoWriter.WriteInt32(25, dest); break;
					case (AppProtos.Error.ErrorMessage)26: ProtoBuf.ProtoWriter.WriteInt32(26, dest); break;
					case (AppProtos.Error.ErrorMessage)27: ProtoBuf.ProtoWriter.WriteInt32(27, dest); break;
					// Any number outside 1 to 27 throws rather than being written.
					default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)tmp); break;
				}
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)value, dest);
	}
	/// <summary>
	/// Reads field 1 as an ErrorMessage number and keeps other fields; an absent field 1 leaves
	/// message untouched.
	/// </summary>
	private static AppProtos.Error ReadError(AppProtos.Error value, ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1 :
					if(value == null) {
						AppProtos.Error newValue = new AppProtos.Error();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					AppProtos.Error.ErrorMessage messageValue = default(AppProtos.Error.ErrorMessage);
					int type = (int)source.ReadInt32();
					// Accepted wire numbers are 1 to 27; for example, 27 maps to value 27, and 28
					// throws before message is assigned.
					switch(type) {
						case (int)1: messageValue = (AppProtos.Error.ErrorMessage)1; break;
						case (int)2: messageValue = (AppProtos.Error.ErrorMessage)2; break;
						case (int)3: messageValue = (AppProtos.Error.ErrorMessage)3; break;
						case (int)4: messageValue = (AppProtos.Error.ErrorMessage)4; break;
						case (int)5: messageValue = (AppProtos.Error.ErrorMessage)5; break;
						case (int)6: messageValue = (AppProtos.Error.ErrorMessage)6; break;
						case (int)7: messageValue = (AppProtos.Error.ErrorMessage)7; break;
						case (int)8: messageValue = (AppProtos.Error.ErrorMessage)8; break;
						case (int)9: messageValue = (AppProtos.Error.ErrorMessage)9; break;
						case (int)10: messageValue = (AppProtos.Error.ErrorMessage)10; break;
						case (int)11: messageValue = (AppProtos.Error.ErrorMessage)11; break;
						case (int)12: messageValue = (AppProtos.Error.ErrorMessage)12; break;
						case (int)13: messageValue = (AppProtos.Error.ErrorMessage)13; break;
						case (int)14: messageValue = (AppProtos.Error.ErrorMessage)14; break;
						case (int)15: messageValue = (AppProtos.Error.ErrorMessage)15; break;
						case (int)16: messageValue = (AppProtos.Error.ErrorMessage)16; break;
						case (int)17: messageValue = (AppProtos.Error.ErrorMessage)17; break;
						case (int)18: messageValue = (AppProtos.Error.ErrorMessage)18; break;
						case (int)19: messageValue = (AppProtos.Error.ErrorMessage)19; break;
						case (int)20: messageValue = (AppProtos.Error.ErrorMessage)20; break;
						case (int)21: messageValue = (AppProtos.Error.ErrorMessage)21; break;
						case (int)22: messageValue = (AppProtos.Error.ErrorMessage)22; break;
						case (int)23: messageValue = (AppProtos.Error.ErrorMessage)23; break;
						case (int)24: messageValue = (AppProtos.Error.ErrorMessage)24; break;
						case (int)25: messageValue = (AppProtos.Error.ErrorMessage)25; break;
						case (int)26: messageValue = (AppProtos.Error.ErrorMessage)26; break;
						case (int)27: messageValue = (AppProtos.Error.ErrorMessage)27; break;
						default: source.ThrowEnumException(typeof(AppProtos.Error.ErrorMessage), type); break;
					}
					value.message = messageValue;
					break;
				default:
					if(value == null) {
						AppProtos.Error newValue = new AppProtos.Error();
						ProtoBuf.ProtoReader.NoteObject(newValue, source);
						value = newValue;
					}
					source.AppendExtensionData((ProtoBuf.IExtensible)value);
					break;
			}
		}
		if(value == null) {
			AppProtos.Error newValue = new AppProtos.Error();
			ProtoBuf.ProtoReader.NoteObject(newValue, source);
			value = newValue;
		}
		return value;
	}
	/// <summary>
	/// Writes a bare ErrorMessage as field 1 varint; unlike WriteError, it also writes value 1,
	/// since no default is skipped here.
	/// </summary>
	private static void WriteErrorMessage(AppProtos.Error.ErrorMessage value, ProtoBuf.ProtoWriter dest) {
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch(value) {
			case (AppProtos.Error.ErrorMessage)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
			case (AppProtos.Error.ErrorMessage)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
			case (AppProtos.Error.ErrorMessage)3: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
			case (AppProtos.Error.ErrorMessage)4: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
			case (AppProtos.Error.ErrorMessage)5: ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
			case (AppProtos.Error.ErrorMessage)6: ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
			case (AppProtos.Error.ErrorMessage)7: ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
			case (AppProtos.Error.ErrorMessage)8: ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
			case (AppProtos.Error.ErrorMessage)9: ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
			case (AppProtos.Error.ErrorMessage)10: ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
			case (AppProtos.Error.ErrorMessage)11: ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
			case (AppProtos.Error.ErrorMessage)12: ProtoBuf.ProtoWriter.WriteInt32(12, dest); break;
			case (AppProtos.Error.ErrorMessage)13: ProtoBuf.ProtoWriter.WriteInt32(13, dest); break;
			case (AppProtos.Error.ErrorMessage)14: ProtoBuf.ProtoWriter.WriteInt32(14, dest); break;
			case (AppProtos.Error.ErrorMessage)15: ProtoBuf.ProtoWriter.WriteInt32(15, dest); break;
			case (AppProtos.Error.ErrorMessage)16: ProtoBuf.ProtoWriter.WriteInt32(16, dest); break;
			case (AppProtos.Error.ErrorMessage)17: ProtoBuf.ProtoWriter.WriteInt32(17, dest); break;
			case (AppProtos.Error.ErrorMessage)18: ProtoBuf.ProtoWriter.WriteInt32(18, dest); break;
			case (AppProtos.Error.ErrorMessage)19: ProtoBuf.ProtoWriter.WriteInt32(19, dest); break;
			case (AppProtos.Error.ErrorMessage)20: ProtoBuf.ProtoWriter.WriteInt32(20, dest); break;
			default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value); break;
		}
	}
}
