/*
 * Encodes and decodes a group of report, reset, room and crib-item message types using
 * protobuf-net's low-level ProtoWriter and ProtoReader, inside a TypeModel subclass. Each Write
 * method refuses subtypes and emits only non-default fields in field-number order. It nests
 * sub-messages through the WritePayloadSecurity, WriteError, WriteCribItem and WriteRoom helpers,
 * then re-emits any unknown fields kept on the object. Each Read method loops over field headers
 * until the current message ends, merges recognised fields into the supplied instance (creating
 * one only when needed) and stores unknown fields as extension data; it never returns null. Where
 * a Write and Read pair exists, both sides use the same field numbers and wire types, so a change
 * to one must be mirrored in the other.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

using AppProtos;

public sealed partial class MySerializer : TypeModel
{

    /// <summary>
    /// Writes payloadSecurity as field 1 and zenmetorId as field 2. A null sub-message, or a null
    /// or empty string, is left off the wire, so a reader sees the same thing as an absent field.
    /// </summary>
    static void WriteReportRequest(ReportRequest a, ProtoWriter b)
    {
        // This is an exact type comparison, not an is-check. An instance of any class derived from
        // ReportRequest is refused by ThrowUnexpectedSubtype instead of being written with only
        // the base fields.
        System.Type f = a.GetType();
        if (typeof(ReportRequest) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReportRequest), f);
        }
        PayloadSecurity c = a.payloadSecurity;
        if (c != null)
        {
            // Field 1 is length-delimited, so its tag byte is (1 << 3) | 2 = 0x0A. StartSubItem
            // and EndSubItem bracket the nested message so its length prefix wraps whatever
            // WritePayloadSecurity emits. The token from StartSubItem must be handed back to the
            // matching EndSubItem.
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var d = ProtoWriter.StartSubItem(c, b);
            WritePayloadSecurity(c, b);
            ProtoWriter.EndSubItem(d, b);
        }
        string d2 = a.zenmetorId;
        if (d2 != null)
        {
            // An empty string is treated like null and skipped, so both leave the reader's
            // existing zenmetorId value in place.
            if (d2 != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(d2, b);
            }
        }

        // Re-emits fields this code does not recognise that were captured into the object's
        // extension data during an earlier read, so a read-then-write round trip keeps them. It
        // runs after all known fields.
        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads into a when it is non-null, merging into its current values; otherwise it reads into a
    /// new ReportRequest. Callers pass null to get a fresh object, and the result is never null.
    /// </summary>
    static AppProtos.ReportRequest ReadReportRequest(AppProtos.ReportRequest a, ProtoReader b)
    {
        int c;
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop. Each iteration handles exactly one field.
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    // For unknown field numbers the instance is created first, so the raw field
                    // can be stored in its extension data rather than dropped.
                    if (a is null)
                    {
                        // A new instance is registered with the reader through NoteObject right
                        // after creation, before any field is assigned to it.
                        ProtoReader.NoteObject(a = new AppProtos.ReportRequest(), b);
                    }
                    // The reader's AppendExtensionData copies this field's raw bytes into a's
                    // extension store. The writer-side AppendExtensionData later re-emits them.
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ReportRequest(), b);
                    }
                    string f;
                    // A null result leaves zenmetorId unchanged, while any string, including an
                    // empty one, overwrites it. If field 2 appears twice, the last value wins.
                    if ((f = b.ReadString()) != null)
                    {
                        a.zenmetorId = f;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ReportRequest(), b);
                }
                // The existing payloadSecurity is passed to ReadPayloadSecurity, so a second
                // occurrence of field 1 merges into it instead of replacing it. The sub-item token
                // pairs StartSubItem with EndSubItem and bounds the nested read to its length
                // prefix.
                var h = a.payloadSecurity;
                var d = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity g = ReadPayloadSecurity(h, b);
                ProtoReader.EndSubItem(d, b);
                PayloadSecurity e;
                // Only a non-null result is stored; otherwise the field keeps its previous value.
                if ((e = g) != null)
                {
                    a.payloadSecurity = e;
                }
            }
        }

        // A zero-length message has no fields, so the loop never ran. Creating the instance here
        // makes the method return an object instead of null.
        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ReportRequest(), b);
        }

        return a;
    }

    /// <summary>
    /// Uses the same layout as WriteReportRequest, except that field 2 is a nested Error message.
    /// It is written through WriteError inside its own length-prefixed sub-item.
    /// </summary>
    static void WriteReportResponse(ReportResponse a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(ReportResponse) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ReportResponse), f);
        }
        PayloadSecurity c = a.payloadSecurity;
        if (c != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var d = ProtoWriter.StartSubItem(c, b);
            WritePayloadSecurity(c, b);
            ProtoWriter.EndSubItem(d, b);
        }
        Error d2 = a.error;
        if (d2 != null)
        {
            // The tag for field 2 with the length-delimited wire type is (2 << 3) | 2 = 0x12.
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            var c2 = ProtoWriter.StartSubItem(d2, b);
            WriteError(d2, b);
            ProtoWriter.EndSubItem(c2, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Mirrors WriteReportResponse: field 1 goes to payloadSecurity, field 2 to error, and anything
    /// else to extension data.
    /// </summary>
    static AppProtos.ReportResponse ReadReportResponse(AppProtos.ReportResponse a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ReportResponse(), b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ReportResponse(), b);
                    }
                    // error is merged the same way as payloadSecurity: the current value is handed
                    // to ReadError, and only a non-null result replaces it.
                    var h = a.error;
                    var d = ProtoReader.StartSubItem(b);
                    AppProtos.Error g = ReadError(h, b);
                    ProtoReader.EndSubItem(d, b);
                    Error e;
                    if ((e = g) != null)
                    {
                        a.error = e;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ReportResponse(), b);
                }
                var h = a.payloadSecurity;
                var d = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity g = ReadPayloadSecurity(h, b);
                ProtoReader.EndSubItem(d, b);
                PayloadSecurity e;
                if ((e = g) != null)
                {
                    a.payloadSecurity = e;
                }
            }
        }

        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ReportResponse(), b);
        }

        return a;
    }

    /// <summary>
    /// Carries only field 1. With a null payloadSecurity and no extension data, the encoded body is
    /// zero bytes long.
    /// </summary>
    static void WriteResetDBsRequest(ResetDBsRequest a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(ResetDBsRequest) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetDBsRequest), f);
        }
        PayloadSecurity d = a.payloadSecurity;
        if (d != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var c = ProtoWriter.StartSubItem(d, b);
            WritePayloadSecurity(d, b);
            ProtoWriter.EndSubItem(c, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Only field 1 is recognised here, so every other field number, including 2, goes to extension
    /// data.
    /// </summary>
    static AppProtos.ResetDBsRequest ReadResetDBsRequest(AppProtos.ResetDBsRequest a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ResetDBsRequest(), b);
                }
                b.AppendExtensionData(a);
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ResetDBsRequest(), b);
                }
                var f = a.payloadSecurity;
                var e = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity d = ReadPayloadSecurity(f, b);
                ProtoReader.EndSubItem(e, b);
                PayloadSecurity g;
                if ((g = d) != null)
                {
                    a.payloadSecurity = g;
                }
            }
        }

        // For zero-length input, this is the only place the object gets created.
        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ResetDBsRequest(), b);
        }

        return a;
    }

    /// <summary>
    /// The wire layout matches WriteReportResponse: payloadSecurity as field 1 and Error as field
    /// 2, each skipped when null.
    /// </summary>
    static void WriteResetDBsResponse(ResetDBsResponse a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(ResetDBsResponse) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetDBsResponse), f);
        }
        PayloadSecurity c = a.payloadSecurity;
        if (c != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var d = ProtoWriter.StartSubItem(c, b);
            WritePayloadSecurity(c, b);
            ProtoWriter.EndSubItem(d, b);
        }
        Error d2 = a.error;
        if (d2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            var c2 = ProtoWriter.StartSubItem(d2, b);
            WriteError(d2, b);
            ProtoWriter.EndSubItem(c2, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes the layout written by WriteResetDBsResponse, merging fields 1 and 2 into any
    /// existing sub-messages on a.
    /// </summary>
    static AppProtos.ResetDBsResponse ReadResetDBsResponse(AppProtos.ResetDBsResponse a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ResetDBsResponse(), b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ResetDBsResponse(), b);
                    }
                    var h = a.error;
                    var d = ProtoReader.StartSubItem(b);
                    AppProtos.Error g = ReadError(h, b);
                    ProtoReader.EndSubItem(d, b);
                    Error e;
                    if ((e = g) != null)
                    {
                        a.error = e;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ResetDBsResponse(), b);
                }
                var h = a.payloadSecurity;
                var d = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity g = ReadPayloadSecurity(h, b);
                ProtoReader.EndSubItem(d, b);
                PayloadSecurity e;
                if ((e = g) != null)
                {
                    a.payloadSecurity = e;
                }
            }
        }

        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ResetDBsResponse(), b);
        }

        return a;
    }

    /// <summary>
    /// Adds an int flag as field 2, varint encoded. A flag of 0 is not written, so 0 and absent
    /// look the same on the wire.
    /// </summary>
    static void WriteResetPlayerRequest(ResetPlayerRequest a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(ResetPlayerRequest) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetPlayerRequest), f);
        }
        PayloadSecurity d = a.payloadSecurity;
        if (d != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var c = ProtoWriter.StartSubItem(d, b);
            WritePayloadSecurity(d, b);
            ProtoWriter.EndSubItem(c, b);
        }
        int c2 = a.flag;
        if (c2 != 0)
        {
            // The tag is (2 << 3) | 0 = 0x10, followed by the value as a varint, so a flag of 5
            // gives the bytes 0x10 0x05. A negative flag is sign-extended to 64 bits and takes ten
            // varint bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(c2, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Field 1 merges into payloadSecurity, field 2 assigns flag directly, and any other field
    /// becomes extension data.
    /// </summary>
    static AppProtos.ResetPlayerRequest ReadResetPlayerRequest(AppProtos.ResetPlayerRequest a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ResetPlayerRequest(), b);
                    }
                    b.AppendExtensionData(a);
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ResetPlayerRequest(), b);
                    }
                    // An int needs no null check here. A received 0 is assigned and overwrites any
                    // earlier value on a; a repeated field 2 keeps the last value.
                    a.flag = b.ReadInt32();
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ResetPlayerRequest(), b);
                }
                var g = a.payloadSecurity;
                var d = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity f = ReadPayloadSecurity(g, b);
                ProtoReader.EndSubItem(d, b);
                PayloadSecurity e;
                if ((e = f) != null)
                {
                    a.payloadSecurity = e;
                }
            }
        }

        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ResetPlayerRequest(), b);
        }

        return a;
    }

    /// <summary>
    /// Writes payloadSecurity, error and the result string as fields 1 to 3. Each is skipped when
    /// null, and result is also skipped when empty.
    /// </summary>
    static void WriteResetPlayerResponse(ResetPlayerResponse a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(ResetPlayerResponse) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ResetPlayerResponse), f);
        }
        PayloadSecurity d = a.payloadSecurity;
        if (d != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var c = ProtoWriter.StartSubItem(d, b);
            WritePayloadSecurity(d, b);
            ProtoWriter.EndSubItem(c, b);
        }
        Error d2 = a.error;
        if (d2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            var c2 = ProtoWriter.StartSubItem(d2, b);
            WriteError(d2, b);
            ProtoWriter.EndSubItem(c2, b);
        }
        string d3 = a.result;
        if (d3 != null)
        {
            if (d3 != "")
            {
                // The field 3 string tag is (3 << 3) | 2 = 0x1A. WriteString then emits the UTF-8
                // byte length followed by the bytes, so "ok" becomes 0x1A 0x02 'o' 'k'.
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(d3, b);
            }
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// The nested checks test field numbers 1, 2 and 3 in turn, and the innermost branch is the
    /// fallback for unknown numbers.
    /// </summary>
    static AppProtos.ResetPlayerResponse ReadResetPlayerResponse(AppProtos.ResetPlayerResponse a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (c != 3)
                    {
                        if (a is null)
                        {
                            ProtoReader.NoteObject(a = new AppProtos.ResetPlayerResponse(), b);
                        }
                        b.AppendExtensionData(a);
                    }
                    else
                    {
                        if (a is null)
                        {
                            ProtoReader.NoteObject(a = new AppProtos.ResetPlayerResponse(), b);
                        }
                        string f;
                        if ((f = b.ReadString()) != null)
                        {
                            a.result = f;
                        }
                    }
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.ResetPlayerResponse(), b);
                    }
                    var h = a.error;
                    var d = ProtoReader.StartSubItem(b);
                    AppProtos.Error g = ReadError(h, b);
                    ProtoReader.EndSubItem(d, b);
                    Error e;
                    if ((e = g) != null)
                    {
                        a.error = e;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.ResetPlayerResponse(), b);
                }
                var h = a.payloadSecurity;
                var d = ProtoReader.StartSubItem(b);
                AppProtos.PayloadSecurity g = ReadPayloadSecurity(h, b);
                ProtoReader.EndSubItem(d, b);
                PayloadSecurity e;
                if ((e = g) != null)
                {
                    a.payloadSecurity = e;
                }
            }
        }

        // As in the other readers, an empty input still yields a new ResetPlayerResponse rather
        // than null.
        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.ResetPlayerResponse(), b);
        }

        return a;
    }

    /// <summary>
    /// Writes a flat record in field order 1 to 7: three identifier strings, two long values, a
    /// name and a repeated list of CribItem messages.
    /// </summary>
    static void WriteRoom(Room a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(Room) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Room), f);
        }
        string d = a.id;
        if (d != null)
        {
            if (d != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                ProtoWriter.WriteString(d, b);
            }
        }
        string e = a.playerId;
        if (e != null)
        {
            if (e != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(e, b);
            }
        }
        string f2 = a.roomId;
        if (f2 != null)
        {
            if (f2 != "")
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(f2, b);
            }
        }
        // A long of 0 is skipped like the other defaults. Non-zero values are written as varints,
        // so small positive values stay short while any negative value takes ten bytes.
        long g = a.dateCreated;
        if (g != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt64(g, b);
        }
        long h = a.dateLastUpdated;
        if (h != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt64(h, b);
        }
        string g2 = a.name;
        if (g2 != null)
        {
            if (g2 != "")
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, b);
                ProtoWriter.WriteString(g2, b);
            }
        }
        // The repeated message field is written unpacked. Each element gets its own field-7 header
        // (0x3A) and length-prefixed body, and a null or empty list writes nothing.
        List<CribItem> h2 = a.cribItems;
        if (h2 != null)
        {
            List<CribItem>.Enumerator j = h2.GetEnumerator();
            while (j.MoveNext())
            {
                var i = j.Current;
                ProtoWriter.WriteFieldHeader(7, WireType.String, b);
                var c = ProtoWriter.StartSubItem(i, b);
                WriteCribItem(i, b);
                ProtoWriter.EndSubItem(c, b);
            }
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Fields 1, 2, 3 and 6 are strings, 4 and 5 are longs, and 7 is the repeated CribItem. The
    /// nesting checks them in that order before falling back to extension data.
    /// </summary>
    static AppProtos.Room ReadRoom(AppProtos.Room a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (c != 3)
                    {
                        if (c != 4)
                        {
                            if (c != 5)
                            {
                                if (c != 6)
                                {
                                    if (c != 7)
                                    {
                                        if (a is null)
                                        {
                                            ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                                        }
                                        b.AppendExtensionData(a);
                                    }
                                    else
                                    {
                                        if (a is null)
                                        {
                                            ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                                        }
                                        // f starts as the instance's current cribItems list, or as
                                        // a new empty list when that is null. The loop below
                                        // appends each decoded element to f.
                                        List<AppProtos.CribItem> f = a.cribItems;
                                        if (f is null)
                                        {
                                            f = new List<AppProtos.CribItem>();
                                        }
                                        // The field number is saved so TryReadFieldHeader consumes
                                        // the next header only when it repeats field 7; a header
                                        // for any other field is left for the outer loop. For
                                        // three consecutive CribItem entries, the do-while runs
                                        // three times within a single visit to this branch.
                                        int e = b.FieldNumber;
                                        do
                                        {
                                            List<AppProtos.CribItem> list = f;
                                            var i = ProtoReader.StartSubItem(b);
                                            // Each element is read into a fresh object, since the
                                            // seed is null, and is never merged with an earlier
                                            // one. The sub-item brackets bound the read to that
                                            // element's length.
                                            AppProtos.CribItem g = ReadCribItem(null, b);
                                            ProtoReader.EndSubItem(i, b);
                                            list.Add(g);
                                        } while (b.TryReadFieldHeader(e));
                                    }
                                }
                                else
                                {
                                    if (a is null)
                                    {
                                        ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                                    }
                                    string f;
                                    if ((f = b.ReadString()) != null)
                                    {
                                        a.name = f;
                                    }
                                }
                            }
                            else
                            {
                                if (a is null)
                                {
                                    ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                                }
                                // Read as a varint and assigned even when 0. If field 5 appears
                                // twice, the last value wins.
                                long e = b.ReadInt64();
                                a.dateLastUpdated = e;
                            }
                        }
                        else
                        {
                            if (a is null)
                            {
                                ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                            }
                            long e = b.ReadInt64();
                            a.dateCreated = e;
                        }
                    }
                    else
                    {
                        if (a is null)
                        {
                            ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                        }
                        string f;
                        if ((f = b.ReadString()) != null)
                        {
                            a.roomId = f;
                        }
                    }
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                    }
                    string f;
                    if ((f = b.ReadString()) != null)
                    {
                        a.playerId = f;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.Room(), b);
                }
                string f;
                if ((f = b.ReadString()) != null)
                {
                    a.id = f;
                }
            }
        }

        // A Room with no fields on the wire comes back as a new default instance.
        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.Room(), b);
        }

        return a;
    }

    /// <summary>
    /// Follows the same pattern as WriteRoom but carries only roomId, playerId and the CribItem
    /// list, numbered 1, 2 and 3.
    /// </summary>
    static void WriteRoomCribItem(RoomCribItem a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(RoomCribItem) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(RoomCribItem), f);
        }
        string d = a.roomId;
        if (d != null)
        {
            if (d != "")
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                ProtoWriter.WriteString(d, b);
            }
        }
        string e = a.playerId;
        if (e != null)
        {
            if (e != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(e, b);
            }
        }
        List<CribItem> f2 = a.cribItems;
        if (f2 != null)
        {
            List<CribItem>.Enumerator i = f2.GetEnumerator();
            while (i.MoveNext())
            {
                var g = i.Current;
                // Each list element gets its own field-3 header (tag 0x1A) and its own length
                // prefix.
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                var c = ProtoWriter.StartSubItem(g, b);
                WriteCribItem(g, b);
                ProtoWriter.EndSubItem(c, b);
            }
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Field 3 is the repeated CribItem list, read with the same consecutive-run loop as ReadRoom.
    /// </summary>
    static AppProtos.RoomCribItem ReadRoomCribItem(AppProtos.RoomCribItem a, ProtoReader b)
    {
        int c;
        while ((c = b.ReadFieldHeader()) > 0)
        {
            if (c != 1)
            {
                if (c != 2)
                {
                    if (c != 3)
                    {
                        if (a is null)
                        {
                            ProtoReader.NoteObject(a = new AppProtos.RoomCribItem(), b);
                        }
                        b.AppendExtensionData(a);
                    }
                    else
                    {
                        if (a is null)
                        {
                            ProtoReader.NoteObject(a = new AppProtos.RoomCribItem(), b);
                        }
                        List<AppProtos.CribItem> e = a.cribItems;
                        if (e is null)
                        {
                            e = new List<AppProtos.CribItem>();
                        }
                        // As in ReadRoom, only headers that repeat field 3 are consumed here; any
                        // other header returns control to the outer loop.
                        int f = b.FieldNumber;
                        do
                        {
                            List<AppProtos.CribItem> list = e;
                            var h = ProtoReader.StartSubItem(b);
                            AppProtos.CribItem g = ReadCribItem(null, b);
                            ProtoReader.EndSubItem(h, b);
                            list.Add(g);
                        } while (b.TryReadFieldHeader(f));
                    }
                }
                else
                {
                    if (a is null)
                    {
                        ProtoReader.NoteObject(a = new AppProtos.RoomCribItem(), b);
                    }
                    string f;
                    if ((f = b.ReadString()) != null)
                    {
                        a.playerId = f;
                    }
                }
            }
            else
            {
                if (a is null)
                {
                    ProtoReader.NoteObject(a = new AppProtos.RoomCribItem(), b);
                }
                string f;
                if ((f = b.ReadString()) != null)
                {
                    a.roomId = f;
                }
            }
        }

        if (a is null)
        {
            ProtoReader.NoteObject(a = new AppProtos.RoomCribItem(), b);
        }

        return a;
    }

    /// <summary>
    /// Field 1 carries payloadSecurity and field 2 repeats once per Room. Each Room is nested
    /// through WriteRoom, which in turn nests its CribItem list, so the output holds sub-items two
    /// levels deep.
    /// </summary>
    static void WriteSaveCribItemRequest(SaveCribItemRequest a, ProtoWriter b)
    {
        System.Type f = a.GetType();
        if (typeof(SaveCribItemRequest) != f)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SaveCribItemRequest), f);
        }
        PayloadSecurity e = a.payloadSecurity;
        if (e != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var c = ProtoWriter.StartSubItem(e, b);
            WritePayloadSecurity(e, b);
            ProtoWriter.EndSubItem(c, b);
        }
        List<Room> f2 = a.rooms;
        if (f2 != null)
        {
            List<Room>.Enumerator h = f2.GetEnumerator();
            while (h.MoveNext())
            {
                var g = h.Current;
                // Each Room's StartSubItem and EndSubItem pair opens and closes within one
                // iteration, so every length prefix is complete before the next field-2 header
                // (0x12) is written.
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                var c2 = ProtoWriter.StartSubItem(g, b);
                WriteRoom(g, b);
                ProtoWriter.EndSubItem(c2, b);
            }
        }

        // Unknown fields are written after all the Room entries.
        ProtoWriter.AppendExtensionData(a, b);
    }
}
