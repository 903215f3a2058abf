/*
 * Converts login and long-polling messages between their objects and the protobuf wire format,
 * with one static method per message and direction, all sharing the single ProtoReader or
 * ProtoWriter passed down the call chain. Each Read method loops over field headers until
 * ReadFieldHeader returns zero. It creates its target object lazily on the first field, dispatches
 * by field number, and hands nested messages to the matching Read method between StartSubItem and
 * EndSubItem. Each Write method emits present fields in ascending field-number order, wrapping
 * every nested message and every element of a repeated field in its own length-delimited sub-item,
 * then appends unknown fields kept from an earlier read. Enum values are mapped explicitly to the
 * wire numbers 1 and 2 in both directions, and any other value stops the operation with an
 * exception.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using AppProtos;

    public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills obj from the reader, or builds a new LoginRequest when obj is null, so a caller
        /// can merge wire data into an existing instance. A field that arrives more than once
        /// overwrites its earlier value, because each case assigns rather than accumulates. For
        /// example, the bytes 48, 2 are tag 48 (field 6, varint) followed by the value 2, which
        /// sets deviceType to Android.
        /// </summary>
        private static global::AppProtos.LoginRequest ReadLoginRequest(global::AppProtos.LoginRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            // Declared outside the loop so the field 6 switch can assign it on each accepted path;
            // the rejecting path throws before anything is stored.
            AppProtos.DeviceType deviceType = default;
            int num;
            // ReadFieldHeader returns zero at the end of the message or the current sub-item,
            // which ends the loop; a positive result is the field number whose value comes next.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                string str;
                switch (num)
                {
                    case 1:
                        // The object is created on whichever field is seen first and passed to
                        // NoteObject so the reader can register it for reference tracking; every
                        // case repeats this check because any field may come first.
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        // A null string leaves the current value in place, so merging into an
                        // existing object keeps its id when the reader yields no string.
                        if (str != null) obj.id = str;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.unityId = str;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.facebookId = str;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.facebookAuthToken = str;
                        continue;
                    case 5:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Read as a signed 32-bit varint, so negative offsets are accepted and
                        // stored as they arrive.
                        int timezoneOffset = reader.ReadInt32();
                        obj.timezoneOffset = timezoneOffset;
                        continue;
                    case 6:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        int value = reader.ReadInt32();
                        // Wire value 1 maps to iOS and 2 to Android; any other number, including
                        // 0, goes to ThrowEnumException instead of being stored.
                        switch (value)
                        {
                            case 1:
                                deviceType = global::AppProtos.DeviceType.ios;
                                break;
                            case 2:
                                deviceType = global::AppProtos.DeviceType.android;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::AppProtos.DeviceType), value);
                                break;
                        }
                        obj.deviceType = deviceType;
                        continue;
                    case 7:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.locale = str;
                        continue;
                    case 8:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.qqOpenid = str;
                        continue;
                    case 9:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        str = reader.ReadString();
                        if (str != null) obj.qqOpenKey = str;
                        continue;
                    case 10:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Unlike the string fields, the boolean is assigned unconditionally, so an
                        // explicit false on the wire clears an earlier true.
                        bool mergeDeviceAccount = reader.ReadBoolean();
                        obj.mergeDeviceAccount = mergeDeviceAccount;
                        continue;
                    default:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Unknown field numbers are not dropped: AppendExtensionData keeps their
                        // raw bytes on obj, so a later write of the same object can emit them
                        // again.
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty message has no fields, so the loop never creates obj; this step makes sure
            // the caller still gets a non-null, registered instance.
            if (obj == null)
            {
                obj = new global::AppProtos.LoginRequest();
                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a LoginResponse as fields 1 to 4 in order, skipping absent members, and then any
        /// extension data captured on read. Nested PayloadSecurity, User and Error values are
        /// handed to their own Write methods inside length-delimited sub-items.
        /// </summary>
        private static void WriteLoginResponse(global::AppProtos.LoginResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact LoginResponse type is accepted, because a subclass could carry
            // members this method cannot write; ThrowUnexpectedSubtype stops the write in that
            // case.
            if (obj.GetType() != typeof(global::AppProtos.LoginResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LoginResponse), obj.GetType());
            {
                AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                if (payloadSecurity != null)
                {
                    // Tag for field 1 with the length-delimited wire type, which encodes as the
                    // single byte 10; the nested bytes follow their length prefix.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem opens the nested message and returns a token that EndSubItem
                    // must receive after WritePayloadSecurity, so the writer can settle the length
                    // prefix once the nested size is known; dropping or reordering the pair breaks
                    // the framing.
                    global::ProtoBuf.SubItemToken token_payloadSecurity = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
                    WritePayloadSecurity(payloadSecurity, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_payloadSecurity, writer);
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.User> users = obj.users;
                if (users != null)
                {
                    // Each user is written as its own field 2 entry with a separate header and
                    // length prefix, so three users produce three tagged sub-items; a null or
                    // empty list writes nothing.
                    foreach (global::AppProtos.User subitem in users)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteUser(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                AppProtos.LoginResponse.Status val = obj.status;
                // Fail is treated as the default and omitted, so only Success reaches the wire, as
                // tag 24 then value 2; ReadLoginResponse leaves status unchanged when field 3 is
                // absent.
                if (val != global::AppProtos.LoginResponse.Status.NewUserCreated)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    AppProtos.LoginResponse.Status _status = val;
                    // Maps the enum to wire numbers explicitly instead of relying on its
                    // underlying value, matching ReadLoginResponse and ReadStatus; an undefined
                    // enum value goes to ThrowEnumException.
                    switch (_status)
                    {
                        case global::AppProtos.LoginResponse.Status.NewUserCreated:
                            global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                            break;
                        case global::AppProtos.LoginResponse.Status.ExistingUserFound:
                            global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                            break;
                        default:
                            global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, _status);
                            break;
                    }
                }
            }
            {
                // Error is field 4 in this message but field 2 in LongPollingResponse, so field
                // numbers have to be checked per message when editing.
                AppProtos.Error error = obj.error;
                if (error != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token_error = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                    WriteError(error, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_error, writer);
                }
            }
            // Emits the unknown fields stored by ReadLoginResponse after all known fields, so
            // unrecognised data survives a read-then-write round trip.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Counterpart of WriteLoginResponse: fills obj or a new instance field by field, merges
        /// nested messages into existing members, and rejects status numbers other than 1 and 2.
        /// </summary>
        private static global::AppProtos.LoginResponse ReadLoginResponse(global::AppProtos.LoginResponse obj, global::ProtoBuf.ProtoReader reader)
        {
            AppProtos.LoginResponse.Status status = default;
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // The current payloadSecurity is passed in so ReadPayloadSecurity can
                        // merge into it, and StartSubItem limits that call to the nested message's
                        // declared length.
                        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                        var token_payloadSecurity = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        AppProtos.PayloadSecurity value = ReadPayloadSecurity(payloadSecurity, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_payloadSecurity, reader);
                        // Assigned only when the nested read returns an object, so the existing
                        // member is otherwise left as it was.
                        if (value != null) obj.payloadSecurity = value;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Starts from the object's users list, or from a new list when it has
                        // none, before collecting elements.
                        global::System.Collections.Generic.List<global::AppProtos.User> users = obj.users;
                        if (users == null)
                        {
                            users = new global::System.Collections.Generic.List<global::AppProtos.User>();
                        }
                        // Remembers the field number so the loop below can keep consuming
                        // consecutive entries of the same repeated field without going back
                        // through the outer switch.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes ReadUser build a fresh User for each element, so
                            // elements are never merged into one another.
                            var item = ReadUser(null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            users.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Uses the same mapping as WriteLoginResponse, 1 for Fail and 2 for
                        // Success; any other number goes to ThrowEnumException before obj.status
                        // is touched.
                        int rawValue = reader.ReadInt32();
                        switch (rawValue)
                        {
                            case 1:
                                status = global::AppProtos.LoginResponse.Status.NewUserCreated;
                                break;
                            case 2:
                                status = global::AppProtos.LoginResponse.Status.ExistingUserFound;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(global::AppProtos.LoginResponse.Status), rawValue);
                                break;
                        }
                        obj.status = status;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // As with field 1, the existing error is handed to ReadError for merging,
                        // and the result replaces obj.error only when it is non-null.
                        AppProtos.Error error = obj.error;
                        var token_error = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        AppProtos.Error newError = ReadError(error, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_error, reader);
                        AppProtos.Error value5 = newError;
                        if (value5 != null) obj.error = value5;
                        continue;
                    default:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LoginResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Unrecognised fields become extension data, which WriteLoginResponse
                        // appends again after field 4.
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Makes sure an empty input still yields a non-null, registered LoginResponse.
            if (obj == null)
            {
                obj = new global::AppProtos.LoginResponse();
                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a bare Status value as field 1 with the same wire numbers as the status field of
        /// LoginResponse. Unlike that field, Fail is written here too, so a value is always
        /// present; for example, Success gives tag 8 then 2.
        /// </summary>
        private static void WriteStatus(global::AppProtos.LoginResponse.Status val, global::ProtoBuf.ProtoWriter writer)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::AppProtos.LoginResponse.Status _status = val;
            switch (_status)
            {
                case global::AppProtos.LoginResponse.Status.NewUserCreated:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                    break;
                case global::AppProtos.LoginResponse.Status.ExistingUserFound:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, _status);
                    break;
            }
        }
        /// <summary>
        /// Reads one Status value using the mapping 1 for Fail and 2 for Success, so the result
        /// depends only on the wire number. No header is read here, so the reader must already be
        /// positioned on the value; any other number goes to ThrowEnumException.
        /// </summary>
        private static global::AppProtos.LoginResponse.Status ReadStatus(global::AppProtos.LoginResponse.Status val, global::ProtoBuf.ProtoReader reader)
        {
            AppProtos.LoginResponse.Status status = default;
            int num = reader.ReadInt32();
            switch (num)
            {
                case 1:
                    status = global::AppProtos.LoginResponse.Status.NewUserCreated;
                    break;
                case 2:
                    status = global::AppProtos.LoginResponse.Status.ExistingUserFound;
                    break;
                default:
                    reader.ThrowEnumException(typeof(global::AppProtos.LoginResponse.Status), num);
                    break;
            }
            return status;
        }
        /// <summary>
        /// Writes a LongPollingRequest as fields 1 to 4 plus extension data, omitting each field
        /// that holds its default: a null payloadSecurity, a null or empty gameName, and false
        /// flags.
        /// </summary>
        private static void WriteLongPollingRequest(global::AppProtos.LongPollingRequest obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Subclasses are rejected for the same reason as in WriteLoginResponse.
            if (obj.GetType() != typeof(global::AppProtos.LongPollingRequest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LongPollingRequest), obj.GetType());
            {
                AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                if (payloadSecurity != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token_payloadSecurity = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
                    WritePayloadSecurity(payloadSecurity, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_payloadSecurity, writer);
                }
            }
            {
                string val = obj.gameName;
                if (val != null)
                {
                    // An empty gameName is written as nothing, so the reader sees no field 2 and
                    // leaves gameName at whatever value the target object already holds.
                    if (val != "")
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(val, writer);
                    }
                }
            }
            {
                // Only true is written, as tag 24 followed by 1; false is represented by the
                // absence of field 3.
                bool val = obj.initial;
                if (val == true)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
                }
            }
            {
                // Heartbeat follows the same rule as field 4: tag 32 then 1 when true, and nothing
                // when false.
                bool val = obj.heartbeat;
                if (val == true)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }

        /// <summary>
        /// Counterpart of WriteLongPollingRequest: creates the object lazily, merges
        /// payloadSecurity into any existing value, and keeps unknown fields as extension data.
        /// </summary>
        private static global::AppProtos.LongPollingRequest ReadLongPollingRequest(global::AppProtos.LongPollingRequest obj, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LongPollingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                        var token_payloadSecurity = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        AppProtos.PayloadSecurity value = ReadPayloadSecurity(payloadSecurity, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_payloadSecurity, reader);
                        if (value != null) obj.payloadSecurity = value;
                        continue;
                    case 2:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LongPollingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        string str = reader.ReadString();
                        // Field 2 arrives only for a non-empty name, so an empty name on the
                        // writing side leaves gameName unchanged here.
                        if (str != null) obj.gameName = str;
                        continue;
                    case 3:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LongPollingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        // Booleans are assigned directly, so an explicit false on the wire
                        // overrides an earlier true.
                        bool initial = reader.ReadBoolean();
                        obj.initial = initial;
                        continue;
                    case 4:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LongPollingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        bool heartbeat = reader.ReadBoolean();
                        obj.heartbeat = heartbeat;
                        continue;
                    default:
                        if (obj == null)
                        {
                            obj = new global::AppProtos.LongPollingRequest();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An empty request still yields a registered instance with all members at their
            // defaults.
            if (obj == null)
            {
                obj = new global::AppProtos.LongPollingRequest();
                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }

        /// <summary>
        /// Writes a LongPollingResponse: payloadSecurity, error and timeout first, then thirteen
        /// repeated notification lists as fields 4 to 16 in ascending order, and finally the
        /// extension data. Every list element becomes its own length-delimited sub-item under its
        /// list's field number, and null lists are skipped entirely.
        /// </summary>
        private static void WriteLongPollingResponse(global::AppProtos.LongPollingResponse obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::AppProtos.LongPollingResponse)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.LongPollingResponse), obj.GetType());
            {
                AppProtos.PayloadSecurity payloadSecurity = obj.payloadSecurity;
                if (payloadSecurity != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token_payloadSecurity = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
                    WritePayloadSecurity(payloadSecurity, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_payloadSecurity, writer);
                }
            }
            {
                AppProtos.Error error = obj.error;
                if (error != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token_error = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
                    WriteError(error, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_error, writer);
                }
            }
            {
                // Timeout is sent only when true, as tag 24 then 1, and is absent otherwise.
                bool val = obj.timeout;
                if (val == true)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteBoolean(val, writer);
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral> notificationServerGenerals = obj.notificationServerGenerals;
                if (notificationServerGenerals != null)
                {
                    // Each general notification gets its own field 4 header, and elements go onto
                    // the wire in list order.
                    foreach (global::AppProtos.NotificationServerGeneral subitem in notificationServerGenerals)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerGeneral(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerGift> notificationServerGifts = obj.notificationServerGifts;
                if (notificationServerGifts != null)
                {
                    // Gifts follow as field 5, one sub-item per gift, so a reader sees them after
                    // all general notifications.
                    foreach (global::AppProtos.NotificationServerGift subitem in notificationServerGifts)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerGift(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerEvent> notificationServerEvents = obj.notificationServerEvents;
                if (notificationServerEvents != null)
                {
                    foreach (global::AppProtos.NotificationServerEvent subitem in notificationServerEvents)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerEvent(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific> notificationServerSpecifics = obj.notificationServerSpecifics;
                if (notificationServerSpecifics != null)
                {
                    foreach (global::AppProtos.NotificationServerSpecific subitem in notificationServerSpecifics)
                    {
                        // Each list uses a distinct field number from 4 upward, and that number is
                        // how a reader tells the notification kinds apart, since all of them share
                        // the length-delimited wire type.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerSpecific(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift> notificationServerSpecificGifts = obj.notificationServerSpecificGifts;
                if (notificationServerSpecificGifts != null)
                {
                    foreach (global::AppProtos.NotificationServerSpecificGift subitem in notificationServerSpecificGifts)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerSpecificGift(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems> notificationServerSpecificGemses = obj.notificationServerSpecificGemses;
                if (notificationServerSpecificGemses != null)
                {
                    foreach (global::AppProtos.NotificationServerSpecificGems subitem in notificationServerSpecificGemses)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationServerSpecificGems(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive> notificationUserGiftGives = obj.notificationUserGiftGives;
                if (notificationUserGiftGives != null)
                {
                    foreach (global::AppProtos.NotificationUserGiftGive subitem in notificationUserGiftGives)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserGiftGive(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite> notificationUserFriendInvites = obj.notificationUserFriendInvites;
                if (notificationUserFriendInvites != null)
                {
                    foreach (global::AppProtos.NotificationUserFriendInvite subitem in notificationUserFriendInvites)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserFriendInvite(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply> notificationUserGuildApplies = obj.notificationUserGuildApplies;
                if (notificationUserGuildApplies != null)
                {
                    // Guild applications use field 12; StartSubItem and EndSubItem must enclose
                    // exactly one WriteNotificationUserGuildApply call so each length prefix
                    // matches its element.
                    foreach (global::AppProtos.NotificationUserGuildApply subitem in notificationUserGuildApplies)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserGuildApply(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite> notificationUserGuildInvites = obj.notificationUserGuildInvites;
                if (notificationUserGuildInvites != null)
                {
                    foreach (global::AppProtos.NotificationUserGuildInvite subitem in notificationUserGuildInvites)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserGuildInvite(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite> notificationUserPartyInvites = obj.notificationUserPartyInvites;
                if (notificationUserPartyInvites != null)
                {
                    foreach (global::AppProtos.NotificationUserPartyInvite subitem in notificationUserPartyInvites)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserPartyInvite(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts = obj.notificationUserAlbumBroadcasts;
                if (notificationUserAlbumBroadcasts != null)
                {
                    foreach (global::AppProtos.NotificationUserAlbumBroadcast subitem in notificationUserAlbumBroadcasts)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserAlbumBroadcast(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            {
                System.Collections.Generic.List<global::AppProtos.NotificationUserPrivateMsg> notificationUserPrivateMsgs = obj.notificationUserPrivateMsgs;
                if (notificationUserPrivateMsgs != null)
                {
                    foreach (global::AppProtos.NotificationUserPrivateMsg subitem in notificationUserPrivateMsgs)
                    {
                        // Field 16 is the first tag here that no longer fits in one byte: (16 <<
                        // 3) | 2 = 130, which encodes as the two varint bytes 130 and 1.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(subitem, writer);
                        WriteNotificationUserPrivateMsg(subitem, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Extension data is appended after field 16, so unknown fields kept from a read are
            // written back last.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
