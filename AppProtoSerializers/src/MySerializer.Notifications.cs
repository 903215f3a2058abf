/*
 * Converts notification messages to and from the Protocol Buffers wire format by hand, one writer
 * and one reader per message type. Writers emit known fields in ascending field-number order and
 * skip default values, such as zero numbers, null references and empty strings. Each writer then
 * appends any unknown fields that were kept from an earlier read. Readers loop over field headers,
 * create the target object only when it is first needed, and send unrecognised field numbers into
 * the instance's extension data. Nested messages are framed with StartSubItem/EndSubItem pairs,
 * and the matching Read or Write method for the nested type is called in between.
 */
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class MySerializer : TypeModel
{
	// Notification
	private static void WriteNotification(Notification instance, ProtoWriter dest)
	{
		// Only the exact Notification type is accepted. A subclass would carry fields this writer
		// does not know about, so the library's subtype exception is raised before anything is
		// written.
		if (((object)instance).GetType() != typeof(Notification))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Notification), ((object)instance).GetType());
		}
		// Zero is the protobuf default and is left off the wire. For example, time = 1500 writes
		// tag byte 8 ((1<<3)|0, varint) followed by the varint 1500, while time = 0 writes
		// nothing. The reader then leaves time at zero, so both cases round-trip.
		long time = instance.time;
		if (time != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(time, dest);
		}
		NotificationEnum type = instance.type;
		// TYPE_LAST_ONLINE is treated as the default and omitted. Every other value gets field 2
		// as a varint holding the enum's integer value.
		if (type != NotificationEnum.NONE)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			// Only the named enum members are written. Any other integer cast to NotificationEnum
			// reaches the default branch, and the library throws its enum exception there.
			switch (type)
			{
				case NotificationEnum.NONE:
				case NotificationEnum.APPLICATION:
				case NotificationEnum.ADD:
				case NotificationEnum.REMOVE:
				case NotificationEnum.PROMOTE_TO_FOUNDER:
				case NotificationEnum.PROMOTE_TO_OFFICER:
				case NotificationEnum.DEMOTE_TO_OFFICER:
				case NotificationEnum.DEMOTE_TO_MEMBER:
					ProtoWriter.WriteInt32((int)type, dest);
					break;
				default:
					ProtoWriter.ThrowEnumException(dest, type);
					break;
			}
		}
		// A null member is skipped entirely. A non-null member is written as length-delimited
		// field 3, with tag byte (3<<3)|2 = 26.
		Member member = instance.member;
		if (member != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			// The token from StartSubItem must be passed to EndSubItem after WriteMember finishes,
			// so that the nested message's length prefix encloses exactly the bytes WriteMember
			// produced.
			SubItemToken token = ProtoWriter.StartSubItem(member, dest);
			WriteMember(member, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		// Runs after the known fields, so unknown fields captured by ReadNotification are
		// re-emitted at the end of the message.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Merges fields from the reader into instance, or into a new Notification when instance is
	/// null, and returns the result. The return value is never null. A field that appears more than
	/// once overwrites scalars, while the nested member is merged.
	/// </summary>
	private static Notification ReadNotification(Notification instance, ProtoReader source)
	{
		// Holds the decoded enum before it is stored. An unrecognised wire value throws before the
		// assignment is reached.
		NotificationEnum type = default(NotificationEnum);
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						// Unrecognised field numbers are kept in the instance's extension data
						// rather than dropped, so WriteNotification can output them again.
						if (instance == null)
						{
							Notification notification = new Notification();
							// NoteObject registers the new object with the reader as soon as it
							// exists, before any field is applied to it.
							ProtoReader.NoteObject(notification, source);
							instance = notification;
						}
						source.AppendExtensionData(instance);
						continue;
					}
					if (instance == null)
					{
						Notification notification2 = new Notification();
						ProtoReader.NoteObject(notification2, source);
						instance = notification2;
					}
					// The existing member is passed to ReadMember so that a repeated field 3
					// merges into the same object instead of replacing it.
					Member member = instance.member;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Member readMember = MySerializer.ReadMember(member, source);
					ProtoReader.EndSubItem(token, source);
					Member member2 = readMember;
					// The member is assigned only when ReadMember returns a non-null object, so an
					// existing member is never cleared here.
					if (member2 != null)
					{
						instance.member = member2;
					}
					continue;
				}
				else
				{
					if (instance == null)
					{
						Notification notification3 = new Notification();
						ProtoReader.NoteObject(notification3, source);
						instance = notification3;
					}
					// Wire values 1 to 8 map in order to the eight named members. For example, 6
					// becomes TYPE_TEAM_JOIN, and 0 or 9 causes the reader's enum exception.
					int value = source.ReadInt32();
					if (value == 1)
					{
						type = NotificationEnum.NONE;
					}
					else if (value == 2)
					{
						type = NotificationEnum.APPLICATION;
					}
					else if (value == 3)
					{
						type = NotificationEnum.ADD;
					}
					else if (value == 4)
					{
						type = NotificationEnum.REMOVE;
					}
					else if (value == 5)
					{
						type = NotificationEnum.PROMOTE_TO_FOUNDER;
					}
					else if (value == 6)
					{
						type = NotificationEnum.PROMOTE_TO_OFFICER;
					}
					else if (value == 7)
					{
						type = NotificationEnum.DEMOTE_TO_OFFICER;
					}
					else if (value == 8)
					{
						type = NotificationEnum.DEMOTE_TO_MEMBER;
					}
					else
					{
						source.ThrowEnumException(typeof(NotificationEnum), value);
					}
					instance.type = type;
					continue;
				}
			}
			else
			{
				if (instance == null)
				{
					Notification notification4 = new Notification();
					ProtoReader.NoteObject(notification4, source);
					instance = notification4;
				}
				// The value is read as a varint int64. If field 1 appears more than once, the last
				// value wins.
				instance.time = source.ReadInt64();
			}
		}
		// Empty input never enters the loop, and a Notification with default values is returned.
		// Callers therefore get an object even for a zero-length payload.
		if (instance == null)
		{
			Notification notification5 = new Notification();
			ProtoReader.NoteObject(notification5, source);
			instance = notification5;
		}
		return instance;
	}

	// NotificationEnum
	private static void WriteNotificationEnum(NotificationEnum instance, ProtoWriter dest)
	{
		// The enum is written as a one-field message, field 1 as a varint. Only the eight named
		// members are accepted; any other value throws.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		switch (instance)
		{
			case NotificationEnum.NONE:
			case NotificationEnum.APPLICATION:
			case NotificationEnum.ADD:
			case NotificationEnum.REMOVE:
			case NotificationEnum.PROMOTE_TO_FOUNDER:
			case NotificationEnum.PROMOTE_TO_OFFICER:
			case NotificationEnum.DEMOTE_TO_OFFICER:
			case NotificationEnum.DEMOTE_TO_MEMBER:
				ProtoWriter.WriteInt32((int)instance, dest);
				break;
			default:
				ProtoWriter.ThrowEnumException(dest, instance);
				break;
		}
	}

	/// <summary>
	/// Reads one varint and maps it to a member by the same 1 to 8 table used in ReadNotification.
	/// The result starts as the enum's default value.
	/// </summary>
	private static NotificationEnum ReadNotificationEnum(NotificationEnum pfx, ProtoReader source)
	{
		NotificationEnum result = default(NotificationEnum);
		int num = source.ReadInt32();
		if (num == 1)
		{
			result = NotificationEnum.NONE;
		}
		else if (num == 2)
		{
			result = NotificationEnum.APPLICATION;
		}
		else if (num == 3)
		{
			result = NotificationEnum.ADD;
		}
		else if (num == 4)
		{
			result = NotificationEnum.REMOVE;
		}
		else if (num == 5)
		{
			result = NotificationEnum.PROMOTE_TO_FOUNDER;
		}
		else if (num == 6)
		{
			result = NotificationEnum.PROMOTE_TO_OFFICER;
		}
		else if (num == 7)
		{
			result = NotificationEnum.DEMOTE_TO_OFFICER;
		}
		else if (num == 8)
		{
			result = NotificationEnum.DEMOTE_TO_MEMBER;
		}
		else
		{
			// Raised for any wire value outside 1 to 8. When it throws, result is not returned.
			source.ThrowEnumException(typeof(NotificationEnum), num);
		}
		return result;
	}

	// NotificationRequest
	private static void WriteNotificationRequest(NotificationRequest instance, ProtoWriter dest)
	{
		// As with the other writers, only the exact declared type may be written.
		if (((object)instance).GetType() != typeof(NotificationRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationRequest), ((object)instance).GetType());
		}
		// payloadSecurity is written first, as nested field 1, and only when it is set.
		PayloadSecurity payloadSecurity = instance.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, dest);
			WritePayloadSecurity(payloadSecurity, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		// Each list element is written with its own field 2 header and length prefix, not as one
		// packed block. A null list and an empty list both produce no bytes, so a reader cannot
		// tell them apart.
		List<NotificationUserGiftGive> notificationUserGiftGives = instance.notificationUserGiftGives;
		if (notificationUserGiftGives != null)
		{
			List<NotificationUserGiftGive>.Enumerator enumerator = notificationUserGiftGives.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserGiftGive item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				// The token is taken per element. Each gift-give entry gets its own length prefix,
				// which is closed before the next header is written.
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserGiftGive(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Fields 3 to 8 follow the same per-element pattern, each with its own element type and
		// its matching Write method.
		List<NotificationUserFriendInvite> notificationUserFriendInvites = instance.notificationUserFriendInvites;
		if (notificationUserFriendInvites != null)
		{
			List<NotificationUserFriendInvite>.Enumerator enumerator = notificationUserFriendInvites.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserFriendInvite item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserFriendInvite(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<NotificationUserGuildApply> notificationUserGuildApplies = instance.notificationUserGuildApplies;
		if (notificationUserGuildApplies != null)
		{
			List<NotificationUserGuildApply>.Enumerator enumerator = notificationUserGuildApplies.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserGuildApply item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserGuildApply(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<NotificationUserGuildInvite> notificationUserGuildInvites = instance.notificationUserGuildInvites;
		if (notificationUserGuildInvites != null)
		{
			List<NotificationUserGuildInvite>.Enumerator enumerator = notificationUserGuildInvites.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserGuildInvite item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserGuildInvite(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<NotificationUserPartyInvite> notificationUserPartyInvites = instance.notificationUserPartyInvites;
		if (notificationUserPartyInvites != null)
		{
			List<NotificationUserPartyInvite>.Enumerator enumerator = notificationUserPartyInvites.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserPartyInvite item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserPartyInvite(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts = instance.notificationUserAlbumBroadcasts;
		if (notificationUserAlbumBroadcasts != null)
		{
			List<NotificationUserAlbumBroadcast>.Enumerator enumerator = notificationUserAlbumBroadcasts.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserAlbumBroadcast item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserAlbumBroadcast(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		List<NotificationUserPrivateMsg> notificationUserPrivateMsgs = instance.notificationUserPrivateMsgs;
		if (notificationUserPrivateMsgs != null)
		{
			List<NotificationUserPrivateMsg>.Enumerator enumerator = notificationUserPrivateMsgs.GetEnumerator();
			while (enumerator.MoveNext())
			{
				NotificationUserPrivateMsg item = enumerator.Current;
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(item, dest);
				WriteNotificationUserPrivateMsg(item, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Unknown fields kept from a previous read are appended after field 8.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Decodes a NotificationRequest. Field 1 is merged into the existing payloadSecurity. Fields 2
	/// to 8 are repeated nested messages, each decoded into a fresh element.
	/// </summary>
	private static NotificationRequest ReadNotificationRequest(NotificationRequest instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											// Field numbers above 8, or any other unrecognised
											// number, go to extension data.
											if (instance == null)
											{
												NotificationRequest notificationRequest = new NotificationRequest();
												ProtoReader.NoteObject(notificationRequest, source);
												instance = notificationRequest;
											}
											source.AppendExtensionData(instance);
											continue;
										}
										if (instance == null)
										{
											NotificationRequest notificationRequest2 = new NotificationRequest();
											ProtoReader.NoteObject(notificationRequest2, source);
											instance = notificationRequest2;
										}
										// When the instance has no list yet, a new list is created
										// here and the decoded items are added to it.
										List<NotificationUserPrivateMsg> notificationUserPrivateMsgs = instance.notificationUserPrivateMsgs;
										if (notificationUserPrivateMsgs == null)
										{
											notificationUserPrivateMsgs = new List<NotificationUserPrivateMsg>();
										}
										// The current field number is saved so that
										// TryReadFieldHeader consumes the next header only if it
										// repeats this field. Adjacent repeats are read in this
										// inner loop. A repeat that appears later, after some
										// other field, comes back through the outer loop.
										int fieldNumber = source.FieldNumber;
										do
										{
											SubItemToken token = ProtoReader.StartSubItem(source);
											// null is passed, so each element is decoded into a
											// new object instead of being merged into an earlier
											// one.
											NotificationUserPrivateMsg item = MySerializer.ReadNotificationUserPrivateMsg(null, source);
											ProtoReader.EndSubItem(token, source);
											notificationUserPrivateMsgs.Add(item);
										}
										while (source.TryReadFieldHeader(fieldNumber));
										continue;
									}
									else
									{
										if (instance == null)
										{
											NotificationRequest notificationRequest3 = new NotificationRequest();
											ProtoReader.NoteObject(notificationRequest3, source);
											instance = notificationRequest3;
										}
										List<NotificationUserAlbumBroadcast> notificationUserAlbumBroadcasts = instance.notificationUserAlbumBroadcasts;
										if (notificationUserAlbumBroadcasts == null)
										{
											notificationUserAlbumBroadcasts = new List<NotificationUserAlbumBroadcast>();
										}
										int fieldNumber = source.FieldNumber;
										do
										{
											SubItemToken token = ProtoReader.StartSubItem(source);
											NotificationUserAlbumBroadcast item = MySerializer.ReadNotificationUserAlbumBroadcast(null, source);
											ProtoReader.EndSubItem(token, source);
											notificationUserAlbumBroadcasts.Add(item);
										}
										while (source.TryReadFieldHeader(fieldNumber));
										continue;
									}
								}
								else
								{
									if (instance == null)
									{
										NotificationRequest notificationRequest4 = new NotificationRequest();
										ProtoReader.NoteObject(notificationRequest4, source);
										instance = notificationRequest4;
									}
									List<NotificationUserPartyInvite> notificationUserPartyInvites = instance.notificationUserPartyInvites;
									if (notificationUserPartyInvites == null)
									{
										notificationUserPartyInvites = new List<NotificationUserPartyInvite>();
									}
									int fieldNumber = source.FieldNumber;
									do
									{
										SubItemToken token = ProtoReader.StartSubItem(source);
										NotificationUserPartyInvite item = MySerializer.ReadNotificationUserPartyInvite(null, source);
										ProtoReader.EndSubItem(token, source);
										notificationUserPartyInvites.Add(item);
									}
									while (source.TryReadFieldHeader(fieldNumber));
									continue;
								}
							}
							else
							{
								if (instance == null)
								{
									NotificationRequest notificationRequest5 = new NotificationRequest();
									ProtoReader.NoteObject(notificationRequest5, source);
									instance = notificationRequest5;
								}
								List<NotificationUserGuildInvite> notificationUserGuildInvites = instance.notificationUserGuildInvites;
								if (notificationUserGuildInvites == null)
								{
									notificationUserGuildInvites = new List<NotificationUserGuildInvite>();
								}
								int fieldNumber = source.FieldNumber;
								do
								{
									SubItemToken token = ProtoReader.StartSubItem(source);
									NotificationUserGuildInvite item = MySerializer.ReadNotificationUserGuildInvite(null, source);
									ProtoReader.EndSubItem(token, source);
									notificationUserGuildInvites.Add(item);
								}
								while (source.TryReadFieldHeader(fieldNumber));
								continue;
							}
						}
						else
						{
							if (instance == null)
							{
								NotificationRequest notificationRequest6 = new NotificationRequest();
								ProtoReader.NoteObject(notificationRequest6, source);
								instance = notificationRequest6;
							}
							List<NotificationUserGuildApply> notificationUserGuildApplies = instance.notificationUserGuildApplies;
							if (notificationUserGuildApplies == null)
							{
								notificationUserGuildApplies = new List<NotificationUserGuildApply>();
							}
							int fieldNumber = source.FieldNumber;
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(source);
								NotificationUserGuildApply item = MySerializer.ReadNotificationUserGuildApply(null, source);
								ProtoReader.EndSubItem(token, source);
								notificationUserGuildApplies.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
							continue;
						}
					}
					else
					{
						if (instance == null)
						{
							NotificationRequest notificationRequest7 = new NotificationRequest();
							ProtoReader.NoteObject(notificationRequest7, source);
							instance = notificationRequest7;
						}
						List<NotificationUserFriendInvite> notificationUserFriendInvites = instance.notificationUserFriendInvites;
						if (notificationUserFriendInvites == null)
						{
							notificationUserFriendInvites = new List<NotificationUserFriendInvite>();
						}
						int fieldNumber = source.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(source);
							NotificationUserFriendInvite item = MySerializer.ReadNotificationUserFriendInvite(null, source);
							ProtoReader.EndSubItem(token, source);
							notificationUserFriendInvites.Add(item);
						}
						while (source.TryReadFieldHeader(fieldNumber));
						continue;
					}
				}
				else
				{
					if (instance == null)
					{
						NotificationRequest notificationRequest8 = new NotificationRequest();
						ProtoReader.NoteObject(notificationRequest8, source);
						instance = notificationRequest8;
					}
					List<NotificationUserGiftGive> notificationUserGiftGives = instance.notificationUserGiftGives;
					if (notificationUserGiftGives == null)
					{
						notificationUserGiftGives = new List<NotificationUserGiftGive>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						NotificationUserGiftGive item = MySerializer.ReadNotificationUserGiftGive(null, source);
						ProtoReader.EndSubItem(token, source);
						notificationUserGiftGives.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					continue;
				}
			}
			else
			{
				if (instance == null)
				{
					NotificationRequest notificationRequest9 = new NotificationRequest();
					ProtoReader.NoteObject(notificationRequest9, source);
					instance = notificationRequest9;
				}
				// The existing payloadSecurity is handed to ReadPayloadSecurity so that a repeated
				// field 1 merges. The result is stored only when it is non-null.
				PayloadSecurity payloadSecurity = instance.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(source);
				PayloadSecurity readPayloadSecurity = MySerializer.ReadPayloadSecurity(payloadSecurity, source);
				ProtoReader.EndSubItem(token, source);
				PayloadSecurity payloadSecurity2 = readPayloadSecurity;
				if (payloadSecurity2 != null)
				{
					instance.payloadSecurity = payloadSecurity2;
				}
			}
		}
		// A request with no fields at all still yields a new, registered NotificationRequest.
		if (instance == null)
		{
			NotificationRequest notificationRequest10 = new NotificationRequest();
			ProtoReader.NoteObject(notificationRequest10, source);
			instance = notificationRequest10;
		}
		return instance;
	}

	// NotificationResponse
	private static void WriteNotificationResponse(NotificationResponse instance, ProtoWriter dest)
	{
		if (((object)instance).GetType() != typeof(NotificationResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationResponse), ((object)instance).GetType());
		}
		// The response writes payloadSecurity as nested field 1, then error as nested field 2.
		// Either one is skipped when it is null.
		PayloadSecurity payloadSecurity = instance.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, dest);
			WritePayloadSecurity(payloadSecurity, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		Error error = instance.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(error, dest);
			WriteError(error, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		// Unknown fields are appended after error.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Same merge rules as the request reader: nested fields 1 and 2 merge into existing objects,
	/// and every other field goes to extension data.
	/// </summary>
	private static NotificationResponse ReadNotificationResponse(NotificationResponse instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// This branch catches every field number other than 1 and 2, including 0 or
					// negative values never reached because the loop stops first.
					if (instance == null)
					{
						NotificationResponse notificationResponse = new NotificationResponse();
						ProtoReader.NoteObject(notificationResponse, source);
						instance = notificationResponse;
					}
					source.AppendExtensionData(instance);
				}
				else
				{
					if (instance == null)
					{
						NotificationResponse notificationResponse2 = new NotificationResponse();
						ProtoReader.NoteObject(notificationResponse2, source);
						instance = notificationResponse2;
					}
					// Passing the current error lets several field 2 occurrences combine into one
					// Error object.
					Error error = instance.error;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Error readError = MySerializer.ReadError(error, source);
					ProtoReader.EndSubItem(token, source);
					Error error2 = readError;
					if (error2 != null)
					{
						instance.error = error2;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					NotificationResponse notificationResponse3 = new NotificationResponse();
					ProtoReader.NoteObject(notificationResponse3, source);
					instance = notificationResponse3;
				}
				PayloadSecurity payloadSecurity = instance.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(source);
				PayloadSecurity readPayloadSecurity = MySerializer.ReadPayloadSecurity(payloadSecurity, source);
				ProtoReader.EndSubItem(token, source);
				PayloadSecurity payloadSecurity2 = readPayloadSecurity;
				if (payloadSecurity2 != null)
				{
					instance.payloadSecurity = payloadSecurity2;
				}
			}
		}
		// Ensures a non-null response even when the input has no fields.
		if (instance == null)
		{
			NotificationResponse notificationResponse4 = new NotificationResponse();
			ProtoReader.NoteObject(notificationResponse4, source);
			instance = notificationResponse4;
		}
		return instance;
	}

	// NotificationServerEvent
	private static void WriteNotificationServerEvent(NotificationServerEvent instance, ProtoWriter dest)
	{
		// Only the exact NotificationServerEvent type may be written.
		if (((object)instance).GetType() != typeof(NotificationServerEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationServerEvent), ((object)instance).GetType());
		}
		// Each scalar is written only when it differs from its default. For example, id = 0 is
		// omitted, and id = 7 writes tag byte 8 then varint 7.
		int id = instance.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(id, dest);
		}
		string eventId = instance.eventId;
		// Both null and "" are skipped, so they produce identical output.
		if (eventId != null && eventId != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(eventId, dest);
		}
		// startDate, endDate, dateCreated and timeToLive are all int64 varints on fields 3, 4, 6
		// and 7, and each is skipped when it is 0.
		long startDate = instance.startDate;
		if (startDate != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(startDate, dest);
		}
		long endDate = instance.endDate;
		if (endDate != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(endDate, dest);
		}
		// message is field 5 and title is field 8. Both are length-delimited UTF-8 strings with
		// the same null-or-empty skip.
		string message = instance.message;
		if (message != null && message != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(message, dest);
		}
		long dateCreated = instance.dateCreated;
		if (dateCreated != 0L)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt64(dateCreated, dest);
		}
		long timeToLive = instance.timeToLive;
		if (timeToLive != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt64(timeToLive, dest);
		}
		string title = instance.title;
		if (title != null && title != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(title, dest);
		}
		// Each parameter is written as its own field 9 entry, in list order. Unlike the scalar
		// strings above, empty strings inside the list are not filtered out.
		List<string> parameters = instance.parameters;
		if (parameters != null)
		{
			List<string>.Enumerator enumerator = parameters.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string s = enumerator.Current;
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(s, dest);
			}
		}
		// Unknown fields kept on the instance are appended after the parameters.
		ProtoWriter.AppendExtensionData(instance, dest);
	}
}
