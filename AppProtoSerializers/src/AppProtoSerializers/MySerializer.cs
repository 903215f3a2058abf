/*
 * Converts the three guild notification types to and from protobuf wire data, with one
 * hand-written writer and one reader per type on a partial TypeModel. Each writer walks the fields
 * in a fixed numbered order and then re-emits any unknown fields the object kept from an earlier
 * read. Each reader loops over field headers, creates the target object on the first field it
 * meets, and stores unknown fields on it. A writer and its reader must keep the same field
 * numbers. The invite type puts guildId at 9 and title at 10, while the joined and left types put
 * title at 9 and guildName at 10.
 */
using System.Collections.Generic;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;

  public sealed partial class MySerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes an invite as a flat sequence of numbered fields (1 to 11) followed by any stored
    /// extension data. It must be paired with ReadNotificationUserGuildInvite, which uses the same
    /// numbers. Fields are written in ascending number order, but the reader accepts them in any
    /// order.
    /// </summary>
    private static void WriteNotificationUserGuildInvite(AppProtos.NotificationUserGuildInvite obj, global::ProtoBuf.ProtoWriter writer) {
      // The comparison requires the exact type, so a subclass instance is rejected instead of
      // being written with only the base fields and losing its own data.
      if (obj.GetType() != typeof(AppProtos.NotificationUserGuildInvite)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserGuildInvite), obj.GetType());
      }
      // A null and an empty string both produce no bytes. When the message is read back, the
      // reader leaves the property at whatever value the object already had.
      string id = obj.id;
      if (!string.IsNullOrEmpty(id)) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(id, writer);
      }
      string senderId = obj.senderId;
      if (!string.IsNullOrEmpty(senderId)) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(senderId, writer);
      }
      // Repeated values are written unpacked: every element gets its own field-3 header. A null
      // list and an empty list both produce nothing, so a reader cannot tell them apart.
      List<string> receiverIds = obj.receiverIds;
      if (receiverIds != null) {
        foreach (string receiverId in receiverIds) {
          ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
          ProtoWriter.WriteString(receiverId, writer);
        }
      }
      string message = obj.message;
      if (!string.IsNullOrEmpty(message)) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(message, writer);
      }
      // The default source kind is never written. On read-back, the absence of field 5 leaves
      // obj.source unchanged.
      AppProtos.SourceType source = obj.source;
      if (source != AppProtos.SourceType.ORIGINAL) {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        // The wire numbers come from this explicit mapping, not from the enum's underlying integer
        // values. Reordering the enum members therefore does not change the bytes, but adding a
        // member needs a case here and in the reader.
        switch (source) {
          case AppProtos.SourceType.ORIGINAL: {
            ProtoWriter.WriteInt32(1, writer);
            break;
          }
          case AppProtos.SourceType.FOLLOWUP: {
            ProtoWriter.WriteInt32(2, writer);
            break;
          }
          // Any enum value without a case, for example an integer cast to SourceType, throws here
          // rather than writing a number the reader would reject.
          default: {
            ProtoWriter.ThrowEnumException(writer, source);
            break;
          }
        }
      }
      string senderName = obj.senderName;
      if (!string.IsNullOrEmpty(senderName)) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(senderName, writer);
      }
      // Zero is treated as absent. A negative value is still written as a 64-bit varint, which
      // takes ten bytes on the wire under standard protobuf encoding.
      long dateCreated = obj.dateCreated;
      if (dateCreated != 0L) {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt64(dateCreated, writer);
      }
      long timeToLive = obj.timeToLive;
      if (timeToLive != 0L) {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt64(timeToLive, writer);
      }
      // In this type guildId is field 9 and title is field 10. The joined and left types use 9 for
      // title and 10 for guildName, so bytes from one type read as another would put these strings
      // in the wrong properties.
      string guildId = obj.guildId;
      if (!string.IsNullOrEmpty(guildId)) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        ProtoWriter.WriteString(guildId, writer);
      }
      string title = obj.title;
      if (!string.IsNullOrEmpty(title)) {
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        ProtoWriter.WriteString(title, writer);
      }
      // Field 11 follows the same unpacked rule as field 3, one header per parameter, and the
      // element order is preserved.
      List<string> parameters = obj.parameters;
      if (parameters != null) {
        foreach (string parameter in parameters) {
          ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
          ProtoWriter.WriteString(parameter, writer);
        }
      }
      // Re-emits any fields the reader could not match and stored on the object, so an unknown
      // field survives a read-then-write round trip. They always come last, after field 11.
      ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }
    /// <summary>
    /// Fills obj from the reader and returns it, or creates a new instance if obj is null. Passing
    /// an existing object merges: fields absent from the stream keep their old values, lists are
    /// appended to, and scalars present in the stream overwrite. The loop has no required-field
    /// checks, so an empty message yields a valid object.
    /// </summary>
    private static global::AppProtos.NotificationUserGuildInvite ReadNotificationUserGuildInvite(AppProtos.NotificationUserGuildInvite obj, global::ProtoBuf.ProtoReader reader) {
      // The variable is only read after every path of the field-5 switch has either assigned it or
      // thrown, so its starting value never reaches obj.
      global::AppProtos.SourceType source = default(AppProtos.SourceType);
      int field;
      // ReadFieldHeader returns 0 at the end of the message, which ends the loop. Field numbers
      // can arrive in any order and can repeat.
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            // The object is created lazily on the first field and registered with the reader
            // through NoteObject before any property is set. The same pattern repeats in every
            // case so that whichever field comes first triggers the creation.
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // Only a non-null result replaces the current id, so a field that decodes to null
            // cannot erase a value already set.
            string text = reader.ReadString();
            if (text != null) {
              obj.id = text;
            }
            break;
          }
          case 2: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderId = text;
            }
            break;
          }
          case 3: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // New elements are appended to the existing list rather than replacing it. Reading two
            // streams into the same object, or a stream that repeats field 3 in separate places,
            // concatenates all the values.
            List<string> list = obj.receiverIds;
            if (list == null) {
              list = new List<string>();
              obj.receiverIds = list;
            }
            // TryReadFieldHeader consumes the next header only if it carries the same field
            // number. For headers 3, 3, 4 this loop adds two strings, then leaves header 4 for the
            // outer loop to handle.
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          case 4: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.message = text;
            }
            break;
          }
          case 5: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // Wire value 1 maps to MPEG and 2 maps to TS, mirroring the writer's mapping. Any
            // other number, such as 3, throws instead of storing an unknown enum value.
            int value = reader.ReadInt32();
            switch (value) {
              case 1: {
                source = AppProtos.SourceType.ORIGINAL;
                break;
              }
              case 2: {
                source = AppProtos.SourceType.FOLLOWUP;
                break;
              }
              default: {
                reader.ThrowEnumException(typeof(AppProtos.SourceType), value);
                break;
              }
            }
            obj.source = source;
            break;
          }
          case 6: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderName = text;
            }
            break;
          }
          case 7: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // A repeated scalar field simply overwrites, so the last occurrence in the stream
            // wins.
            obj.dateCreated = reader.ReadInt64();
            break;
          }
          case 8: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            obj.timeToLive = reader.ReadInt64();
            break;
          }
          case 9: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.guildId = text;
            }
            break;
          }
          case 10: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.title = text;
            }
            break;
          }
          case 11: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            List<string> list = obj.parameters;
            if (list == null) {
              list = new List<string>();
              obj.parameters = list;
            }
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          // Field numbers with no case, such as fields added by a newer message layout, are stored
          // on obj as extension data. WriteNotificationUserGuildInvite later appends that data
          // unchanged.
          default: {
            if (obj == null) {
              AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            reader.AppendExtensionData((IExtensible) obj);
            break;
          }
        }
      }
      // Reached when the stream held no fields at all, so the caller always gets a non-null,
      // registered object.
      if (obj == null) {
        AppProtos.NotificationUserGuildInvite created = new AppProtos.NotificationUserGuildInvite();
        ProtoReader.NoteObject((object) created, reader);
        obj = created;
      }
      return obj;
    }

    /// <summary>
    /// Writes a joined notification using the same rules as the invite writer, except that fields 9
    /// and 10 carry title and guildName.
    /// </summary>
    private static void WriteNotificationUserGuildJoined(AppProtos.NotificationUserGuildJoined obj, global::ProtoBuf.ProtoWriter writer) {
      // An exact-type check: a derived instance throws rather than being written with only these
      // fields.
      if (obj.GetType() != typeof(AppProtos.NotificationUserGuildJoined)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserGuildJoined), obj.GetType());
      }
      string id = obj.id;
      if (!string.IsNullOrEmpty(id)) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(id, writer);
      }
      string senderId = obj.senderId;
      if (!string.IsNullOrEmpty(senderId)) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(senderId, writer);
      }
      List<string> receiverIds = obj.receiverIds;
      if (receiverIds != null) {
        foreach (string receiverId in receiverIds) {
          ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
          ProtoWriter.WriteString(receiverId, writer);
        }
      }
      string message = obj.message;
      if (!string.IsNullOrEmpty(message)) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(message, writer);
      }
      // The default kind is skipped. Every other kind maps explicitly to wire value 1 or 2, and an
      // unmapped value throws.
      AppProtos.SourceType source = obj.source;
      if (source != AppProtos.SourceType.ORIGINAL) {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        switch (source) {
          case AppProtos.SourceType.ORIGINAL: {
            ProtoWriter.WriteInt32(1, writer);
            break;
          }
          case AppProtos.SourceType.FOLLOWUP: {
            ProtoWriter.WriteInt32(2, writer);
            break;
          }
          default: {
            ProtoWriter.ThrowEnumException(writer, source);
            break;
          }
        }
      }
      string senderName = obj.senderName;
      if (!string.IsNullOrEmpty(senderName)) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(senderName, writer);
      }
      // Both 64-bit fields are omitted when zero, so a stored zero and a never-set value are
      // indistinguishable after reading.
      long dateCreated = obj.dateCreated;
      if (dateCreated != 0L) {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt64(dateCreated, writer);
      }
      long timeToLive = obj.timeToLive;
      if (timeToLive != 0L) {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt64(timeToLive, writer);
      }
      // Title is field 9 here but field 10 in the invite type. Changing either number breaks every
      // message already written under the old number.
      string title = obj.title;
      if (!string.IsNullOrEmpty(title)) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        ProtoWriter.WriteString(title, writer);
      }
      string guildName = obj.guildName;
      if (!string.IsNullOrEmpty(guildName)) {
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        ProtoWriter.WriteString(guildName, writer);
      }
      // Each parameter is written under its own field-11 header. A null or empty list writes
      // nothing.
      List<string> parameters = obj.parameters;
      if (parameters != null) {
        foreach (string parameter in parameters) {
          ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
          ProtoWriter.WriteString(parameter, writer);
        }
      }
      // Appends fields kept from an earlier read that this type does not know, so they are not
      // dropped when the object is written again.
      ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }
    /// <summary>
    /// Mirrors WriteNotificationUserGuildJoined: it creates the object on the first field, merges
    /// into an existing obj, appends repeated fields, and lets the last occurrence of a scalar win.
    /// It returns a non-null object even for an empty stream.
    /// </summary>
    private static global::AppProtos.NotificationUserGuildJoined ReadNotificationUserGuildJoined(AppProtos.NotificationUserGuildJoined obj, global::ProtoBuf.ProtoReader reader) {
      global::AppProtos.SourceType source = default(AppProtos.SourceType);
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.id = text;
            }
            break;
          }
          case 2: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderId = text;
            }
            break;
          }
          case 3: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // The list is created on first use and reused afterwards, so the values of field 3
            // accumulate across the whole stream.
            List<string> list = obj.receiverIds;
            if (list == null) {
              list = new List<string>();
              obj.receiverIds = list;
            }
            // This inner loop drains consecutive field-3 entries without going back through the
            // switch. A different header stops it and is left for ReadFieldHeader.
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          case 4: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.message = text;
            }
            break;
          }
          case 5: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // Only wire values 1 and 2 are accepted, and anything else throws. This keeps the
            // reader's range identical to the writer's.
            int value = reader.ReadInt32();
            switch (value) {
              case 1: {
                source = AppProtos.SourceType.ORIGINAL;
                break;
              }
              case 2: {
                source = AppProtos.SourceType.FOLLOWUP;
                break;
              }
              default: {
                reader.ThrowEnumException(typeof(AppProtos.SourceType), value);
                break;
              }
            }
            obj.source = source;
            break;
          }
          case 6: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderName = text;
            }
            break;
          }
          case 7: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            obj.dateCreated = reader.ReadInt64();
            break;
          }
          case 8: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            obj.timeToLive = reader.ReadInt64();
            break;
          }
          case 9: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // Field 9 fills title in this type. The same bytes read by the invite reader would
            // fill guildId instead.
            string text = reader.ReadString();
            if (text != null) {
              obj.title = text;
            }
            break;
          }
          case 10: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.guildName = text;
            }
            break;
          }
          case 11: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            List<string> list = obj.parameters;
            if (list == null) {
              list = new List<string>();
              obj.parameters = list;
            }
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          // Unknown field numbers are kept as extension data on obj for the writer to emit again.
          default: {
            if (obj == null) {
              AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            reader.AppendExtensionData((IExtensible) obj);
            break;
          }
        }
      }
      // An empty stream still produces a new registered instance, so callers never get null back.
      if (obj == null) {
        AppProtos.NotificationUserGuildJoined created = new AppProtos.NotificationUserGuildJoined();
        ProtoReader.NoteObject((object) created, reader);
        obj = created;
      }
      return obj;
    }

    /// <summary>
    /// Writes a left notification. Its field layout is identical to the joined type, field by
    /// field, but the two are still separate types, and the exact-type check rejects subclasses.
    /// </summary>
    private static void WriteNotificationUserGuildLeft(AppProtos.NotificationUserGuildLeft obj, global::ProtoBuf.ProtoWriter writer) {
      if (obj.GetType() != typeof(AppProtos.NotificationUserGuildLeft)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.NotificationUserGuildLeft), obj.GetType());
      }
      string id = obj.id;
      if (!string.IsNullOrEmpty(id)) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        ProtoWriter.WriteString(id, writer);
      }
      string senderId = obj.senderId;
      if (!string.IsNullOrEmpty(senderId)) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteString(senderId, writer);
      }
      List<string> receiverIds = obj.receiverIds;
      if (receiverIds != null) {
        foreach (string receiverId in receiverIds) {
          ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
          ProtoWriter.WriteString(receiverId, writer);
        }
      }
      string message = obj.message;
      if (!string.IsNullOrEmpty(message)) {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(message, writer);
      }
      // The default kind is left off the wire. On read, the missing field 5 leaves source at the
      // object's existing value.
      AppProtos.SourceType source = obj.source;
      if (source != AppProtos.SourceType.ORIGINAL) {
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        switch (source) {
          case AppProtos.SourceType.ORIGINAL: {
            ProtoWriter.WriteInt32(1, writer);
            break;
          }
          case AppProtos.SourceType.FOLLOWUP: {
            ProtoWriter.WriteInt32(2, writer);
            break;
          }
          default: {
            ProtoWriter.ThrowEnumException(writer, source);
            break;
          }
        }
      }
      string senderName = obj.senderName;
      if (!string.IsNullOrEmpty(senderName)) {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(senderName, writer);
      }
      // A zero dateCreated is skipped. A reader receiving this message keeps whatever dateCreated
      // the target object already holds.
      long dateCreated = obj.dateCreated;
      if (dateCreated != 0L) {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt64(dateCreated, writer);
      }
      long timeToLive = obj.timeToLive;
      if (timeToLive != 0L) {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt64(timeToLive, writer);
      }
      // Fields 9 and 10 hold title and guildName, matching the joined type and differing from the
      // invite type.
      string title = obj.title;
      if (!string.IsNullOrEmpty(title)) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        ProtoWriter.WriteString(title, writer);
      }
      string guildName = obj.guildName;
      if (!string.IsNullOrEmpty(guildName)) {
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        ProtoWriter.WriteString(guildName, writer);
      }
      // Unpacked repeated field: one header per element, nothing at all for a null or empty list.
      List<string> parameters = obj.parameters;
      if (parameters != null) {
        foreach (string parameter in parameters) {
          ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
          ProtoWriter.WriteString(parameter, writer);
        }
      }
      // Stored unknown fields are written last so they survive a round trip through this type.
      ProtoWriter.AppendExtensionData((IExtensible) obj, writer);
    }
    /// <summary>
    /// Reads a left notification by the same rules as the other two readers: lazy creation with
    /// NoteObject, merging into a passed-in obj, appending to lists, and storing unknown fields as
    /// extension data.
    /// </summary>
    private static global::AppProtos.NotificationUserGuildLeft ReadNotificationUserGuildLeft(AppProtos.NotificationUserGuildLeft obj, global::ProtoBuf.ProtoReader reader) {
      global::AppProtos.SourceType source = default(AppProtos.SourceType);
      int field;
      while ((field = reader.ReadFieldHeader()) > 0) {
        switch (field) {
          case 1: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.id = text;
            }
            break;
          }
          case 2: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderId = text;
            }
            break;
          }
          case 3: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // Appending rather than replacing means that calling this on an object that already
            // has receivers adds the new ones after the old.
            List<string> list = obj.receiverIds;
            if (list == null) {
              list = new List<string>();
              obj.receiverIds = list;
            }
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          case 4: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.message = text;
            }
            break;
          }
          case 5: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // An unmapped wire value throws from ThrowEnumException, so obj.source is never set to
            // a value outside MPEG or TS.
            int value = reader.ReadInt32();
            switch (value) {
              case 1: {
                source = AppProtos.SourceType.ORIGINAL;
                break;
              }
              case 2: {
                source = AppProtos.SourceType.FOLLOWUP;
                break;
              }
              default: {
                reader.ThrowEnumException(typeof(AppProtos.SourceType), value);
                break;
              }
            }
            obj.source = source;
            break;
          }
          case 6: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.senderName = text;
            }
            break;
          }
          case 7: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            obj.dateCreated = reader.ReadInt64();
            break;
          }
          case 8: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            // A later field 8 overwrites an earlier one. Only the last timeToLive in the stream
            // remains.
            obj.timeToLive = reader.ReadInt64();
            break;
          }
          case 9: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.title = text;
            }
            break;
          }
          case 10: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            string text = reader.ReadString();
            if (text != null) {
              obj.guildName = text;
            }
            break;
          }
          case 11: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            List<string> list = obj.parameters;
            if (list == null) {
              list = new List<string>();
              obj.parameters = list;
            }
            int fieldNumber = reader.FieldNumber;
            do {
              list.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(fieldNumber));
            break;
          }
          // Any field number outside 1 to 11 is preserved as extension data rather than skipped.
          default: {
            if (obj == null) {
              AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
              ProtoReader.NoteObject((object) created, reader);
              obj = created;
            }
            reader.AppendExtensionData((IExtensible) obj);
            break;
          }
        }
      }
      // An empty stream yields a fresh registered object rather than null.
      if (obj == null) {
        AppProtos.NotificationUserGuildLeft created = new AppProtos.NotificationUserGuildLeft();
        ProtoReader.NoteObject((object) created, reader);
        obj = created;
      }
      return obj;
    }
  }
