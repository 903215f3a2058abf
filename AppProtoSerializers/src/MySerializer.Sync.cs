public sealed partial class MySerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Serializes a StrangerMatchResponse as protobuf fields in ascending field-number order. Fields
  /// 1 and 2 are embedded messages, field 3 is a repeated embedded message, and any unknown fields
  /// kept from an earlier read are appended last. Null members emit nothing, so an object whose
  /// three members are null and which holds no extension data writes zero bytes.
  /// </summary>
  private static void WriteStrangerMatchResponse(global::AppProtos.StrangerMatchResponse response, ProtoBuf.ProtoWriter writer)
  {
    // Only the exact type is accepted. A derived instance could carry members this method never
    // writes, so the check rejects it through ThrowUnexpectedSubtype before any bytes reach the
    // writer.
    if(!object.ReferenceEquals(response.GetType(), typeof(global::AppProtos.StrangerMatchResponse)))
    {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.StrangerMatchResponse), response.GetType());
    }
    global::AppProtos.PayloadSecurity payloadSecurity = response.payloadSecurity;
    if(payloadSecurity != null)
    {
      // WireType.String marks a length-delimited field. The StartSubItem/EndSubItem pair around
      // the nested write lets the writer record the byte length of the embedded message once its
      // body is known, so each token must be passed to its own matching EndSubItem.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken payloadSecurityToken = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
      // Delegates to the PayloadSecurity writer of this partial class. Field 2 below follows the
      // same header, start, write, end pattern with WriteError.
      WritePayloadSecurity(payloadSecurity, writer);
      ProtoBuf.ProtoWriter.EndSubItem(payloadSecurityToken, writer);
    }
    global::AppProtos.Error error = response.error;
    if(error != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
      WriteError(error, writer);
      ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
    }
    System.Collections.Generic.List<global::AppProtos.ZenmetorIdClothing> clothings = response.zenmetorIdClothings;
    if(clothings != null)
    {
      // The struct enumerator of List<T> is used directly, and the try/finally disposes it exactly
      // as a foreach loop would. Adding to or removing from the list while it is being written
      // makes MoveNext throw InvalidOperationException.
      System.Collections.Generic.List<global::AppProtos.ZenmetorIdClothing>.Enumerator clothingEnumerator = clothings.GetEnumerator();
      try
      {
        // Repeated message fields are not packed: each element gets its own field-3 header and
        // length prefix, and elements keep list order. A list of two items yields two consecutive
        // field-3 records, while an empty list writes nothing, just like a null one.
        while(clothingEnumerator.MoveNext())
        {
          global::AppProtos.ZenmetorIdClothing clothing = clothingEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken clothingToken = global::ProtoBuf.ProtoWriter.StartSubItem(clothing, writer);
          WriteZenmetorIdClothing(clothing, writer);
          ProtoBuf.ProtoWriter.EndSubItem(clothingToken, writer);
        }
      }
      finally
      {
        clothingEnumerator.Dispose();
      }
    }
    // Re-emits the fields that the default branch of the matching Read method stored because their
    // numbers were not recognised, so unknown data survives a read-then-write round trip.
    ProtoBuf.ProtoWriter.AppendExtensionData(response, writer);
  }

  /// <summary>
  /// Reads fields until ReadFieldHeader returns zero at the end of the current message or sub-item.
  /// The response argument is either an existing instance to merge into or null. It is created
  /// lazily on the first field so the new object is registered with NoteObject before any nested
  /// read, and a new instance is still returned when no fields arrive.
  /// </summary>
  private static global::AppProtos.StrangerMatchResponse ReadStrangerMatchResponse(global::AppProtos.StrangerMatchResponse response, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber = 0;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch(fieldNumber)
      {
      case 1:
      // Creation is repeated in every case because any field may be the first to arrive.
      // NoteObject records the new instance with the reader, which protobuf-net uses for reference
      // tracking.
      if(response == null)
      {
        ProtoBuf.ProtoReader.NoteObject(response = new global::AppProtos.StrangerMatchResponse(), reader);
      }
      global::ProtoBuf.SubItemToken payloadSecurityToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      // Passing the current value merges a second occurrence of field 1 into the existing
      // PayloadSecurity instead of replacing it, which follows the protobuf rule that repeated
      // embedded messages merge. The result is assigned only when non-null, so an existing value
      // is never cleared here.
      global::AppProtos.PayloadSecurity payloadSecurity = ReadPayloadSecurity(response.payloadSecurity, reader);
      ProtoBuf.ProtoReader.EndSubItem(payloadSecurityToken, reader);
      if(payloadSecurity != null)
      {
        response.payloadSecurity = payloadSecurity;
      }
      break;
      case 2:
      if(response == null)
      {
        ProtoBuf.ProtoReader.NoteObject(response = new global::AppProtos.StrangerMatchResponse(), reader);
      }
      global::ProtoBuf.SubItemToken errorToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      // Field 2 merges the same way: the existing Error is handed to ReadError and kept if the
      // nested read returns null.
      global::AppProtos.Error error = ReadError(response.error, reader);
      ProtoBuf.ProtoReader.EndSubItem(errorToken, reader);
      if(error != null)
      {
        response.error = error;
      }
      break;
      case 3:
      if(response == null)
      {
        ProtoBuf.ProtoReader.NoteObject(response = new global::AppProtos.StrangerMatchResponse(), reader);
      }
      System.Collections.Generic.List<global::AppProtos.ZenmetorIdClothing> clothings = response.zenmetorIdClothings;
      if(clothings == null)
      {
        clothings = new System.Collections.Generic.List<global::AppProtos.ZenmetorIdClothing>();
      }
      // Remembers the field number so the loop can consume consecutive field-3 records without
      // going back to the outer switch. TryReadFieldHeader only advances when the next header
      // carries that same number; otherwise the outer loop reads it.
      int clothingField = reader.FieldNumber;
      do
      {
        global::ProtoBuf.SubItemToken clothingToken = ProtoBuf.ProtoReader.StartSubItem(reader);
        // Passing null makes each element a fresh ZenmetorIdClothing rather than a merge into the
        // previous one, so three back-to-back field-3 records produce three separate items in
        // clothings.
        global::AppProtos.ZenmetorIdClothing clothing = ReadZenmetorIdClothing(null, reader);
        ProtoBuf.ProtoReader.EndSubItem(clothingToken, reader);
        clothings.Add(clothing);
      }
      while(reader.TryReadFieldHeader(clothingField));
      break;
      default:
      if(response == null)
      {
        ProtoBuf.ProtoReader.NoteObject(response = new global::AppProtos.StrangerMatchResponse(), reader);
      }
      // Unknown field numbers are stored on the object through AppendExtensionData rather than
      // discarded, which is the data the Write method later replays.
      reader.AppendExtensionData(response);
      break;
      }
    }
    // An empty message, where the first ReadFieldHeader already returns zero, still yields a
    // non-null registered instance.
    if(response == null)
    {
      ProtoBuf.ProtoReader.NoteObject(response = new global::AppProtos.StrangerMatchResponse(), reader);
    }
    return response;
  }

  /// <summary>
  /// Writes a SyncRequest with field 1 and field 2 as length-delimited embedded messages, field 3
  /// as an int32 varint, and then any extension data. Default values are omitted, so a null
  /// payloadSecurity, a null user and a dirtyIndicator of 0 produce no bytes at all.
  /// </summary>
  private static void WriteSyncRequest(global::AppProtos.SyncRequest request, ProtoBuf.ProtoWriter writer)
  {
    if(!object.ReferenceEquals(request.GetType(), typeof(global::AppProtos.SyncRequest)))
    {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SyncRequest), request.GetType());
    }
    global::AppProtos.PayloadSecurity payloadSecurity = request.payloadSecurity;
    if(payloadSecurity != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      // Same sub-item framing as in WriteStrangerMatchResponse: the length of the nested
      // PayloadSecurity is tied to this token and closed by EndSubItem.
      global::ProtoBuf.SubItemToken payloadSecurityToken = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
      WritePayloadSecurity(payloadSecurity, writer);
      ProtoBuf.ProtoWriter.EndSubItem(payloadSecurityToken, writer);
    }
    global::AppProtos.User user = request.user;
    if(user != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken userToken = global::ProtoBuf.ProtoWriter.StartSubItem(user, writer);
      WriteUser(user, writer);
      ProtoBuf.ProtoWriter.EndSubItem(userToken, writer);
    }
    int dirtyIndicator = request.dirtyIndicator;
    // Zero is the protobuf default and is skipped. A reader that never sees field 3 leaves the int
    // at its default, so 0 still round-trips. Negative values are written, and as int32 varints
    // they are sign-extended to ten bytes on the wire.
    if(dirtyIndicator != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(dirtyIndicator, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(request, writer);
  }

  /// <summary>
  /// Uses the same lazy-create-and-merge pattern as ReadStrangerMatchResponse, with a User
  /// sub-message on field 2 and a scalar int on field 3. Fields may arrive in any order, and each
  /// case creates the request if it does not exist yet.
  /// </summary>
  private static global::AppProtos.SyncRequest ReadSyncRequest(global::AppProtos.SyncRequest request, ProtoBuf.ProtoReader reader)
  {
    int fieldNumber = 0;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      switch(fieldNumber)
      {
      case 1:
      if(request == null)
      {
        ProtoBuf.ProtoReader.NoteObject(request = new global::AppProtos.SyncRequest(), reader);
      }
      global::ProtoBuf.SubItemToken payloadSecurityToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      // As with the other readers, the existing PayloadSecurity is passed in so a repeated field 1
      // merges, and a null result leaves the member unchanged.
      global::AppProtos.PayloadSecurity payloadSecurity = ReadPayloadSecurity(request.payloadSecurity, reader);
      ProtoBuf.ProtoReader.EndSubItem(payloadSecurityToken, reader);
      if(payloadSecurity != null)
      {
        request.payloadSecurity = payloadSecurity;
      }
      break;
      case 2:
      if(request == null)
      {
        ProtoBuf.ProtoReader.NoteObject(request = new global::AppProtos.SyncRequest(), reader);
      }
      global::ProtoBuf.SubItemToken userToken = ProtoBuf.ProtoReader.StartSubItem(reader);
      // The existing User is passed in, so a second field-2 record merges into it. A null result
      // leaves request.user untouched.
      global::AppProtos.User user = ReadUser(request.user, reader);
      ProtoBuf.ProtoReader.EndSubItem(userToken, reader);
      if(user != null)
      {
        request.user = user;
      }
      break;
      case 3:
      if(request == null)
      {
        ProtoBuf.ProtoReader.NoteObject(request = new global::AppProtos.SyncRequest(), reader);
      }
      // Scalar fields are overwritten, not merged. If field 3 appears twice, for example with 5
      // and then 9, the request ends with 9.
      request.dirtyIndicator = reader.ReadInt32();
      break;
      default:
      if(request == null)
      {
        ProtoBuf.ProtoReader.NoteObject(request = new global::AppProtos.SyncRequest(), reader);
      }
      // Any field number other than 1 to 3 is kept as extension data so that WriteSyncRequest can
      // append it again.
      reader.AppendExtensionData(request);
      break;
      }
    }
    // Guarantees a non-null, registered SyncRequest even when the message body is empty.
    if(request == null)
    {
      ProtoBuf.ProtoReader.NoteObject(request = new global::AppProtos.SyncRequest(), reader);
    }
    return request;
  }

  /// <summary>
  /// Writes a SyncResponse with an optional PayloadSecurity on field 1, twelve repeated
  /// notification lists on fields 2 to 13, an optional Error on field 14, four more repeated lists
  /// on fields 15 to 18, and a nonzero int64 on field 19. Fields are emitted in ascending number
  /// order, every list element becomes its own length-delimited record, and null or empty lists add
  /// nothing.
  /// </summary>
  private static void WriteSyncResponse(global::AppProtos.SyncResponse response, ProtoBuf.ProtoWriter writer)
  {
    if(!object.ReferenceEquals(response.GetType(), typeof(global::AppProtos.SyncResponse)))
    {
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.SyncResponse), response.GetType());
    }
    global::AppProtos.PayloadSecurity payloadSecurity = response.payloadSecurity;
    // Null payloadSecurity omits field 1 entirely. No empty sub-message is written in its place.
    if(payloadSecurity != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken payloadSecurityToken = global::ProtoBuf.ProtoWriter.StartSubItem(payloadSecurity, writer);
      WritePayloadSecurity(payloadSecurity, writer);
      ProtoBuf.ProtoWriter.EndSubItem(payloadSecurityToken, writer);
    }
    // Field 2 holds the notificationServerGenerals list. Like every list below, it is checked for
    // null before enumeration, because GetEnumerator on a null reference would throw.
    System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral> serverGenerals = response.notificationServerGenerals;
    if(serverGenerals != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerGeneral>.Enumerator serverGeneralEnumerator = serverGenerals.GetEnumerator();
      try
      {
        while(serverGeneralEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerGeneral serverGeneral = serverGeneralEnumerator.Current;
          // Each element repeats its header, so five NotificationServerGeneral items produce five
          // field-2 records, each with its own length prefix written through the token pair.
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverGeneralToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverGeneral, writer);
          WriteNotificationServerGeneral(serverGeneral, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverGeneralToken, writer);
        }
      }
      finally
      {
        serverGeneralEnumerator.Dispose();
      }
    }
    // Field 3 holds the notificationServerGifts list and is written only after field 2 is
    // complete, which keeps the output in field order.
    System.Collections.Generic.List<global::AppProtos.NotificationServerGift> serverGifts = response.notificationServerGifts;
    if(serverGifts != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerGift>.Enumerator serverGiftEnumerator = serverGifts.GetEnumerator();
      try
      {
        while(serverGiftEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerGift serverGift = serverGiftEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverGiftToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverGift, writer);
          WriteNotificationServerGift(serverGift, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverGiftToken, writer);
        }
      }
      finally
      {
        serverGiftEnumerator.Dispose();
      }
    }
    // Field 4 holds the notificationServerEvents list. Elements keep list order on the wire, so a
    // reader that appends as it goes rebuilds the same order.
    System.Collections.Generic.List<global::AppProtos.NotificationServerEvent> serverEvents = response.notificationServerEvents;
    if(serverEvents != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerEvent>.Enumerator serverEventEnumerator = serverEvents.GetEnumerator();
      try
      {
        while(serverEventEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerEvent serverEvent = serverEventEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverEventToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverEvent, writer);
          WriteNotificationServerEvent(serverEvent, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverEventToken, writer);
        }
      }
      finally
      {
        serverEventEnumerator.Dispose();
      }
    }
    // Field 5 holds the notificationServerSpecifics list. Its enumerator is disposed in finally
    // even if a nested write throws partway through.
    System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific> serverSpecifics = response.notificationServerSpecifics;
    if(serverSpecifics != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerSpecific>.Enumerator serverSpecificEnumerator = serverSpecifics.GetEnumerator();
      try
      {
        while(serverSpecificEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerSpecific serverSpecific = serverSpecificEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverSpecificToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverSpecific, writer);
          WriteNotificationServerSpecific(serverSpecific, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverSpecificToken, writer);
        }
      }
      finally
      {
        serverSpecificEnumerator.Dispose();
      }
    }
    // Field 6 holds the notificationServerSpecificGifts list.
    System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift> serverSpecificGifts = response.notificationServerSpecificGifts;
    if(serverSpecificGifts != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGift>.Enumerator serverSpecificGiftEnumerator = serverSpecificGifts.GetEnumerator();
      try
      {
        while(serverSpecificGiftEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerSpecificGift serverSpecificGift = serverSpecificGiftEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverSpecificGiftToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverSpecificGift, writer);
          WriteNotificationServerSpecificGift(serverSpecificGift, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverSpecificGiftToken, writer);
        }
      }
      finally
      {
        serverSpecificGiftEnumerator.Dispose();
      }
    }
    // Field 7 holds the notificationServerSpecificGemses list.
    System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems> serverSpecificGemses = response.notificationServerSpecificGemses;
    if(serverSpecificGemses != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationServerSpecificGems>.Enumerator serverSpecificGemsEnumerator = serverSpecificGemses.GetEnumerator();
      try
      {
        while(serverSpecificGemsEnumerator.MoveNext())
        {
          global::AppProtos.NotificationServerSpecificGems serverSpecificGems = serverSpecificGemsEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken serverSpecificGemsToken = global::ProtoBuf.ProtoWriter.StartSubItem(serverSpecificGems, writer);
          WriteNotificationServerSpecificGems(serverSpecificGems, writer);
          ProtoBuf.ProtoWriter.EndSubItem(serverSpecificGemsToken, writer);
        }
      }
      finally
      {
        serverSpecificGemsEnumerator.Dispose();
      }
    }
    // Field 8 holds the notificationUserGiftGives list, the first of the user-notification lists
    // that run through field 13.
    System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive> userGiftGives = response.notificationUserGiftGives;
    if(userGiftGives != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGiftGive>.Enumerator userGiftGiveEnumerator = userGiftGives.GetEnumerator();
      try
      {
        while(userGiftGiveEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGiftGive userGiftGive = userGiftGiveEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGiftGiveToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGiftGive, writer);
          WriteNotificationUserGiftGive(userGiftGive, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGiftGiveToken, writer);
        }
      }
      finally
      {
        userGiftGiveEnumerator.Dispose();
      }
    }
    // Field 9 holds the notificationUserFriendInvites list.
    System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite> userFriendInvites = response.notificationUserFriendInvites;
    if(userFriendInvites != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserFriendInvite>.Enumerator userFriendInviteEnumerator = userFriendInvites.GetEnumerator();
      try
      {
        while(userFriendInviteEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserFriendInvite userFriendInvite = userFriendInviteEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userFriendInviteToken = global::ProtoBuf.ProtoWriter.StartSubItem(userFriendInvite, writer);
          WriteNotificationUserFriendInvite(userFriendInvite, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userFriendInviteToken, writer);
        }
      }
      finally
      {
        userFriendInviteEnumerator.Dispose();
      }
    }
    // Field 10 holds the notificationUserGuildApplies list.
    System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply> userGuildApplies = response.notificationUserGuildApplies;
    if(userGuildApplies != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGuildApply>.Enumerator userGuildApplyEnumerator = userGuildApplies.GetEnumerator();
      try
      {
        while(userGuildApplyEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGuildApply userGuildApply = userGuildApplyEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGuildApplyToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGuildApply, writer);
          WriteNotificationUserGuildApply(userGuildApply, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGuildApplyToken, writer);
        }
      }
      finally
      {
        userGuildApplyEnumerator.Dispose();
      }
    }
    // Field 11 holds the notificationUserGuildInvites list.
    System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite> userGuildInvites = response.notificationUserGuildInvites;
    if(userGuildInvites != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGuildInvite>.Enumerator userGuildInviteEnumerator = userGuildInvites.GetEnumerator();
      try
      {
        while(userGuildInviteEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGuildInvite userGuildInvite = userGuildInviteEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGuildInviteToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGuildInvite, writer);
          WriteNotificationUserGuildInvite(userGuildInvite, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGuildInviteToken, writer);
        }
      }
      finally
      {
        userGuildInviteEnumerator.Dispose();
      }
    }
    // Field 12 holds the notificationUserPartyInvites list.
    System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite> userPartyInvites = response.notificationUserPartyInvites;
    if(userPartyInvites != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserPartyInvite>.Enumerator userPartyInviteEnumerator = userPartyInvites.GetEnumerator();
      try
      {
        while(userPartyInviteEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserPartyInvite userPartyInvite = userPartyInviteEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userPartyInviteToken = global::ProtoBuf.ProtoWriter.StartSubItem(userPartyInvite, writer);
          WriteNotificationUserPartyInvite(userPartyInvite, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userPartyInviteToken, writer);
        }
      }
      finally
      {
        userPartyInviteEnumerator.Dispose();
      }
    }
    // Field 13 holds the notificationUserAlbumBroadcasts list, the last list before the single
    // Error field.
    System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast> userAlbumBroadcasts = response.notificationUserAlbumBroadcasts;
    if(userAlbumBroadcasts != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserAlbumBroadcast>.Enumerator userAlbumBroadcastEnumerator = userAlbumBroadcasts.GetEnumerator();
      try
      {
        while(userAlbumBroadcastEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserAlbumBroadcast userAlbumBroadcast = userAlbumBroadcastEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userAlbumBroadcastToken = global::ProtoBuf.ProtoWriter.StartSubItem(userAlbumBroadcast, writer);
          WriteNotificationUserAlbumBroadcast(userAlbumBroadcast, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userAlbumBroadcastToken, writer);
        }
      }
      finally
      {
        userAlbumBroadcastEnumerator.Dispose();
      }
    }
    // The Error sub-message sits on field 14, between the two groups of lists. Writing it here
    // rather than at the end keeps the ascending field order used by the rest of the method.
    global::AppProtos.Error error = response.error;
    if(error != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoWriter.StartSubItem(error, writer);
      WriteError(error, writer);
      ProtoBuf.ProtoWriter.EndSubItem(errorToken, writer);
    }
    // Field 15 holds the friendsOnlineStatus list. The member name is singular, but it is a list
    // and is written element by element like the others.
    System.Collections.Generic.List<global::AppProtos.FriendsOnlineStatus> onlineStatuses = response.friendsOnlineStatus;
    if(onlineStatuses != null)
    {
      System.Collections.Generic.List<global::AppProtos.FriendsOnlineStatus>.Enumerator onlineStatusEnumerator = onlineStatuses.GetEnumerator();
      try
      {
        while(onlineStatusEnumerator.MoveNext())
        {
          global::AppProtos.FriendsOnlineStatus onlineStatus = onlineStatusEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken onlineStatusToken = global::ProtoBuf.ProtoWriter.StartSubItem(onlineStatus, writer);
          WriteFriendsOnlineStatus(onlineStatus, writer);
          ProtoBuf.ProtoWriter.EndSubItem(onlineStatusToken, writer);
        }
      }
      finally
      {
        onlineStatusEnumerator.Dispose();
      }
    }
    // Fields 16 to 18 hold the guild joined, left and update lists, each following the same
    // null-check, enumerate, dispose pattern.
    System.Collections.Generic.List<global::AppProtos.NotificationUserGuildJoined> userGuildJoineds = response.notificationUserGuildJoined;
    if(userGuildJoineds != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGuildJoined>.Enumerator userGuildJoinedEnumerator = userGuildJoineds.GetEnumerator();
      try
      {
        while(userGuildJoinedEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGuildJoined userGuildJoined = userGuildJoinedEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGuildJoinedToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGuildJoined, writer);
          WriteNotificationUserGuildJoined(userGuildJoined, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGuildJoinedToken, writer);
        }
      }
      finally
      {
        userGuildJoinedEnumerator.Dispose();
      }
    }
    System.Collections.Generic.List<global::AppProtos.NotificationUserGuildLeft> userGuildLefts = response.notificationUserGuildLeft;
    if(userGuildLefts != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGuildLeft>.Enumerator userGuildLeftEnumerator = userGuildLefts.GetEnumerator();
      try
      {
        while(userGuildLeftEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGuildLeft userGuildLeft = userGuildLeftEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGuildLeftToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGuildLeft, writer);
          WriteNotificationUserGuildLeft(userGuildLeft, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGuildLeftToken, writer);
        }
      }
      finally
      {
        userGuildLeftEnumerator.Dispose();
      }
    }
    System.Collections.Generic.List<global::AppProtos.NotificationUserGuildUpdate> userGuildUpdates = response.notificationUserGuildUpdate;
    if(userGuildUpdates != null)
    {
      System.Collections.Generic.List<global::AppProtos.NotificationUserGuildUpdate>.Enumerator userGuildUpdateEnumerator = userGuildUpdates.GetEnumerator();
      try
      {
        while(userGuildUpdateEnumerator.MoveNext())
        {
          global::AppProtos.NotificationUserGuildUpdate userGuildUpdate = userGuildUpdateEnumerator.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken userGuildUpdateToken = global::ProtoBuf.ProtoWriter.StartSubItem(userGuildUpdate, writer);
          WriteNotificationUserGuildUpdate(userGuildUpdate, writer);
          ProtoBuf.ProtoWriter.EndSubItem(userGuildUpdateToken, writer);
        }
      }
      finally
      {
        userGuildUpdateEnumerator.Dispose();
      }
    }
    // The int64 on field 19 is omitted when it is 0, its protobuf default. A positive value such
    // as 300 takes two varint bytes, while a negative value is always ten bytes.
    long dateLastUpdated = response.dateLastUpdated;
    if(dateLastUpdated != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt64(dateLastUpdated, writer);
    }
    // Extension data captured during an earlier read is written after field 19, so unrecognised
    // fields come last in the output.
    ProtoBuf.ProtoWriter.AppendExtensionData(response, writer);
  }
}
