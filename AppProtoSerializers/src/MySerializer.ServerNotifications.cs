/*
 * Reads and writes four notification message types, plus one enum, as protobuf wire data through
 * protobuf-net's ProtoReader and ProtoWriter, as static members of the MySerializer type model.
 * Each writer shown rejects subclasses and skips any field holding zero, null, an empty string or
 * the enum member chosen as default. It writes a repeated string field as one entry per element
 * and ends by appending any stored unknown fields. Each reader loops over field headers, creates
 * and registers its target object when the first field arrives, and dispatches by field number;
 * numbers it does not know go to the object's extension data. Field numbers differ between types
 * even for members with the same name, so a type's reader and writer must agree on every number.
 */
using System;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MySerializer : TypeModel {

    /// <summary>
    /// Decodes a NotificationServerEvent from source. When the caller passes an existing value,
    /// fields are merged into it; otherwise a new instance is built. A field present in the stream
    /// overwrites the matching member, and an absent field leaves that member as it was. The
    /// numbers are 1 id, 2 eventId, 3 startDate, 4 endDate, 5 message, 6 dateCreated, 7 timeToLive,
    /// 8 title and 9 parameters.
    /// </summary>
    private static AppProtos.NotificationServerEvent ReadNotificationServerEvent(AppProtos.NotificationServerEvent value, ProtoReader source) {
        int num;
        // ReadFieldHeader returns the next field number, or zero once the current message has no
        // more fields, and zero ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // field is scratch storage reused by the cases: a decoded int, an enum wire number, or
            // the current field number for a repeated run.
            int field;
            switch (num) {
                case 1:
                    // The object is created only when a field actually arrives. NoteObject
                    // registers it with the reader before any member is set. Every case repeats
                    // this check because any field number may be the first one in the stream.
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Field 1 is a varint decoded as a 32-bit int and stored as is, including zero
                    // or negative values.
                    field = source.ReadInt32();
                    value.id = field;
                    continue;
                case 2:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _eventId = source.ReadString();
                    // The string is assigned only when ReadString returns non-null, so this path
                    // never clears a member to null.
                    if (_eventId != null)
                    {
                        value.eventId = _eventId;
                    }
                    continue;
                case 3:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Date and lifetime fields are varint-encoded 64-bit integers stored
                    // unchanged; no unit or epoch is applied here.
                    long _startDate = source.ReadInt64();
                    value.startDate = _startDate;
                    continue;
                case 4:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _endDate = source.ReadInt64();
                    value.endDate = _endDate;
                    continue;
                case 5:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _message = source.ReadString();
                    if (_message != null)
                    {
                        value.message = _message;
                    }
                    continue;
                case 6:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _dateCreated = source.ReadInt64();
                    value.dateCreated = _dateCreated;
                    continue;
                case 7:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _timeToLive = source.ReadInt64();
                    value.timeToLive = _timeToLive;
                    continue;
                case 8:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _title = source.ReadString();
                    if (_title != null)
                    {
                        value.title = _title;
                    }
                    continue;
                case 9:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Repeated strings arrive as one length-delimited entry per element. The
                    // do/while reads the current entry first. TryReadFieldHeader then consumes the
                    // next header only if it has the same number, so a run such as 9, 9, 9 is read
                    // in one pass. Any other header is left for the outer ReadFieldHeader.
                    System.Collections.Generic.List<string> _parameters = value.parameters;
                    if (_parameters == null)
                        _parameters = new System.Collections.Generic.List<string>();
                    // FieldNumber is the number just read by ReadFieldHeader, here 9. It is kept
                    // so the loop can match the following headers against it.
                    field = source.FieldNumber;
                    do {
                        _parameters.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                // An unrecognised field number, such as 10 here, is not dropped. It is copied into
                // the object's extension data, and a writer that calls AppendExtensionData can
                // emit it again.
                default:
                    if (value == null)
                    {
                        AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    source.AppendExtensionData(value);
                // break leaves only the switch. The while loop then reads the next header, just as
                // the continue statements do.
                break;

            }
        }
        // A message with no fields still yields a new registered instance, so a null value passed
        // in never comes back null.
        if (value == null)
        {
            AppProtos.NotificationServerEvent _value = new AppProtos.NotificationServerEvent();
            ProtoReader.NoteObject(_value, source);
            value = _value;
        }
        return (AppProtos.NotificationServerEvent)value;
    }
    /// <summary>
    /// Encodes a NotificationServerGeneral in ascending field order: 1 id, 2 priority, 3 message, 4
    /// dateCreated, 5 timeToLive, 8 title, 9 parameters. This type uses no field 6 or 7.
    /// </summary>
    private static void WriteNotificationServerGeneral(AppProtos.NotificationServerGeneral value, ProtoWriter dest) {
        // Only the exact type is accepted. ThrowUnexpectedSubtype stops the write for a subclass,
        // whose extra members this field list would not cover.
        if (value.GetType() != typeof(AppProtos.NotificationServerGeneral))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationServerGeneral), value.GetType());
        }
        int _id = (int)value.id;
        // Zero counts as the default and is omitted. Reading the output back therefore leaves id
        // at whatever the receiving object already holds.
        if (_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(_id, dest);
        }
        AppProtos.Priority _priority = (AppProtos.Priority)value.priority;
        // MEDIUM is the omitted default. Other members are written as wire numbers, not as .NET
        // enum values. For example, HIGH becomes a field 2 Variant header followed by varint 2,
        // URGENT becomes 3 and LOW becomes 4.
        if (_priority != AppProtos.Priority.MEDIUM)
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            switch(_priority) {
                case AppProtos.Priority.MEDIUM : ProtoWriter.WriteInt32(1, dest); break;
                case AppProtos.Priority.HIGH : ProtoWriter.WriteInt32(2, dest); break;
                case AppProtos.Priority.URGENT : ProtoWriter.WriteInt32(3, dest); break;
                case AppProtos.Priority.LOW : ProtoWriter.WriteInt32(4, dest); break;
                // A priority outside the named members goes to ThrowEnumException instead of being
                // written as an unmapped number.
                default: ProtoWriter.ThrowEnumException(dest, _priority); break;
            }
        }
        string _message = (string)value.message;
        // Null and empty strings are both omitted, so a reader cannot tell them apart and leaves
        // the member untouched.
        if (_message != null && _message != "")
        {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_message, dest);
        }
        long _dateCreated = (long)value.dateCreated;
        if (_dateCreated != (long)0)
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            // Written as a plain varint, so a negative 64-bit value takes the full ten bytes on
            // the wire.
            ProtoWriter.WriteInt64(_dateCreated, dest);
        }
        long _timeToLive = (long)value.timeToLive;
        if (_timeToLive != (long)0)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(_timeToLive, dest);
        }
        string _title = (string)value.title;
        if (_title != null && _title != "")
        {
            ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_title, dest);
        }
        System.Collections.Generic.List<string> _parameters = (System.Collections.Generic.List<string>)value.parameters;
        // A null or empty list writes nothing. Otherwise each element gets its own field 9 header
        // and length-delimited string, in list order, so three strings produce three entries.
        if (_parameters != null) {
            System.Collections.Generic.List<string>.Enumerator en = _parameters.GetEnumerator();
            while (en.MoveNext())
            {
                string la = en.Current;
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(la, dest);
            }
        }
        // Unknown fields captured by an earlier read are written after the known ones, which keeps
        // them through a read-then-write round trip.
        ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads what WriteNotificationServerGeneral writes, using the same numbers and the same
    /// merge-into-value rules as ReadNotificationServerEvent. Numbers 6, 7 and anything above 9
    /// fall to the default case.
    /// </summary>
    private static AppProtos.NotificationServerGeneral ReadNotificationServerGeneral(AppProtos.NotificationServerGeneral value, ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int field;
            switch (num) {
                case 1:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    field = source.ReadInt32();
                    value.id = field;
                    continue;
                case 2:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                	// The wire number is mapped back to the enum: 1 MEDIUM, 2 HIGH, 3 URGENT, 4
                	// LOW. Any other number, such as 5 or 0, makes ThrowEnumException fail the
                	// read rather than store an unknown priority.
                	field = source.ReadInt32();
	                switch(field) {
		                case 1 : value.priority = AppProtos.Priority.MEDIUM; break;
		                case 2 : value.priority = AppProtos.Priority.HIGH; break;
		                case 3 : value.priority = AppProtos.Priority.URGENT; break;
		                case 4 : value.priority = AppProtos.Priority.LOW; break;
		                default: source.ThrowEnumException(typeof(AppProtos.Priority), field); break;
	                }
                    continue;
                case 3:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // A message arriving more than once overwrites the earlier value, so the last
                    // occurrence in the stream wins.
                    string _message = source.ReadString();
                    if (_message != null)
                    {
                        value.message = _message;
                    }
                    continue;
                case 4:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _dateCreated = source.ReadInt64();
                    value.dateCreated = _dateCreated;
                    continue;
                case 5:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _timeToLive = source.ReadInt64();
                    value.timeToLive = _timeToLive;
                    continue;
                case 8:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _title = source.ReadString();
                    if (_title != null)
                    {
                        value.title = _title;
                    }
                    continue;
                case 9:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Field 9 uses the same run-reading loop as the Event reader: each matching
                    // header adds one more string.
                    System.Collections.Generic.List<string> _parameters = value.parameters;
                    if (_parameters == null)
                        _parameters = new System.Collections.Generic.List<string>();
                    field = source.FieldNumber;
                    do {
                        _parameters.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                default:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Field numbers outside the cases above, including 6 and 7, are kept as
                    // extension data on the object.
                    source.AppendExtensionData(value);
                break;

            }
        }
        // With no fields in the stream, this still returns a new registered instance instead of
        // null.
        if (value == null)
        {
            AppProtos.NotificationServerGeneral _value = new AppProtos.NotificationServerGeneral();
            ProtoReader.NoteObject(_value, source);
            value = _value;
        }
        return (AppProtos.NotificationServerGeneral)value;
    }
    /// <summary>
    /// Encodes a NotificationServerGift as 1 id, 2 giftType, 3 giftIds, 4 message, 5 dateCreated, 6
    /// timeToLive, 7 title, 8 parameters. The shared members use different numbers than in
    /// NotificationServerGeneral, so the two encodings cannot be read with each other's reader.
    /// </summary>
    private static void WriteNotificationServerGift(AppProtos.NotificationServerGift value, ProtoWriter dest) {
        // Rejects subclasses for the same reason as the other writers: the field list covers only
        // this exact type.
        if (value.GetType() != typeof(AppProtos.NotificationServerGift))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationServerGift), value.GetType());
        }
        int _id = (int)value.id;
        if (_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(_id, dest);
        }
        AppProtos.NotificationServerGift.NotificationServerGiftType _giftType = (AppProtos.NotificationServerGift.NotificationServerGiftType)value.giftType;
        // EVENT is the omitted default. LEADERBOARDBRACKET is written as 2 and LEADERBOARDGLOBAL
        // as 3, matching the mapping in ReadNotificationServerGift and
        // ReadNotificationServerGiftType.
        if (_giftType != AppProtos.NotificationServerGift.NotificationServerGiftType.EVENT)
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            switch(_giftType) {
                case AppProtos.NotificationServerGift.NotificationServerGiftType.EVENT : ProtoWriter.WriteInt32(1, dest); break;
                case AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDBRACKET : ProtoWriter.WriteInt32(2, dest); break;
                case AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDGLOBAL : ProtoWriter.WriteInt32(3, dest); break;
                // A gift type outside the three named members goes to ThrowEnumException instead
                // of being written as an unmapped number.
                default: ProtoWriter.ThrowEnumException(dest, _giftType); break;
            }
        }
        System.Collections.Generic.List<string> _giftIds = (System.Collections.Generic.List<string>)value.giftIds;
        // Each gift id is written as its own field 3 entry, before message, which keeps the output
        // in ascending field order.
        if (_giftIds != null) {
            System.Collections.Generic.List<string>.Enumerator en = _giftIds.GetEnumerator();
            while (en.MoveNext())
            {
                string la = en.Current;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(la, dest);
            }
        }
        string _message = (string)value.message;
        if (_message != null && _message != "")
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_message, dest);
        }
        long _dateCreated = (long)value.dateCreated;
        if (_dateCreated != (long)0)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(_dateCreated, dest);
        }
        long _timeToLive = (long)value.timeToLive;
        if (_timeToLive != (long)0)
        {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(_timeToLive, dest);
        }
        string _title = (string)value.title;
        if (_title != null && _title != "")
        {
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_title, dest);
        }
        System.Collections.Generic.List<string> _parameters = (System.Collections.Generic.List<string>)value.parameters;
        // Parameters use field 8 here, not 9 as in NotificationServerGeneral.
        if (_parameters != null) {
            System.Collections.Generic.List<string>.Enumerator en = _parameters.GetEnumerator();
            while (en.MoveNext())
            {
                string la = en.Current;
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(la, dest);
            }
        }
        // Stored unknown fields are written last, after field 8.
        ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads what WriteNotificationServerGift writes, using the same lazy creation, NoteObject
    /// registration and merge rules as the other readers. Numbers above 8 go to extension data.
    /// </summary>
    private static AppProtos.NotificationServerGift ReadNotificationServerGift(AppProtos.NotificationServerGift value, ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int field;
            switch (num) {
                case 1:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    field = source.ReadInt32();
                    value.id = field;
                    continue;
                case 2:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                	// Maps 1 to EVENT, 2 to LEADERBOARDBRACKET and 3 to LEADERBOARDGLOBAL. Any
                	// other number throws through ThrowEnumException and ends the read.
                	field = source.ReadInt32();
	                switch(field) {
		                case 1 : value.giftType = AppProtos.NotificationServerGift.NotificationServerGiftType.EVENT; break;
		                case 2 : value.giftType = AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDBRACKET; break;
		                case 3 : value.giftType = AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDGLOBAL; break;
		                default: source.ThrowEnumException(typeof(AppProtos.NotificationServerGift.NotificationServerGiftType), field); break;
	                }
                    continue;
                case 3:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Reads a run of consecutive field 3 headers in one pass; the first header
                    // with a different number returns control to the outer loop.
                    System.Collections.Generic.List<string> _giftIds = value.giftIds;
                    if (_giftIds == null)
                        _giftIds = new System.Collections.Generic.List<string>();
                    // Captures 3 so that TryReadFieldHeader only consumes headers continuing this
                    // run.
                    field = source.FieldNumber;
                    do {
                        _giftIds.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                case 4:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _message = source.ReadString();
                    if (_message != null)
                    {
                        value.message = _message;
                    }
                    continue;
                case 5:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _dateCreated = source.ReadInt64();
                    value.dateCreated = _dateCreated;
                    continue;
                case 6:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _timeToLive = source.ReadInt64();
                    value.timeToLive = _timeToLive;
                    continue;
                case 7:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _title = source.ReadString();
                    if (_title != null)
                    {
                        value.title = _title;
                    }
                    continue;
                case 8:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Same run-reading loop as for giftIds, keyed to field 8.
                    System.Collections.Generic.List<string> _parameters = value.parameters;
                    if (_parameters == null)
                        _parameters = new System.Collections.Generic.List<string>();
                    field = source.FieldNumber;
                    do {
                        _parameters.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                default:
                    if (value == null)
                    {
                        AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    source.AppendExtensionData(value);
                break;

            }
        }
        // An empty message still yields a registered instance, so the method never returns null.
        if (value == null)
        {
            AppProtos.NotificationServerGift _value = new AppProtos.NotificationServerGift();
            ProtoReader.NoteObject(_value, source);
            value = _value;
        }
        return (AppProtos.NotificationServerGift)value;
    }
    /// <summary>
    /// Writes a standalone NotificationServerGiftType as field 1 holding its wire number: EVENT 1,
    /// LEADERBOARDBRACKET 2, LEADERBOARDGLOBAL 3. Unlike the giftType member in
    /// WriteNotificationServerGift, EVENT is written here rather than skipped.
    /// </summary>
    private static void WriteNotificationServerGiftType(AppProtos.NotificationServerGift.NotificationServerGiftType value, ProtoWriter dest) {
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch(value) {
            case AppProtos.NotificationServerGift.NotificationServerGiftType.EVENT : ProtoWriter.WriteInt32(1, dest); break;
            case AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDBRACKET : ProtoWriter.WriteInt32(2, dest); break;
            case AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDGLOBAL : ProtoWriter.WriteInt32(3, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }
    /// <summary>
    /// Reads one varint and maps it to a gift type without using value. It reads no field header
    /// itself, so the caller must already have read the header and positioned source on the value.
    /// </summary>
    private static AppProtos.NotificationServerGift.NotificationServerGiftType ReadNotificationServerGiftType(AppProtos.NotificationServerGift.NotificationServerGiftType value, ProtoReader source) {
	    int field = source.ReadInt32();
	    switch(field) {
		    case 1 : return AppProtos.NotificationServerGift.NotificationServerGiftType.EVENT;
		    case 2 : return AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDBRACKET;
		    case 3 : return AppProtos.NotificationServerGift.NotificationServerGiftType.LEADERBOARDGLOBAL;
		    // ThrowEnumException throws for any number outside 1 to 3. The return 0 after it
		    // exists only so every path returns a value.
		    default: source.ThrowEnumException(typeof(AppProtos.NotificationServerGift.NotificationServerGiftType), field); return 0;
	    }
    }
    /// <summary>
    /// Encodes a NotificationServerSpecific, whose id is a string rather than the int id of the
    /// other types. The field order is 1 id, 2 senderId, 3 receiverIds, 4 message, 5 source, 6
    /// senderName, 7 dateCreated, 8 timeToLive, 9 priority, 10 title, 11 parameters.
    /// </summary>
    private static void WriteNotificationServerSpecific(AppProtos.NotificationServerSpecific value, ProtoWriter dest) {
        if (value.GetType() != typeof(AppProtos.NotificationServerSpecific))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationServerSpecific), value.GetType());
        }
        string _id = (string)value.id;
        // Null and empty ids are both omitted, just like the other strings.
        if (_id != null && _id != "")
        {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_id, dest);
        }
        string _senderId = (string)value.senderId;
        if (_senderId != null && _senderId != "")
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_senderId, dest);
        }
        System.Collections.Generic.List<string> _receiverIds = (System.Collections.Generic.List<string>)value.receiverIds;
        // Each receiver id becomes its own field 3 entry in list order. A null or empty list
        // writes nothing.
        if (_receiverIds != null) {
            System.Collections.Generic.List<string>.Enumerator en = _receiverIds.GetEnumerator();
            while (en.MoveNext())
            {
                string la = en.Current;
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(la, dest);
            }
        }
        string _message = (string)value.message;
        if (_message != null && _message != "")
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_message, dest);
        }
        AppProtos.SourceType _source = (AppProtos.SourceType)value.source;
        // ORIGINAL is the omitted default, and FOLLOWUP is written as varint 2 under field 5. Any
        // other value goes to ThrowEnumException.
        if (_source != AppProtos.SourceType.ORIGINAL)
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            switch(_source) {
                case AppProtos.SourceType.ORIGINAL : ProtoWriter.WriteInt32(1, dest); break;
                case AppProtos.SourceType.FOLLOWUP : ProtoWriter.WriteInt32(2, dest); break;
                default: ProtoWriter.ThrowEnumException(dest, _source); break;
            }
        }
        string _senderName = (string)value.senderName;
        if (_senderName != null && _senderName != "")
        {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_senderName, dest);
        }
        long _dateCreated = (long)value.dateCreated;
        if (_dateCreated != (long)0)
        {
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(_dateCreated, dest);
        }
        long _timeToLive = (long)value.timeToLive;
        if (_timeToLive != (long)0)
        {
            ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(_timeToLive, dest);
        }
        AppProtos.Priority _priority = (AppProtos.Priority)value.priority;
        // Priority follows the same MEDIUM-skipped mapping as in WriteNotificationServerGeneral,
        // but under field 9 instead of 2.
        if (_priority != AppProtos.Priority.MEDIUM)
        {
            ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            switch(_priority) {
                case AppProtos.Priority.MEDIUM : ProtoWriter.WriteInt32(1, dest); break;
                case AppProtos.Priority.HIGH : ProtoWriter.WriteInt32(2, dest); break;
                case AppProtos.Priority.URGENT : ProtoWriter.WriteInt32(3, dest); break;
                case AppProtos.Priority.LOW : ProtoWriter.WriteInt32(4, dest); break;
                default: ProtoWriter.ThrowEnumException(dest, _priority); break;
            }
        }
        string _title = (string)value.title;
        if (_title != null && _title != "")
        {
            ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(_title, dest);
        }
        System.Collections.Generic.List<string> _parameters = (System.Collections.Generic.List<string>)value.parameters;
        if (_parameters != null) {
            System.Collections.Generic.List<string>.Enumerator en = _parameters.GetEnumerator();
            while (en.MoveNext())
            {
                string la = en.Current;
                ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(la, dest);
            }
        }
        // Stored unknown fields are written after field 11.
        ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads what WriteNotificationServerSpecific writes, with the same lazy creation and merge
    /// behaviour as the other readers. Numbers 12 and above go to extension data.
    /// </summary>
    private static AppProtos.NotificationServerSpecific ReadNotificationServerSpecific(AppProtos.NotificationServerSpecific value, ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            int field;
            switch (num) {
                case 1:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _id = source.ReadString();
                    if (_id != null)
                    {
                        value.id = _id;
                    }
                    continue;
                case 2:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _senderId = source.ReadString();
                    if (_senderId != null)
                    {
                        value.senderId = _senderId;
                    }
                    continue;
                case 3:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Field 3 entries are read as a run. For example, three consecutive field 3
                    // headers carrying strings are consumed in one pass before the outer loop
                    // resumes.
                    System.Collections.Generic.List<string> _receiverIds = value.receiverIds;
                    if (_receiverIds == null)
                        _receiverIds = new System.Collections.Generic.List<string>();
                    field = source.FieldNumber;
                    do {
                        _receiverIds.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                case 4:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _message = source.ReadString();
                    if (_message != null)
                    {
                        value.message = _message;
                    }
                    continue;
                case 5:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                	// Maps 1 to ORIGINAL and 2 to FOLLOWUP. Any other number throws, so a stream
                	// carrying an unknown source value fails to read.
                	field = source.ReadInt32();
	                switch(field) {
		                case 1 : value.source = AppProtos.SourceType.ORIGINAL; break;
		                case 2 : value.source = AppProtos.SourceType.FOLLOWUP; break;
		                default: source.ThrowEnumException(typeof(AppProtos.SourceType), field); break;
	                }
                    continue;
                case 6:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _senderName = source.ReadString();
                    if (_senderName != null)
                    {
                        value.senderName = _senderName;
                    }
                    continue;
                case 7:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _dateCreated = source.ReadInt64();
                    value.dateCreated = _dateCreated;
                    continue;
                case 8:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    long _timeToLive = source.ReadInt64();
                    value.timeToLive = _timeToLive;
                    continue;
                case 9:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                	// Same 1 to 4 priority mapping as ReadNotificationServerGeneral, read from
                	// field 9. A number outside that range throws.
                	field = source.ReadInt32();
	                switch(field) {
		                case 1 : value.priority = AppProtos.Priority.MEDIUM; break;
		                case 2 : value.priority = AppProtos.Priority.HIGH; break;
		                case 3 : value.priority = AppProtos.Priority.URGENT; break;
		                case 4 : value.priority = AppProtos.Priority.LOW; break;
		                default: source.ThrowEnumException(typeof(AppProtos.Priority), field); break;
	                }
                    continue;
                case 10:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    string _title = source.ReadString();
                    if (_title != null)
                    {
                        value.title = _title;
                    }
                    continue;
                case 11:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    // Field 11 strings are read as a run, the same way as receiverIds.
                    System.Collections.Generic.List<string> _parameters = value.parameters;
                    if (_parameters == null)
                        _parameters = new System.Collections.Generic.List<string>();
                    field = source.FieldNumber;
                    do {
                        _parameters.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(field));
                    continue;
                // Any number not handled above, such as 12, is stored as extension data for a
                // later write.
                default:
                    if (value == null)
                    {
                        AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
                        ProtoReader.NoteObject(_value, source);
                        value = _value;
                    }
                    source.AppendExtensionData(value);
                break;

            }
        }
        // Guarantees a non-null result even when the message carries no fields.
        if (value == null)
        {
            AppProtos.NotificationServerSpecific _value = new AppProtos.NotificationServerSpecific();
            ProtoReader.NoteObject(_value, source);
            value = _value;
        }
        return (AppProtos.NotificationServerSpecific)value;
    }

}
