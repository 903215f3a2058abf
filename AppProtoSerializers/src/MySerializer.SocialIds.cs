/*
 * Converts AppProtos messages and enums to and from the protocol buffers wire format using
 * protobuf-net's ProtoReader and ProtoWriter, as static members of the partial MySerializer type
 * model. Each Write method first checks that the object is exactly its declared type. It then
 * emits only fields that differ from an omitted value (null, empty string, zero, or a
 * field-specific number such as -1 or 10), writes nested messages between StartSubItem and
 * EndSubItem by calling the matching Write method, and finishes with the object's extension data.
 * Each Read method loops over field headers until the reader returns 0, creating the target lazily
 * and merging nested messages into existing instances through the matching Read method. Unknown
 * field numbers become extension data. Enum values pass through explicit switch tables, so a
 * number outside the listed members raises an enum exception in either direction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using global::AppProtos;

public sealed partial class MySerializer : TypeModel {
  /// <summary>
  /// Fills a SearchGuildResponse from the reader. A non-null a is updated in place; otherwise one
  /// is created. Field 1 carries the security payload, field 2 the guilds and field 3 the result
  /// code. The loop ends when ReadFieldHeader yields 0 at the end of the message or sub-item.
  /// </summary>
  private static global::AppProtos.SearchGuildResponse ReadSearchGuildResponse(global::AppProtos.SearchGuildResponse a, ProtoReader b) {
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          // The instance is created on first use and registered with the reader through NoteObject
          // before any nested read. This is why every case, including the unknown-field branch,
          // repeats the same guard.
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchGuildResponse()), b);
          }
          global::AppProtos.PayloadSecurity d1 = a.payloadSecurity;
          // StartSubItem limits reading to the nested message's length prefix. EndSubItem must be
          // called with the same token so the outer loop resumes right after the sub-message
          // bytes.
          SubItemToken d = ProtoReader.StartSubItem(b);
          // Passing the current value makes a second field-1 block merge into the existing
          // PayloadSecurity instead of replacing it.
          global::AppProtos.PayloadSecurity e = ReadPayloadSecurity(d1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.PayloadSecurity f = e;
            // A null result leaves the previously held value untouched.
            if(f != null) {
              a.payloadSecurity = e;
            }
          }
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchGuildResponse()), b);
          }
          List<global::AppProtos.Guild> g1 = a.guilds;
          if(g1 == null) {
            g1 = new List<global::AppProtos.Guild>();
          }
          // The field number is captured so the do-while below can keep reading while the
          // following header repeats it.
          int g2 = b.FieldNumber;
          do {
            List<global::AppProtos.Guild> g = g1;
            d = ProtoReader.StartSubItem(b);
            // Each guild is read into a fresh object (null passed in), so separate entries never
            // merge with one another.
            global::AppProtos.Guild h = ReadGuild((global::AppProtos.Guild)null, b);
            ProtoReader.EndSubItem(d, b);
            g.Add(h);
          } while(b.TryReadFieldHeader(g2));
          continue;
        case 3:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchGuildResponse()), b);
          }
          // Only wire values 1 through 24 map to GuildCode. A value of 0 or 25 reaches the default
          // branch and raises an enum exception, so no unlisted code is stored.
          int k2 = b.ReadInt32();
          global::AppProtos.GuildCode k = default(global::AppProtos.GuildCode);
          switch (k2) {
            case 1: k = (global::AppProtos.GuildCode)1; break;
            case 2: k = (global::AppProtos.GuildCode)2; break;
            case 3: k = (global::AppProtos.GuildCode)3; break;
            case 4: k = (global::AppProtos.GuildCode)4; break;
            case 5: k = (global::AppProtos.GuildCode)5; break;
            case 6: k = (global::AppProtos.GuildCode)6; break;
            case 7: k = (global::AppProtos.GuildCode)7; break;
            case 8: k = (global::AppProtos.GuildCode)8; break;
            case 9: k = (global::AppProtos.GuildCode)9; break;
            case 10: k = (global::AppProtos.GuildCode)10; break;
            case 11: k = (global::AppProtos.GuildCode)11; break;
            case 12: k = (global::AppProtos.GuildCode)12; break;
            case 13: k = (global::AppProtos.GuildCode)13; break;
            case 14: k = (global::AppProtos.GuildCode)14; break;
            case 15: k = (global::AppProtos.GuildCode)15; break;
            case 16: k = (global::AppProtos.GuildCode)16; break;
            case 17: k = (global::AppProtos.GuildCode)17; break;
            case 18: k = (global::AppProtos.GuildCode)18; break;
            case 19: k = (global::AppProtos.GuildCode)19; break;
            case 20: k = (global::AppProtos.GuildCode)20; break;
            case 21: k = (global::AppProtos.GuildCode)21; break;
            case 22: k = (global::AppProtos.GuildCode)22; break;
            case 23: k = (global::AppProtos.GuildCode)23; break;
            case 24: k = (global::AppProtos.GuildCode)24; break;
            default: b.ThrowEnumException(typeof(global::AppProtos.GuildCode), k2); break;
          }
          // A repeated field 3 overwrites the earlier value, so the last one on the wire wins.
          a.retVal = k;
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchGuildResponse()), b);
          }
          // Unknown field numbers are kept as extension data on the object. The Write methods
          // append this data back after the known fields, so unrecognised fields survive a read
          // followed by a write.
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    // For an empty message no case ran, so the object is created here; the method therefore never
    // returns null.
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchGuildResponse()), b);
    }
    return a;
  }
  /// <summary>
  /// Writes a SearchInventoryRequest in ascending field-number order, skipping any value that
  /// equals its omitted value. A request whose fields all hold those values produces only its
  /// extension data.
  /// </summary>
  private static void WriteSearchInventoryRequest(global::AppProtos.SearchInventoryRequest a, ProtoWriter b) {
    // The comparison is on the exact runtime type. A derived class is rejected through
    // ThrowUnexpectedSubtype rather than written with only its base fields.
    if((object)a.GetType() != (object)typeof(global::AppProtos.SearchInventoryRequest)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchInventoryRequest), a.GetType());
    }
    global::AppProtos.PayloadSecurity d = a.payloadSecurity;
    if(d != null) {
      // Field 1 is length-delimited, so its tag byte is (1<<3)|2 = 10, followed by a length prefix
      // and the nested PayloadSecurity bytes.
      ProtoWriter.WriteFieldHeader(1, WireType.String, b);
      SubItemToken e = ProtoWriter.StartSubItem(d, b);
      WritePayloadSecurity(d, b);
      ProtoWriter.EndSubItem(e, b);
    }
    string f = a.playerId;
    // Null and empty strings are both omitted, so on the wire the two are indistinguishable.
    if(f != null && f != "") {
      ProtoWriter.WriteFieldHeader(2, WireType.String, b);
      ProtoWriter.WriteString(f, b);
    }
    int g = a.npcId;
    // -1 is the omitted value for npcId. Any other negative number is written as an int32 varint,
    // which takes ten bytes; -2 is an example.
    if(g != -1) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
      ProtoWriter.WriteInt32(g, b);
    }
    List<string> h = a.itemIds;
    if(h != null) {
      // Each element gets its own field-4 header, the unpacked repeated form that the reader's
      // TryReadFieldHeader loop consumes.
      foreach(string i in h) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, b);
        ProtoWriter.WriteString(i, b);
      }
    }
    string j = a.category;
    if(j != null && j != "") {
      ProtoWriter.WriteFieldHeader(5, WireType.String, b);
      ProtoWriter.WriteString(j, b);
    }
    int k = a.index;
    if(k != 0) {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
      ProtoWriter.WriteInt32(k, b);
    }
    int l = a.pageSize;
    // 10 is the omitted value for pageSize. A pageSize of 25 writes tag (7<<3)|0 = 56 and then 25,
    // while 10 writes nothing, so to this writer a missing field 7 means 10.
    if(l != 10) {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
      ProtoWriter.WriteInt32(l, b);
    }
    // Extension data collected during a read is appended after all known fields.
    ProtoWriter.AppendExtensionData((IExtensible)a, b);
  }
  /// <summary>
  /// Mirrors the writer. String fields are assigned only when ReadString returns non-null, integer
  /// fields are assigned directly, and a repeated scalar field keeps the last value read.
  /// </summary>
  private static global::AppProtos.SearchInventoryRequest ReadSearchInventoryRequest(global::AppProtos.SearchInventoryRequest a, ProtoReader b) {
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          global::AppProtos.PayloadSecurity d1 = a.payloadSecurity;
          SubItemToken d = ProtoReader.StartSubItem(b);
          global::AppProtos.PayloadSecurity e = ReadPayloadSecurity(d1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.PayloadSecurity f = e;
            if(f != null) {
              a.payloadSecurity = e;
            }
          }
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          string f1 = b.ReadString();
          if(f1 != null) {
            a.playerId = f1;
          }
          continue;
        case 3:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          // There is no check against -1 here; a wire value of -1 is stored like any other.
          int h = b.ReadInt32();
          a.npcId = h;
          continue;
        case 4:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          List<string> i1 = a.itemIds;
          if(i1 == null) {
            i1 = new List<string>();
          }
          int i2 = b.FieldNumber;
          // One string is added per entry, and consecutive field-4 headers are consumed by
          // TryReadFieldHeader without leaving the loop.
          do {
            i1.Add(b.ReadString());
          } while(b.TryReadFieldHeader(i2));
          continue;
        case 5:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          string k1 = b.ReadString();
          if(k1 != null) {
            a.category = k1;
          }
          continue;
        case 6:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          int j2 = b.ReadInt32();
          a.index = j2;
          continue;
        case 7:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          int k2 = b.ReadInt32();
          // A pageSize of 0 on the wire is stored as 0. Only an absent field 7 leaves the object's
          // earlier value in place.
          a.pageSize = k2;
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
          }
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryRequest()), b);
    }
    return a;
  }
  /// <summary>
  /// Writes the payload security (field 1), the error (field 2) and each inventory (field 3) as
  /// nested messages. Each sits between StartSubItem and EndSubItem so that its length prefix
  /// covers only that message.
  /// </summary>
  private static void WriteSearchInventoryResponse(global::AppProtos.SearchInventoryResponse a, ProtoWriter b) {
    if((object)a.GetType() != (object)typeof(global::AppProtos.SearchInventoryResponse)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SearchInventoryResponse), a.GetType());
    }
    global::AppProtos.PayloadSecurity d = a.payloadSecurity;
    if(d != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, b);
      SubItemToken e = ProtoWriter.StartSubItem(d, b);
      WritePayloadSecurity(d, b);
      ProtoWriter.EndSubItem(e, b);
    }
    global::AppProtos.Error f = a.error;
    if(f != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, b);
      SubItemToken e = ProtoWriter.StartSubItem(f, b);
      WriteError(f, b);
      ProtoWriter.EndSubItem(e, b);
    }
    List<global::AppProtos.Inventory> g = a.inventories;
    if(g != null) {
      // Each inventory produces its own header and length-prefixed block. An empty list writes
      // nothing, exactly as a null list does.
      foreach(global::AppProtos.Inventory h in g) {
        ProtoWriter.WriteFieldHeader(3, WireType.String, b);
        SubItemToken e = ProtoWriter.StartSubItem(h, b);
        WriteInventory(h, b);
        ProtoWriter.EndSubItem(e, b);
      }
    }
    ProtoWriter.AppendExtensionData((IExtensible)a, b);
  }
  /// <summary>
  /// Reads the same three fields. Fields 1 and 2 merge into the objects already held; field 3 reads
  /// each inventory separately and appends it.
  /// </summary>
  private static global::AppProtos.SearchInventoryResponse ReadSearchInventoryResponse(global::AppProtos.SearchInventoryResponse a, ProtoReader b) {
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryResponse()), b);
          }
          global::AppProtos.PayloadSecurity d1 = a.payloadSecurity;
          SubItemToken d = ProtoReader.StartSubItem(b);
          global::AppProtos.PayloadSecurity e = ReadPayloadSecurity(d1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.PayloadSecurity f = e;
            if(f != null) {
              a.payloadSecurity = e;
            }
          }
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryResponse()), b);
          }
          global::AppProtos.Error f1 = a.error;
          d = ProtoReader.StartSubItem(b);
          // The existing error is passed in, so a second field-2 block merges into it rather than
          // replacing it.
          global::AppProtos.Error h = ReadError(f1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.Error i = h;
            if(i != null) {
              a.error = h;
            }
          }
          continue;
        case 3:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryResponse()), b);
          }
          List<global::AppProtos.Inventory> i1 = a.inventories;
          if(i1 == null) {
            i1 = new List<global::AppProtos.Inventory>();
          }
          int i2 = b.FieldNumber;
          do {
            List<global::AppProtos.Inventory> i3 = i1;
            d = ProtoReader.StartSubItem(b);
            // Each inventory starts from null, so separate entries share no state.
            global::AppProtos.Inventory k = ReadInventory((global::AppProtos.Inventory)null, b);
            ProtoReader.EndSubItem(d, b);
            i3.Add(k);
          } while(b.TryReadFieldHeader(i2));
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryResponse()), b);
          }
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.SearchInventoryResponse()), b);
    }
    return a;
  }
  /// <summary>
  /// Enum helper that wraps the value as field 1 with varint wire type. Only members 0, 1 and 2 map
  /// to a number. Any other value reaches ThrowEnumException after the header has already been
  /// written.
  /// </summary>
  private static void WriteSearchType(global::AppProtos.SearchType a, ProtoWriter b) {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
    switch (a) {
      case (global::AppProtos.SearchType)0: ProtoWriter.WriteInt32(0, b); break;
      case (global::AppProtos.SearchType)1: ProtoWriter.WriteInt32(1, b); break;
      case (global::AppProtos.SearchType)2: ProtoWriter.WriteInt32(2, b); break;
      default: ProtoWriter.ThrowEnumException(b, (object)a); break;
    }
  }
  /// <summary>
  /// The incoming a is not consulted; the result comes only from the wire value, and anything
  /// outside 0–2 throws.
  /// </summary>
  private static global::AppProtos.SearchType ReadSearchType(global::AppProtos.SearchType a, ProtoReader b) {
    global::AppProtos.SearchType e = default(global::AppProtos.SearchType);
    int d = b.ReadInt32();
    switch (d) {
      case 0: e = (global::AppProtos.SearchType)0; break;
      case 1: e = (global::AppProtos.SearchType)1; break;
      case 2: e = (global::AppProtos.SearchType)2; break;
      default: b.ThrowEnumException(typeof(global::AppProtos.SearchType), d); break;
    }
    return e;
  }
  private static void WriteSocialId(global::AppProtos.SocialId a, ProtoWriter b) {
    if((object)a.GetType() != (object)typeof(global::AppProtos.SocialId)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SocialId), a.GetType());
    }
    global::AppProtos.SocialId.SocialIdTypeEnum d = a.type;
    // type is omitted when it equals the member the reader also starts from. That member is the
    // only one the switch maps, and its wire value is 1.
    if(d != global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK) {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
      global::AppProtos.SocialId.SocialIdTypeEnum e = d;
      switch (e) {
        case global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK: ProtoWriter.WriteInt32(1, b); break;
        default: ProtoWriter.ThrowEnumException(b, (object)e); break;
      }
    }
    string f = a.id;
    // Unlike the other string fields here, id is skipped only when null, so an empty id is still
    // written with a zero length.
    if(f != null) {
      ProtoWriter.WriteFieldHeader(2, WireType.String, b);
      ProtoWriter.WriteString(f, b);
    }
    ProtoWriter.AppendExtensionData((IExtensible)a, b);
  }
  private static global::AppProtos.SocialId ReadSocialId(global::AppProtos.SocialId a, ProtoReader b) {
    // g starts at the same member the writer omits, which matches the case where field 1 is
    // absent. It is copied into a only when field 1 is actually read.
    global::AppProtos.SocialId.SocialIdTypeEnum g = global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK;
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialId()), b);
          }
          int e = b.ReadInt32();
          global::AppProtos.SocialId.SocialIdTypeEnum f = default(global::AppProtos.SocialId.SocialIdTypeEnum);
          // 1 is the only accepted wire value; 0 or 2 raises an enum exception.
          switch (e) {
            case 1: f = global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK; break;
            default: b.ThrowEnumException(typeof(global::AppProtos.SocialId.SocialIdTypeEnum), e); break;
          }
          g = f;
          a.type = g;
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialId()), b);
          }
          string h = b.ReadString();
          if(h != null) {
            a.id = h;
          }
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialId()), b);
          }
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialId()), b);
    }
    return a;
  }
  /// <summary>
  /// Uses the same wrapping as WriteSearchType: a field-1 varint header, then the mapped number,
  /// here 1 for the single listed member.
  /// </summary>
  private static void WriteSocialIdTypeEnum(global::AppProtos.SocialId.SocialIdTypeEnum a, ProtoWriter b) {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
    switch (a) {
      case global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK: ProtoWriter.WriteInt32(1, b); break;
      default: ProtoWriter.ThrowEnumException(b, (object)a); break;
    }
  }
  /// <summary>
  /// Ignores a and returns the member for wire value 1; every other number throws.
  /// </summary>
  private static global::AppProtos.SocialId.SocialIdTypeEnum ReadSocialIdTypeEnum(global::AppProtos.SocialId.SocialIdTypeEnum a, ProtoReader b) {
    global::AppProtos.SocialId.SocialIdTypeEnum e = default(global::AppProtos.SocialId.SocialIdTypeEnum);
    int d = b.ReadInt32();
    switch (d) {
      case 1: e = global::AppProtos.SocialId.SocialIdTypeEnum.FACEBOOK; break;
      default: b.ThrowEnumException(typeof(global::AppProtos.SocialId.SocialIdTypeEnum), d); break;
    }
    return e;
  }
  /// <summary>
  /// Writes the nested SocialId in field 1 through WriteSocialId. zenmetorId (field 2) and username
  /// (field 3) are omitted when null or empty.
  /// </summary>
  private static void WriteSocialIdZenmetorId(global::AppProtos.SocialIdZenmetorId a, ProtoWriter b) {
    if((object)a.GetType() != (object)typeof(global::AppProtos.SocialIdZenmetorId)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SocialIdZenmetorId), a.GetType());
    }
    global::AppProtos.SocialId d = a.socialId;
    if(d != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, b);
      SubItemToken e = ProtoWriter.StartSubItem(d, b);
      WriteSocialId(d, b);
      ProtoWriter.EndSubItem(e, b);
    }
    string f = a.zenmetorId;
    if(f != null && f != "") {
      ProtoWriter.WriteFieldHeader(2, WireType.String, b);
      ProtoWriter.WriteString(f, b);
    }
    string g = a.username;
    if(g != null && g != "") {
      ProtoWriter.WriteFieldHeader(3, WireType.String, b);
      ProtoWriter.WriteString(g, b);
    }
    ProtoWriter.AppendExtensionData((IExtensible)a, b);
  }
  private static global::AppProtos.SocialIdZenmetorId ReadSocialIdZenmetorId(global::AppProtos.SocialIdZenmetorId a, ProtoReader b) {
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialIdZenmetorId()), b);
          }
          global::AppProtos.SocialId d1 = a.socialId;
          SubItemToken d = ProtoReader.StartSubItem(b);
          // The current socialId is passed in, so a repeated field 1 merges into it.
          global::AppProtos.SocialId e = ReadSocialId(d1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.SocialId f = e;
            if(f != null) {
              a.socialId = e;
            }
          }
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialIdZenmetorId()), b);
          }
          string f1 = b.ReadString();
          if(f1 != null) {
            a.zenmetorId = f1;
          }
          continue;
        case 3:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialIdZenmetorId()), b);
          }
          string k = b.ReadString();
          if(k != null) {
            a.username = k;
          }
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialIdZenmetorId()), b);
          }
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.SocialIdZenmetorId()), b);
    }
    return a;
  }
  /// <summary>
  /// SortType accepts members 0, 1 and 2 and writes them unchanged as field 1.
  /// </summary>
  private static void WriteSortType(global::AppProtos.SortType a, ProtoWriter b) {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
    switch (a) {
      case (global::AppProtos.SortType)0: ProtoWriter.WriteInt32(0, b); break;
      case (global::AppProtos.SortType)1: ProtoWriter.WriteInt32(1, b); break;
      case (global::AppProtos.SortType)2: ProtoWriter.WriteInt32(2, b); break;
      default: ProtoWriter.ThrowEnumException(b, (object)a); break;
    }
  }
  /// <summary>
  /// Reads a SortType. Wire values outside 0–2 throw, and the incoming a is not used.
  /// </summary>
  private static global::AppProtos.SortType ReadSortType(global::AppProtos.SortType a, ProtoReader b) {
    global::AppProtos.SortType e = default(global::AppProtos.SortType);
    int d = b.ReadInt32();
    switch (d) {
      case 0: e = (global::AppProtos.SortType)0; break;
      case 1: e = (global::AppProtos.SortType)1; break;
      case 2: e = (global::AppProtos.SortType)2; break;
      default: b.ThrowEnumException(typeof(global::AppProtos.SortType), d); break;
    }
    return e;
  }
  /// <summary>
  /// SourceType accepts only 1 through 12. The numeric value 0, which default(SourceType) holds, is
  /// not listed and throws when written.
  /// </summary>
  private static void WriteSourceType(global::AppProtos.SourceType a, ProtoWriter b) {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
    switch (a) {
      case (global::AppProtos.SourceType)1: ProtoWriter.WriteInt32(1, b); break;
      case (global::AppProtos.SourceType)2: ProtoWriter.WriteInt32(2, b); break;
      case (global::AppProtos.SourceType)3: ProtoWriter.WriteInt32(3, b); break;
      case (global::AppProtos.SourceType)4: ProtoWriter.WriteInt32(4, b); break;
      case (global::AppProtos.SourceType)5: ProtoWriter.WriteInt32(5, b); break;
      case (global::AppProtos.SourceType)6: ProtoWriter.WriteInt32(6, b); break;
      case (global::AppProtos.SourceType)7: ProtoWriter.WriteInt32(7, b); break;
      case (global::AppProtos.SourceType)8: ProtoWriter.WriteInt32(8, b); break;
      case (global::AppProtos.SourceType)9: ProtoWriter.WriteInt32(9, b); break;
      case (global::AppProtos.SourceType)10: ProtoWriter.WriteInt32(10, b); break;
      case (global::AppProtos.SourceType)11: ProtoWriter.WriteInt32(11, b); break;
      case (global::AppProtos.SourceType)12: ProtoWriter.WriteInt32(12, b); break;
      default: ProtoWriter.ThrowEnumException(b, (object)a); break;
    }
  }
  /// <summary>
  /// Accepts wire values 1–12. Because 0 throws, the default first assigned to e is overwritten on
  /// every path that returns.
  /// </summary>
  private static global::AppProtos.SourceType ReadSourceType(global::AppProtos.SourceType a, ProtoReader b) {
    global::AppProtos.SourceType e = default(global::AppProtos.SourceType);
    int d = b.ReadInt32();
    switch (d) {
      case 1: e = (global::AppProtos.SourceType)1; break;
      case 2: e = (global::AppProtos.SourceType)2; break;
      case 3: e = (global::AppProtos.SourceType)3; break;
      case 4: e = (global::AppProtos.SourceType)4; break;
      case 5: e = (global::AppProtos.SourceType)5; break;
      case 6: e = (global::AppProtos.SourceType)6; break;
      case 7: e = (global::AppProtos.SourceType)7; break;
      case 8: e = (global::AppProtos.SourceType)8; break;
      case 9: e = (global::AppProtos.SourceType)9; break;
      case 10: e = (global::AppProtos.SourceType)10; break;
      case 11: e = (global::AppProtos.SourceType)11; break;
      case 12: e = (global::AppProtos.SourceType)12; break;
      default: b.ThrowEnumException(typeof(global::AppProtos.SourceType), d); break;
    }
    return e;
  }
  /// <summary>
  /// level and timezoneOffset are omitted when 0. For example, a timezoneOffset of -300 is written
  /// as a ten-byte varint, while 0 writes nothing.
  /// </summary>
  private static void WriteStrangerMatchRequest(global::AppProtos.StrangerMatchRequest a, ProtoWriter b) {
    if((object)a.GetType() != (object)typeof(global::AppProtos.StrangerMatchRequest)) {
      TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.StrangerMatchRequest), a.GetType());
    }
    global::AppProtos.PayloadSecurity d = a.payloadSecurity;
    if(d != null) {
      ProtoWriter.WriteFieldHeader(1, WireType.String, b);
      SubItemToken e = ProtoWriter.StartSubItem(d, b);
      WritePayloadSecurity(d, b);
      ProtoWriter.EndSubItem(e, b);
    }
    int f = a.level;
    if(f != 0) {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(f, b);
    }
    int g = a.timezoneOffset;
    if(g != 0) {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
      ProtoWriter.WriteInt32(g, b);
    }
    ProtoWriter.AppendExtensionData((IExtensible)a, b);
  }
  /// <summary>
  /// Reads level and timezoneOffset directly. Absent fields keep whatever values the passed-in or
  /// newly created object already holds.
  /// </summary>
  private static global::AppProtos.StrangerMatchRequest ReadStrangerMatchRequest(global::AppProtos.StrangerMatchRequest a, ProtoReader b) {
    int c;
    while ((c = b.ReadFieldHeader()) > 0) {
      switch (c) {
        case 1:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.StrangerMatchRequest()), b);
          }
          global::AppProtos.PayloadSecurity d1 = a.payloadSecurity;
          SubItemToken d = ProtoReader.StartSubItem(b);
          global::AppProtos.PayloadSecurity e = ReadPayloadSecurity(d1, b);
          ProtoReader.EndSubItem(d, b);
          {
            global::AppProtos.PayloadSecurity f = e;
            if(f != null) {
              a.payloadSecurity = e;
            }
          }
          continue;
        case 2:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.StrangerMatchRequest()), b);
          }
          int f1 = b.ReadInt32();
          a.level = f1;
          continue;
        case 3:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.StrangerMatchRequest()), b);
          }
          int g1 = b.ReadInt32();
          a.timezoneOffset = g1;
          continue;
        default:
          if(a == null) {
            ProtoReader.NoteObject((object)(a = new global::AppProtos.StrangerMatchRequest()), b);
          }
          b.AppendExtensionData((IExtensible)a);
          continue;
      }
    }
    if(a == null) {
      ProtoReader.NoteObject((object)(a = new global::AppProtos.StrangerMatchRequest()), b);
    }
    return a;
  }
}
