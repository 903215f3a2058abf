/*
 * Converts store purchase validation requests, guild records, guild result codes and guild utility
 * requests between their in-memory objects and the protocol-buffer wire format, one static reader
 * and one writer per message type. Each writer checks the exact runtime type, skips fields that
 * hold their default value, nests sub-messages between StartSubItem and EndSubItem, and ends by
 * appending any stored unknown fields. Each reader loops over field headers until the current
 * message or sub-item ends, creates the target object only when it first needs it, and merges into
 * an object it was given. Nested messages and repeated entries are handed to the matching ReadX or
 * WriteX method for that type, so Guild depends on the Member and Notification routines and the
 * requests depend on the analytics, identifier and payload-security routines.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using ProtoBuf.Meta;

public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Fills a purchase validation request from the reader, merging into the given instance or
  /// building a new one, and returns it; it is never null on return. Fields 1 to 5 are strings, 6
  /// and 7 are nested messages, and any other field number is kept as extension data.
  /// </summary>
  private static AppProtos.GoogleplayIapValidationRequest ReadGoogleplayIapValidationRequest(AppProtos.GoogleplayIapValidationRequest instance, ProtoBuf.ProtoReader source) {
    AppProtos.AnalyticsDataV2 _sourceAnalyticsData;
    string _sourceDeveloperPayload;
    AppProtos.IdentifierV2 _sourceIdentifier;
    string _sourceOrderId;
    string _sourcePackageName;
    string _sourceProductId;
    string _sourcePurchaseToken;
    int num;
    // ReadFieldHeader returns 0 when the current message or sub-item has no bytes left, which ends
    // the loop; a field number such as 3 selects the matching branch below.
    while ((num = source.ReadFieldHeader()) > 0) {
      if (num == 1) {
        // The object is created only when the first field arrives, and NoteObject registers it
        // with the reader before its fields are set. Every branch repeats this check because any
        // field number can be the first one seen.
        if (instance == null) {
          AppProtos.GoogleplayIapValidationRequest _instance = new AppProtos.GoogleplayIapValidationRequest();
          ProtoBuf.ProtoReader.NoteObject(_instance, source);
          instance = _instance;
        }
        _sourceOrderId = source.ReadString();
        // A field that never appears leaves the instance's existing value alone, so merging into a
        // populated object only overwrites the fields present in the input.
        if (_sourceOrderId != null) {
          instance.orderId = _sourceOrderId;
        } else {
        }
      } else {
        if (num == 2) {
          if (instance == null) {
            AppProtos.GoogleplayIapValidationRequest _instance0 = new AppProtos.GoogleplayIapValidationRequest();
            ProtoBuf.ProtoReader.NoteObject(_instance0, source);
            instance = _instance0;
          }
          _sourceProductId = source.ReadString();
          if (_sourceProductId != null) {
            instance.productId = _sourceProductId;
          } else {
          }
        } else {
          if (num == 3) {
            if (instance == null) {
              AppProtos.GoogleplayIapValidationRequest _instance1 = new AppProtos.GoogleplayIapValidationRequest();
              ProtoBuf.ProtoReader.NoteObject(_instance1, source);
              instance = _instance1;
            }
            _sourcePackageName = source.ReadString();
            if (_sourcePackageName != null) {
              instance.packageName = _sourcePackageName;
            } else {
            }
          } else {
            if (num == 4) {
              if (instance == null) {
                AppProtos.GoogleplayIapValidationRequest _instance2 = new AppProtos.GoogleplayIapValidationRequest();
                ProtoBuf.ProtoReader.NoteObject(_instance2, source);
                instance = _instance2;
              }
              _sourcePurchaseToken = source.ReadString();
              if (_sourcePurchaseToken != null) {
                instance.purchaseToken = _sourcePurchaseToken;
              } else {
              }
            } else {
              if (num == 5) {
                if (instance == null) {
                  AppProtos.GoogleplayIapValidationRequest _instance3 = new AppProtos.GoogleplayIapValidationRequest();
                  ProtoBuf.ProtoReader.NoteObject(_instance3, source);
                  instance = _instance3;
                }
                _sourceDeveloperPayload = source.ReadString();
                if (_sourceDeveloperPayload != null) {
                  instance.developerPayload = _sourceDeveloperPayload;
                } else {
                }
              } else {
                SubItemToken token;
                if (num == 6) {
                  if (instance == null) {
                    AppProtos.GoogleplayIapValidationRequest _instance4 = new AppProtos.GoogleplayIapValidationRequest();
                    ProtoBuf.ProtoReader.NoteObject(_instance4, source);
                    instance = _instance4;
                  }
                  // The current analyticsData is passed in so that ReadAnalyticsDataV2 merges into
                  // it; if several field-6 entries appear, their contents combine rather than the
                  // last one replacing the rest.
                  AppProtos.AnalyticsDataV2 _object = instance.analyticsData;
                  // StartSubItem reads the length prefix and limits the reader to that many bytes,
                  // so the nested read stops at the sub-message boundary. EndSubItem must follow
                  // every StartSubItem, or the outer loop would resume at the wrong position.
                  token = ProtoBuf.ProtoReader.StartSubItem(source);
                  AppProtos.AnalyticsDataV2 _sourceAnalyticsData0 = ReadAnalyticsDataV2(_object, source);
                  ProtoBuf.ProtoReader.EndSubItem(token, source);
                  _sourceAnalyticsData = _sourceAnalyticsData0;
                  if (_sourceAnalyticsData != null) {
                    instance.analyticsData = _sourceAnalyticsData;
                  } else {
                  }
                } else {
                  if (num == 7) {
                    if (instance == null) {
                      AppProtos.GoogleplayIapValidationRequest _instance5 = new AppProtos.GoogleplayIapValidationRequest();
                      ProtoBuf.ProtoReader.NoteObject(_instance5, source);
                      instance = _instance5;
                    }
                    // Field 7 follows the same merge pattern as field 6, using the existing
                    // identifier as the starting point for ReadIdentifierV2.
                    AppProtos.IdentifierV2 _object0 = instance.identifier;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    AppProtos.IdentifierV2 _sourceIdentifierV2 = ReadIdentifierV2(_object0, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    _sourceIdentifier = _sourceIdentifierV2;
                    if (_sourceIdentifier != null) {
                      instance.identifier = _sourceIdentifier;
                    } else {
                    }
                  } else {
                    // Any field number other than 1 to 7 still needs an instance, because the
                    // unknown bytes are stored on the object itself.
                    if (instance == null) {
                      AppProtos.GoogleplayIapValidationRequest _instance6 = new AppProtos.GoogleplayIapValidationRequest();
                      ProtoBuf.ProtoReader.NoteObject(_instance6, source);
                      instance = _instance6;
                    }
                    // Storing the unknown field instead of dropping it lets WriteX methods that
                    // append extension data send it out again, so fields this code does not know
                    // can pass through a read and write unchanged.
                    source.AppendExtensionData(instance);
                  }
                }
              }
            }
          }
        }
      }
    }
    // Input with no fields at all, such as a zero-length sub-message, still returns a new empty
    // object rather than null.
    if (instance == null) {
      AppProtos.GoogleplayIapValidationRequest _instance = new AppProtos.GoogleplayIapValidationRequest();
      ProtoBuf.ProtoReader.NoteObject(_instance, source);
      instance = _instance;
    }
    return instance;
  }
  /// <summary>
  /// Writes every set field of a Guild in field-number order: three strings, a flag, the founder,
  /// then four repeated lists, each element as its own length-delimited entry. Default values are
  /// omitted to keep the message small.
  /// </summary>
  private static void WriteGuild(AppProtos.Guild instance, ProtoBuf.ProtoWriter dest) {
    // Only the exact Guild type is written; a subclass is rejected because this method writes only
    // Guild's own fields and would silently lose the rest.
    if (instance.GetType() != typeof(AppProtos.Guild)) {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.Guild), instance.GetType());
    }
    string _value = instance.guildId;
    if (_value != null) {
      // An empty guildId is skipped just like a null one, so after a round trip an empty string
      // and a missing value cannot be told apart.
      if (_value != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_value, dest);
      } else {
      }
    } else {
    }
    string _value0 = instance.name;
    if (_value0 != null) {
      if (_value0 != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_value0, dest);
      } else {
      }
    } else {
    }
    // desc follows the same rule as guildId and name: null or "" writes nothing, any other text
    // writes a field-3 string.
    string _value1 = instance.desc;
    if (_value1 != null) {
      if (_value1 != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_value1, dest);
      } else {
      }
    } else {
    }
    // Only true is written; false is the protobuf default for a bool, so an absent field 4 means
    // not public.
    bool _value2 = instance.isPublic;
    if (_value2) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteBoolean(_value2, dest);
    } else {
    }
    // The founder is a nested Member. WireType.String here means length-delimited, and
    // StartSubItem with EndSubItem wraps the bytes WriteMember produces with their length.
    AppProtos.Member _object = instance.founder;
    if (_object != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken _token = ProtoBuf.ProtoWriter.StartSubItem(_object, dest);
      WriteMember(_object, dest);
      ProtoBuf.ProtoWriter.EndSubItem(_token, dest);
    } else {
    }
    // Each officer is written as a separate field-6 entry, so two officers give two entries that
    // each begin with the tag byte 0x32 ((6 << 3) | 2). A null list and an empty list both write
    // nothing.
    System.Collections.Generic.List<AppProtos.Member> _items = instance.officers;
    if (_items != null) {
      {
        System.Collections.Generic.List<AppProtos.Member>.Enumerator enumerator = _items.GetEnumerator();
        while (enumerator.MoveNext()) {
          AppProtos.Member _item = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken _token = ProtoBuf.ProtoWriter.StartSubItem(_item, dest);
          WriteMember(_item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(_token, dest);
        }
      }
    } else {
    }
    // members uses the same layout as officers but field number 7, which is the only thing that
    // tells the reader which list an entry belongs to.
    System.Collections.Generic.List<AppProtos.Member> _items0 = instance.members;
    if (_items0 != null) {
      {
        System.Collections.Generic.List<AppProtos.Member>.Enumerator enumerator = _items0.GetEnumerator();
        while (enumerator.MoveNext()) {
          AppProtos.Member _item = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken _token = ProtoBuf.ProtoWriter.StartSubItem(_item, dest);
          WriteMember(_item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(_token, dest);
        }
      }
    } else {
    }
    // applications and notifications both hold Notification items; field numbers 8 and 9 keep them
    // apart on the wire.
    System.Collections.Generic.List<AppProtos.Notification> _items1 = instance.applications;
    if (_items1 != null) {
      {
        System.Collections.Generic.List<AppProtos.Notification>.Enumerator enumerator = _items1.GetEnumerator();
        while (enumerator.MoveNext()) {
          AppProtos.Notification _item = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken _token = ProtoBuf.ProtoWriter.StartSubItem(_item, dest);
          WriteNotification(_item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(_token, dest);
        }
      }
    } else {
    }
    System.Collections.Generic.List<AppProtos.Notification> _items2 = instance.notifications;
    if (_items2 != null) {
      {
        System.Collections.Generic.List<AppProtos.Notification>.Enumerator enumerator = _items2.GetEnumerator();
        while (enumerator.MoveNext()) {
          AppProtos.Notification _item = enumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
          ProtoBuf.SubItemToken _token = ProtoBuf.ProtoWriter.StartSubItem(_item, dest);
          WriteNotification(_item, dest);
          ProtoBuf.ProtoWriter.EndSubItem(_token, dest);
        }
      }
    } else {
    }
    // Unknown fields captured when the object was read are written after all known fields, so data
    // from a newer sender is passed along.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Reads a Guild by merging fields into the given instance, or into a new one created on the
  /// first field, and never returns null. Repeated fields append to the lists the instance already
  /// holds, and nested Members and Notifications are read through ReadMember and ReadNotification.
  /// </summary>
  private static AppProtos.Guild ReadGuild(AppProtos.Guild instance, ProtoBuf.ProtoReader source) {
    AppProtos.Member _sourceFounder;
    string _sourceDesc;
    string _sourceGuildId;
    bool _sourceIsPublic;
    string _sourceName;
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      System.Collections.Generic.List<AppProtos.Notification> list;
      if (num == 1) {
        if (instance == null) {
          AppProtos.Guild _instance = new AppProtos.Guild();
          ProtoBuf.ProtoReader.NoteObject(_instance, source);
          instance = _instance;
        }
        // As in every string field, a null result leaves the previous guildId in place; an absent
        // field 1 changes nothing.
        _sourceGuildId = source.ReadString();
        if (_sourceGuildId != null) {
          instance.guildId = _sourceGuildId;
        } else {
        }
      } else {
        if (num == 2) {
          if (instance == null) {
            AppProtos.Guild _instance0 = new AppProtos.Guild();
            ProtoBuf.ProtoReader.NoteObject(_instance0, source);
            instance = _instance0;
          }
          _sourceName = source.ReadString();
          if (_sourceName != null) {
            instance.name = _sourceName;
          } else {
          }
        } else {
          if (num == 3) {
            if (instance == null) {
              AppProtos.Guild _instance1 = new AppProtos.Guild();
              ProtoBuf.ProtoReader.NoteObject(_instance1, source);
              instance = _instance1;
            }
            _sourceDesc = source.ReadString();
            if (_sourceDesc != null) {
              instance.desc = _sourceDesc;
            } else {
            }
          } else {
            bool _sourceIsPublic0;
            if (num == 4) {
              if (instance == null) {
                AppProtos.Guild _instance2 = new AppProtos.Guild();
                ProtoBuf.ProtoReader.NoteObject(_instance2, source);
                instance = _instance2;
              }
              // A bool has no null case, so the value read is assigned directly; a later field-4
              // entry overrides an earlier one.
              _sourceIsPublic0 = source.ReadBoolean();
              _sourceIsPublic = _sourceIsPublic0;
              instance.isPublic = _sourceIsPublic;
            } else {
              SubItemToken token;
              AppProtos.Member _sourceFounder0;
              if (num == 5) {
                if (instance == null) {
                  AppProtos.Guild _instance3 = new AppProtos.Guild();
                  ProtoBuf.ProtoReader.NoteObject(_instance3, source);
                  instance = _instance3;
                }
                // The existing founder is passed to ReadMember so its fields are merged, while
                // officers and members below start each item from null.
                AppProtos.Member _object = instance.founder;
                token = ProtoBuf.ProtoReader.StartSubItem(source);
                AppProtos.Member _sourceMember = ReadMember(_object, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                _sourceFounder0 = _sourceMember;
                _sourceFounder = _sourceFounder0;
                if (_sourceFounder != null) {
                  instance.founder = _sourceFounder;
                } else {
                }
              } else {
                if (num == 6) {
                  if (instance == null) {
                    AppProtos.Guild _instance4 = new AppProtos.Guild();
                    ProtoBuf.ProtoReader.NoteObject(_instance4, source);
                    instance = _instance4;
                  }
                  // New officers are appended after the ones the instance already has, so reading
                  // into a populated Guild adds to the list instead of replacing it.
                  System.Collections.Generic.List<AppProtos.Member> _valueOrNew = instance.officers;
                  if (_valueOrNew == null) {
                    _valueOrNew = new System.Collections.Generic.List<AppProtos.Member>();
                  }
                  // The current field number is saved so that TryReadFieldHeader below consumes
                  // only further field-6 headers.
                  int _num = source.FieldNumber;
                  // The loop reads consecutive entries with the same field number in one pass. For
                  // two officers followed by a member, it reads both officers, then
                  // TryReadFieldHeader(6) sees field 7, returns false and leaves that header for
                  // the outer loop.
                  do {
                    System.Collections.Generic.List<AppProtos.Member> _target = _valueOrNew;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing null gives each list element its own new Member, so entries never
                    // merge into one another.
                    AppProtos.Member _sourceMember0 = ReadMember(null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    _target.Add(_sourceMember0);
                  } while (source.TryReadFieldHeader(_num));
                } else {
                  if (num == 7) {
                    if (instance == null) {
                      AppProtos.Guild _instance5 = new AppProtos.Guild();
                      ProtoBuf.ProtoReader.NoteObject(_instance5, source);
                      instance = _instance5;
                    }
                    // members is read the same way as officers but from field 7, with its own
                    // saved field number for the repeat check.
                    System.Collections.Generic.List<AppProtos.Member> _valueOrNew0 = instance.members;
                    if (_valueOrNew0 == null) {
                      _valueOrNew0 = new System.Collections.Generic.List<AppProtos.Member>();
                    }
                    int _num0 = source.FieldNumber;
                    do {
                      System.Collections.Generic.List<AppProtos.Member> _target0 = _valueOrNew0;
                      token = ProtoBuf.ProtoReader.StartSubItem(source);
                      AppProtos.Member _sourceMember1 = ReadMember(null, source);
                      ProtoBuf.ProtoReader.EndSubItem(token, source);
                      _target0.Add(_sourceMember1);
                    } while (source.TryReadFieldHeader(_num0));
                  } else {
                    if (num == 8) {
                      if (instance == null) {
                        AppProtos.Guild _instance6 = new AppProtos.Guild();
                        ProtoBuf.ProtoReader.NoteObject(_instance6, source);
                        instance = _instance6;
                      }
                      // The one list variable is shared by the field-8 and field-9 branches; only
                      // one of them runs for each header, so they never overwrite each other.
                      list = instance.applications;
                      if (list == null) {
                        list = new System.Collections.Generic.List<AppProtos.Notification>();
                      }
                      int _num1 = source.FieldNumber;
                      do {
                        {
                          System.Collections.Generic.List<AppProtos.Notification> _target1 = list;
                          token = ProtoBuf.ProtoReader.StartSubItem(source);
                          AppProtos.Notification _sourceNotification = ReadNotification(null, source);
                          ProtoBuf.ProtoReader.EndSubItem(token, source);
                          _target1.Add(_sourceNotification);
                        }
                      } while (source.TryReadFieldHeader(_num1));
                    } else {
                      if (num == 9) {
                        if (instance == null) {
                          AppProtos.Guild _instance7 = new AppProtos.Guild();
                          ProtoBuf.ProtoReader.NoteObject(_instance7, source);
                          instance = _instance7;
                        }
                        // notifications uses the same repeat-and-append loop as applications,
                        // keyed on field 9.
                        list = instance.notifications;
                        if (list == null) {
                          list = new System.Collections.Generic.List<AppProtos.Notification>();
                        }
                        int _num2 = source.FieldNumber;
                        do {
                          {
                            System.Collections.Generic.List<AppProtos.Notification> _target1 = list;
                            token = ProtoBuf.ProtoReader.StartSubItem(source);
                            AppProtos.Notification _sourceNotification0 = ReadNotification(null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            _target1.Add(_sourceNotification0);
                          }
                        } while (source.TryReadFieldHeader(_num2));
                      } else {
                        if (instance == null) {
                          AppProtos.Guild _instance8 = new AppProtos.Guild();
                          ProtoBuf.ProtoReader.NoteObject(_instance8, source);
                          instance = _instance8;
                        }
                        // Unrecognised field numbers are stored on the Guild so WriteGuild can
                        // append them again.
                        source.AppendExtensionData(instance);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    // A Guild sub-message with no fields still yields a new object, so callers receive a non-null
    // result.
    if (instance == null) {
      AppProtos.Guild _instance = new AppProtos.Guild();
      ProtoBuf.ProtoReader.NoteObject(_instance, source);
      instance = _instance;
    }
    return instance;
  }
  /// <summary>
  /// Writes a GuildCode as field 1 holding its wire number, from SUCCESS = 1 to NOT_KICK_LEADER =
  /// 24. For FULL_MEMBERS the output is the header byte 0x08 (field 1, varint) followed by the
  /// value 8.
  /// </summary>
  private static void WriteGuildCode(AppProtos.GuildCode instance, ProtoBuf.ProtoWriter dest) {
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    // The chain maps each named code to a fixed wire number instead of using the enum's own value,
    // so the numbers on the wire stay fixed even if the C# enum's values change.
    if (instance == AppProtos.GuildCode.SUCCESS) {
      ProtoBuf.ProtoWriter.WriteInt32(1, dest);
    } else {
      if (instance == AppProtos.GuildCode.UNKNOW_REQ) {
        ProtoBuf.ProtoWriter.WriteInt32(2, dest);
      } else {
        if (instance == AppProtos.GuildCode.ILLEGAL) {
          ProtoBuf.ProtoWriter.WriteInt32(3, dest);
        } else {
          if (instance == AppProtos.GuildCode.ALREADY_EXIST) {
            ProtoBuf.ProtoWriter.WriteInt32(4, dest);
          } else {
            if (instance == AppProtos.GuildCode.ALREADY_IN_GUILD) {
              ProtoBuf.ProtoWriter.WriteInt32(5, dest);
            } else {
              if (instance == AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER) {
                ProtoBuf.ProtoWriter.WriteInt32(6, dest);
              } else {
                if (instance == AppProtos.GuildCode.GUILD_NOT_EXIST) {
                  ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                } else {
                  if (instance == AppProtos.GuildCode.WAIT_FOR_APPROVED) {
                    ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                  } else {
                    if (instance == AppProtos.GuildCode.NOT_IN_GUILD) {
                      ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                    } else {
                      if (instance == AppProtos.GuildCode.INVALID_GUILD_NAME) {
                        ProtoBuf.ProtoWriter.WriteInt32(10, dest);
                      } else {
                        if (instance == AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER) {
                          ProtoBuf.ProtoWriter.WriteInt32(11, dest);
                        } else {
                          if (instance == AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD) {
                            ProtoBuf.ProtoWriter.WriteInt32(12, dest);
                          } else {
                            if (instance == AppProtos.GuildCode.NOT_IN_APPLICATION) {
                              ProtoBuf.ProtoWriter.WriteInt32(13, dest);
                            } else {
                              if (instance == AppProtos.GuildCode.INVALID_APPLICATION) {
                                ProtoBuf.ProtoWriter.WriteInt32(14, dest);
                              } else {
                                if (instance == AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT) {
                                  ProtoBuf.ProtoWriter.WriteInt32(15, dest);
                                } else {
                                  if (instance == AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED) {
                                    ProtoBuf.ProtoWriter.WriteInt32(16, dest);
                                  } else {
                                    if (instance == AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED) {
                                      ProtoBuf.ProtoWriter.WriteInt32(17, dest);
                                    } else {
                                      if (instance == AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED) {
                                        ProtoBuf.ProtoWriter.WriteInt32(18, dest);
                                      } else {
                                        if (instance == AppProtos.GuildCode.NEED_UPDATE) {
                                          ProtoBuf.ProtoWriter.WriteInt32(19, dest);
                                        } else {
                                          if (instance == AppProtos.GuildCode.NO_UPDATE) {
                                            ProtoBuf.ProtoWriter.WriteInt32(20, dest);
                                          } else {
                                            if (instance == AppProtos.GuildCode.IS_BANNED) {
                                              ProtoBuf.ProtoWriter.WriteInt32(21, dest);
                                            } else {
                                              if (instance == AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD) {
                                                ProtoBuf.ProtoWriter.WriteInt32(22, dest);
                                              } else {
                                                if (instance == AppProtos.GuildCode.GUILD_IS_FULL) {
                                                  ProtoBuf.ProtoWriter.WriteInt32(23, dest);
                                                } else {
                                                  if (instance == AppProtos.GuildCode.SERVER_IS_BUSY) {
                                                    ProtoBuf.ProtoWriter.WriteInt32(24, dest);
                                                  } else {
                                                    // A value that matches none of the 24 named codes,
                                                    // such as one cast from an arbitrary int, makes the
                                                    // writer throw instead of sending a number the other
                                                    // side cannot map.
                                                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance);
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Reads one varint and maps it back to a GuildCode with the reverse of WriteGuildCode's table;
  /// unlike that method it reads no field header itself. The instance argument does not affect the
  /// result.
  /// </summary>
  private static AppProtos.GuildCode ReadGuildCode(AppProtos.GuildCode instance, ProtoBuf.ProtoReader source) {
    AppProtos.GuildCode _enumValue;
    int _value = source.ReadInt32();
    if (_value == 1) {
      _enumValue = AppProtos.GuildCode.SUCCESS;
    } else {
      if (_value == 2) {
        _enumValue = AppProtos.GuildCode.UNKNOW_REQ;
      } else {
        if (_value == 3) {
          _enumValue = AppProtos.GuildCode.ILLEGAL;
        } else {
          if (_value == 4) {
            _enumValue = AppProtos.GuildCode.ALREADY_EXIST;
          } else {
            if (_value == 5) {
              _enumValue = AppProtos.GuildCode.ALREADY_IN_GUILD;
            } else {
              if (_value == 6) {
                _enumValue = AppProtos.GuildCode.CAN_NOT_FIND_CUR_USER;
              } else {
                if (_value == 7) {
                  _enumValue = AppProtos.GuildCode.GUILD_NOT_EXIST;
                } else {
                  if (_value == 8) {
                    _enumValue = AppProtos.GuildCode.WAIT_FOR_APPROVED;
                  } else {
                    if (_value == 9) {
                      _enumValue = AppProtos.GuildCode.NOT_IN_GUILD;
                    } else {
                      if (_value == 10) {
                        _enumValue = AppProtos.GuildCode.INVALID_GUILD_NAME;
                      } else {
                        if (_value == 11) {
                          _enumValue = AppProtos.GuildCode.CAN_NOT_FIND_TARGET_USER;
                        } else {
                          if (_value == 12) {
                            _enumValue = AppProtos.GuildCode.TARGET_USER_NOT_IN_GUILD;
                          } else {
                            if (_value == 13) {
                              _enumValue = AppProtos.GuildCode.NOT_IN_APPLICATION;
                            } else {
                              if (_value == 14) {
                                _enumValue = AppProtos.GuildCode.INVALID_APPLICATION;
                              } else {
                                if (_value == 15) {
                                  _enumValue = AppProtos.GuildCode.ONLY_MEMBER_CAN_BE_KICKED_OUT;
                                } else {
                                  if (_value == 16) {
                                    _enumValue = AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_PROMOTED;
                                  } else {
                                    if (_value == 17) {
                                      _enumValue = AppProtos.GuildCode.FOUNDER_CAN_NOT_BE_DEMOTED;
                                    } else {
                                      if (_value == 18) {
                                        _enumValue = AppProtos.GuildCode.MEMBER_CAN_NOT_BE_DEMOTED;
                                      } else {
                                        if (_value == 19) {
                                          _enumValue = AppProtos.GuildCode.NEED_UPDATE;
                                        } else {
                                          if (_value == 20) {
                                            _enumValue = AppProtos.GuildCode.NO_UPDATE;
                                          } else {
                                            if (_value == 21) {
                                              _enumValue = AppProtos.GuildCode.IS_BANNED;
                                            } else {
                                              if (_value == 22) {
                                                _enumValue = AppProtos.GuildCode.TARGET_USER_ALREADY_IN_GUILD;
                                              } else {
                                                if (_value == 23) {
                                                  _enumValue = AppProtos.GuildCode.GUILD_IS_FULL;
                                                } else {
                                                  if (_value == 24) {
                                                    _enumValue = AppProtos.GuildCode.SERVER_IS_BUSY;
                                                  } else {
                                                    // Any number outside 1 to 24, such as 0 or 25, makes
                                                    // the reader throw.
                                                    source.ThrowEnumException(typeof(AppProtos.GuildCode), _value);
                                                    // The assignment after the throw call keeps the
                                                    // local definitely assigned for the return
                                                    // statement.
                                                    _enumValue = default(AppProtos.GuildCode);
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    return _enumValue;
  }
  /// <summary>
  /// Writes a GuildUtilityRequest: the payload security block, the guild name, the operation type
  /// and two string arguments, each only when it differs from its default, then any stored unknown
  /// fields.
  /// </summary>
  private static void WriteGuildUtilityRequest(AppProtos.GuildUtilityRequest instance, ProtoBuf.ProtoWriter dest) {
    // Rejects subclasses, because only GuildUtilityRequest's own fields would be written.
    if (instance.GetType() != typeof(AppProtos.GuildUtilityRequest)) {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(AppProtos.GuildUtilityRequest), instance.GetType());
    }
    // payloadSecurity is written first as length-delimited field 1, with WritePayloadSecurity
    // filling the sub-message.
    AppProtos.PayloadSecurity _secondary = instance.payloadSecurity;
    if (_secondary != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(_secondary, dest);
      WritePayloadSecurity(_secondary, dest);
      ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    } else {
    }
    string _primary = instance.guildName;
    if (_primary != null) {
      if (_primary != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_primary, dest);
      } else {
      }
    } else {
    }
    AppProtos.OperateType _enumValue = instance.type;
    // QUERY_CREATE_POINTS counts as the default operation and is not written at all. Any other
    // value writes field 3 as a varint, so CREATE gives the header byte 0x18 followed by 9.
    if (_enumValue != AppProtos.OperateType.SET_TO_PUBLIC) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      if (_enumValue == AppProtos.OperateType.SET_TO_PUBLIC) {
        ProtoBuf.ProtoWriter.WriteInt32(1, dest);
      } else {
        if (_enumValue == AppProtos.OperateType.SET_TO_PRIVATE) {
          ProtoBuf.ProtoWriter.WriteInt32(2, dest);
        } else {
          if (_enumValue == AppProtos.OperateType.LEAVE_GUILD) {
            ProtoBuf.ProtoWriter.WriteInt32(3, dest);
          } else {
            if (_enumValue == AppProtos.OperateType.APPROVE_APPLICATION) {
              ProtoBuf.ProtoWriter.WriteInt32(4, dest);
            } else {
              if (_enumValue == AppProtos.OperateType.IGNORE_APPLICATION) {
                ProtoBuf.ProtoWriter.WriteInt32(5, dest);
              } else {
                if (_enumValue == AppProtos.OperateType.KICK_OUT) {
                  ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                } else {
                  if (_enumValue == AppProtos.OperateType.PROMOTE) {
                    ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                  } else {
                    if (_enumValue == AppProtos.OperateType.DEMOTE) {
                      ProtoBuf.ProtoWriter.WriteInt32(8, dest);
                    } else {
                      if (_enumValue == AppProtos.OperateType.CHECK_UPDATE) {
                        ProtoBuf.ProtoWriter.WriteInt32(9, dest);
                      } else {
                        // An OperateType outside the nine mapped values makes the writer throw.
                        ProtoBuf.ProtoWriter.ThrowEnumException(dest, _enumValue);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    } else {
    }
    // arg0 and arg1 are plain strings sent as fields 4 and 5, and each is skipped when null or
    // empty.
    string _value = instance.arg0;
    if (_value != null) {
      if (_value != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_value, dest);
      } else {
      }
    } else {
    }
    string _value0 = instance.arg1;
    if (_value0 != null) {
      if (_value0 != "") {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(_value0, dest);
      } else {
      }
    } else {
    }
    // Unknown fields kept from an earlier read are written after the known ones.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Reads a GuildUtilityRequest by merging into the given instance, or into one created on the
  /// first field, and returns a non-null object. Field 3 is mapped from its wire number 1 to 9 back
  /// to OperateType, and fields outside 1 to 5 are kept as extension data.
  /// </summary>
  private static AppProtos.GuildUtilityRequest ReadGuildUtilityRequest(AppProtos.GuildUtilityRequest instance, ProtoBuf.ProtoReader source) {
    AppProtos.OperateType _enumValue;
    int num;
    while ((num = source.ReadFieldHeader()) > 0) {
      AppProtos.PayloadSecurity _sourcePayloadSecurity;
      string str;
      if (num == 1) {
        if (instance == null) {
          AppProtos.GuildUtilityRequest _instance = new AppProtos.GuildUtilityRequest();
          ProtoBuf.ProtoReader.NoteObject(_instance, source);
          instance = _instance;
        }
        // The existing payloadSecurity is passed to ReadPayloadSecurity so that repeated field-1
        // entries merge into one object.
        AppProtos.PayloadSecurity _object = instance.payloadSecurity;
        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
        AppProtos.PayloadSecurity _sourcePayloadSecurity0 = ReadPayloadSecurity(_object, source);
        ProtoBuf.ProtoReader.EndSubItem(token, source);
        _sourcePayloadSecurity = _sourcePayloadSecurity0;
        if (_sourcePayloadSecurity != null) {
          instance.payloadSecurity = _sourcePayloadSecurity;
        } else {
        }
      } else {
        if (num == 2) {
          if (instance == null) {
            AppProtos.GuildUtilityRequest _instance0 = new AppProtos.GuildUtilityRequest();
            ProtoBuf.ProtoReader.NoteObject(_instance0, source);
            instance = _instance0;
          }
          str = source.ReadString();
          if (str != null) {
            instance.guildName = str;
          } else {
          }
        } else {
          if (num == 3) {
            if (instance == null) {
              AppProtos.GuildUtilityRequest _instance1 = new AppProtos.GuildUtilityRequest();
              ProtoBuf.ProtoReader.NoteObject(_instance1, source);
              instance = _instance1;
            }
            // The varint is translated with the same table the writer uses, so 9 becomes CREATE
            // and 1 becomes QUERY_CREATE_POINTS.
            int _value = source.ReadInt32();
            if (_value == 1) {
              _enumValue = AppProtos.OperateType.SET_TO_PUBLIC;
            } else {
              if (_value == 2) {
                _enumValue = AppProtos.OperateType.SET_TO_PRIVATE;
              } else {
                if (_value == 3) {
                  _enumValue = AppProtos.OperateType.LEAVE_GUILD;
                } else {
                  if (_value == 4) {
                    _enumValue = AppProtos.OperateType.APPROVE_APPLICATION;
                  } else {
                    if (_value == 5) {
                      _enumValue = AppProtos.OperateType.IGNORE_APPLICATION;
                    } else {
                      if (_value == 6) {
                        _enumValue = AppProtos.OperateType.KICK_OUT;
                      } else {
                        if (_value == 7) {
                          _enumValue = AppProtos.OperateType.PROMOTE;
                        } else {
                          if (_value == 8) {
                            _enumValue = AppProtos.OperateType.DEMOTE;
                          } else {
                            if (_value == 9) {
                              _enumValue = AppProtos.OperateType.CHECK_UPDATE;
                            } else {
                              // A wire number outside 1 to 9 throws, so an unknown operation fails
                              // the whole read instead of becoming a default value.
                              source.ThrowEnumException(typeof(AppProtos.OperateType), _value);
                              _enumValue = default(AppProtos.OperateType);
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            // type is set only when field 3 is present; otherwise the instance's current value is
            // kept.
            instance.type = _enumValue;
          } else {
            if (num == 4) {
              if (instance == null) {
                AppProtos.GuildUtilityRequest _instance2 = new AppProtos.GuildUtilityRequest();
                ProtoBuf.ProtoReader.NoteObject(_instance2, source);
                instance = _instance2;
              }
              // The reused str local holds field 2, 4 or 5 depending on the branch, and a null
              // result leaves the existing string untouched.
              str = source.ReadString();
              if (str != null) {
                instance.arg0 = str;
              } else {
              }
            } else {
              if (num == 5) {
                if (instance == null) {
                  AppProtos.GuildUtilityRequest _instance3 = new AppProtos.GuildUtilityRequest();
                  ProtoBuf.ProtoReader.NoteObject(_instance3, source);
                  instance = _instance3;
                }
                str = source.ReadString();
                if (str != null) {
                  instance.arg1 = str;
                } else {
                }
              } else {
                // Any other field number still needs an instance, because the unknown data is
                // stored on it.
                if (instance == null) {
                  AppProtos.GuildUtilityRequest _instance4 = new AppProtos.GuildUtilityRequest();
                  ProtoBuf.ProtoReader.NoteObject(_instance4, source);
                  instance = _instance4;
                }
                // The unknown field is kept with the request so WriteGuildUtilityRequest can
                // append it again on output.
                source.AppendExtensionData(instance);
              }
            }
          }
        }
      }
    }
    // A request with no fields returns a newly created object rather than null.
    if (instance == null) {
      AppProtos.GuildUtilityRequest _instance = new AppProtos.GuildUtilityRequest();
      ProtoBuf.ProtoReader.NoteObject(_instance, source);
      instance = _instance;
    }
    return instance;
  }
}
