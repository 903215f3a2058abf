/*
 * Encodes and decodes three notification messages, an online-status enum and an online-status
 * request with protobuf-net's ProtoWriter and ProtoReader, as part of a TypeModel. Each writer
 * first rejects subclasses. It then emits fields in ascending number order, skipping empty
 * strings, zero numbers and null lists, and ends by replaying any unknown fields kept on the
 * object. Each reader loops over field headers until none are left, creating the target object on
 * the first field so that an empty message still yields an instance, and it routes unrecognised
 * field numbers into extension data. Enum values go through explicit switch tables, and any value
 * outside a table makes the writer or reader throw.
 */
using System;
using System.Collections.Generic;
using AppProtos;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MySerializer : TypeModel
{
	/// <summary>
	/// Serializes a guild-update notification; the field numbers used here must match those in
	/// ReadNotificationUserGuildUpdate for a round trip to work.
	/// </summary>
	private static void WriteNotificationUserGuildUpdate(NotificationUserGuildUpdate a, ProtoWriter b)
	{
		// Only the exact type is accepted, because only the fields listed below are written; an
		// instance of a derived type throws before anything reaches the stream.
		if (a.GetType() != typeof(NotificationUserGuildUpdate))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationUserGuildUpdate), a.GetType());
		}
		// Null and empty strings are both omitted, so a reader sees no field 1 and leaves id at
		// whatever the target already held.
		if (!string.IsNullOrEmpty(a.id))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(a.id, b);
		}
		if (!string.IsNullOrEmpty(a.senderId))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(a.senderId, b);
		}
		// Each receiver id is written as its own field-3 entry with a separate header; a null list
		// and an empty list both write nothing.
		if (a.receiverIds != null)
		{
			foreach (string value in a.receiverIds)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				ProtoWriter.WriteString(value, b);
			}
		}
		if (!string.IsNullOrEmpty(a.message))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(a.message, b);
		}
		// Steam is never written. Epic, for example, yields header 5 followed by varint 2, while
		// Steam leaves field 5 absent and the reader keeps the target's existing source. Any value
		// other than Steam or Epic reaches the default branch and throws.
		if (a.source != SourceType.ORIGINAL)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			switch (a.source)
			{
			case SourceType.ORIGINAL:
				ProtoWriter.WriteInt32(1, b);
				break;
			case SourceType.FOLLOWUP:
				ProtoWriter.WriteInt32(2, b);
				break;
			default:
				ProtoWriter.ThrowEnumException(b, a.source);
				break;
			}
		}
		if (!string.IsNullOrEmpty(a.senderName))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(a.senderName, b);
		}
		// A zero timestamp is skipped just like an empty string; a negative int64 written as a
		// varint takes ten bytes.
		if (a.dateCreated != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.dateCreated, b);
		}
		if (a.timeToLive != 0L)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.timeToLive, b);
		}
		if (!string.IsNullOrEmpty(a.title))
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, b);
			ProtoWriter.WriteString(a.title, b);
		}
		if (a.parameters != null)
		{
			foreach (string value2 in a.parameters)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, b);
				ProtoWriter.WriteString(value2, b);
			}
		}
		// Replays unknown fields captured while reading this object, so fields this model does not
		// know survive a read-then-write pass.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns zero at the end of this message. The argument is
	/// either an existing instance to merge into or null, and a later occurrence of a scalar field
	/// overwrites an earlier one.
	/// </summary>
	private static NotificationUserGuildUpdate ReadNotificationUserGuildUpdate(NotificationUserGuildUpdate a, ProtoReader b)
	{
		SourceType source = default(SourceType);
		int num;
		// The nested comparisons act as a switch on field numbers 1 through 10, and any other
		// number falls through to extension data.
		while ((num = b.ReadFieldHeader()) > 0)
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
											if (num != 9)
											{
												if (num != 10)
												{
													// Every branch creates the target on demand and
													// registers it with NoteObject before filling it, so
													// the first field seen decides when the instance
													// comes into being.
													if (a == null)
													{
														a = new NotificationUserGuildUpdate();
														ProtoReader.NoteObject(a, b);
													}
													// An unrecognised field is stored on the object
													// rather than dropped, which is the data the
													// writer's AppendExtensionData emits again.
													b.AppendExtensionData(a);
												}
												else
												{
													if (a == null)
													{
														a = new NotificationUserGuildUpdate();
														ProtoReader.NoteObject(a, b);
													}
													List<string> list = a.parameters;
													if (list == null)
													{
														list = new List<string>();
													}
													// Repeated strings arrive with one header per item.
													// The do-while reads the current item, then
													// TryReadFieldHeader consumes the next header only
													// if it has the same number. A run of 10, 10, 10 is
													// therefore read in one pass, and any other header
													// is left for the outer loop.
													int field = b.FieldNumber;
													do
													{
														list.Add(b.ReadString());
													}
													while (b.TryReadFieldHeader(field));
												}
											}
											else
											{
												if (a == null)
												{
													a = new NotificationUserGuildUpdate();
													ProtoReader.NoteObject(a, b);
												}
												// A null result leaves the existing title untouched
												// instead of clearing it.
												string text = b.ReadString();
												if (text != null)
												{
													a.title = text;
												}
											}
										}
										else
										{
											if (a == null)
											{
												a = new NotificationUserGuildUpdate();
												ProtoReader.NoteObject(a, b);
											}
											a.timeToLive = b.ReadInt64();
										}
									}
									else
									{
										if (a == null)
										{
											a = new NotificationUserGuildUpdate();
											ProtoReader.NoteObject(a, b);
										}
										a.dateCreated = b.ReadInt64();
									}
								}
								else
								{
									if (a == null)
									{
										a = new NotificationUserGuildUpdate();
										ProtoReader.NoteObject(a, b);
									}
									string text = b.ReadString();
									if (text != null)
									{
										a.senderName = text;
									}
								}
							}
							else
							{
								if (a == null)
								{
									a = new NotificationUserGuildUpdate();
									ProtoReader.NoteObject(a, b);
								}
								// Wire value 1 maps to Steam and 2 to Epic, mirroring the writer;
								// any other number, including 0, throws.
								int field = b.ReadInt32();
								if (field != 1)
								{
									if (field != 2)
									{
										b.ThrowEnumException(typeof(SourceType), field);
									}
									else
									{
										source = SourceType.FOLLOWUP;
									}
								}
								else
								{
									source = SourceType.ORIGINAL;
								}
								a.source = source;
							}
						}
						else
						{
							if (a == null)
							{
								a = new NotificationUserGuildUpdate();
								ProtoReader.NoteObject(a, b);
							}
							string text = b.ReadString();
							if (text != null)
							{
								a.message = text;
							}
						}
					}
					else
					{
						if (a == null)
						{
							a = new NotificationUserGuildUpdate();
							ProtoReader.NoteObject(a, b);
						}
						List<string> list = a.receiverIds;
						if (list == null)
						{
							list = new List<string>();
						}
						int field = b.FieldNumber;
						do
						{
							list.Add(b.ReadString());
						}
						while (b.TryReadFieldHeader(field));
					}
				}
				else
				{
					if (a == null)
					{
						a = new NotificationUserGuildUpdate();
						ProtoReader.NoteObject(a, b);
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.senderId = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					a = new NotificationUserGuildUpdate();
					ProtoReader.NoteObject(a, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.id = text;
				}
			}
		}
		// An input with no fields at all still returns a fresh, registered instance rather than
		// null.
		if (a == null)
		{
			a = new NotificationUserGuildUpdate();
			ProtoReader.NoteObject(a, b);
		}
		return a;
	}

	/// <summary>
	/// Uses the guild update's layout for fields 1 to 8, then adds giftIds as field 9, which moves
	/// title to 10 and parameters to 11. From field 9 onward its numbering differs from the other
	/// two notification types.
	/// </summary>
	private static void WriteNotificationUserPartyInvite(NotificationUserPartyInvite a, ProtoWriter b)
	{
		if (a.GetType() != typeof(NotificationUserPartyInvite))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationUserPartyInvite), a.GetType());
		}
		if (!string.IsNullOrEmpty(a.id))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(a.id, b);
		}
		if (!string.IsNullOrEmpty(a.senderId))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(a.senderId, b);
		}
		if (a.receiverIds != null)
		{
			foreach (string value in a.receiverIds)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				ProtoWriter.WriteString(value, b);
			}
		}
		if (!string.IsNullOrEmpty(a.message))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(a.message, b);
		}
		// Same source encoding as the other notifications: Steam is omitted, Epic is written as 2,
		// and anything else throws.
		if (a.source != SourceType.ORIGINAL)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			switch (a.source)
			{
			case SourceType.ORIGINAL:
				ProtoWriter.WriteInt32(1, b);
				break;
			case SourceType.FOLLOWUP:
				ProtoWriter.WriteInt32(2, b);
				break;
			default:
				ProtoWriter.ThrowEnumException(b, a.source);
				break;
			}
		}
		if (!string.IsNullOrEmpty(a.senderName))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(a.senderName, b);
		}
		if (a.dateCreated != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.dateCreated, b);
		}
		if (a.timeToLive != 0L)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.timeToLive, b);
		}
		// Each gift id is its own field-9 entry, placed before the title so the fields stay in
		// ascending order.
		if (a.giftIds != null)
		{
			foreach (string value2 in a.giftIds)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, b);
				ProtoWriter.WriteString(value2, b);
			}
		}
		if (!string.IsNullOrEmpty(a.title))
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, b);
			ProtoWriter.WriteString(a.title, b);
		}
		if (a.parameters != null)
		{
			foreach (string value3 in a.parameters)
			{
				ProtoWriter.WriteFieldHeader(11, WireType.String, b);
				ProtoWriter.WriteString(value3, b);
			}
		}
		// Unknown fields are appended last, after every known field has been written.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Mirrors WriteNotificationUserPartyInvite. Fields 1 to 8 decode as in the guild-update
	/// reader, while 9 feeds giftIds, 10 the title and 11 parameters.
	/// </summary>
	private static NotificationUserPartyInvite ReadNotificationUserPartyInvite(NotificationUserPartyInvite a, ProtoReader b)
	{
		SourceType source = default(SourceType);
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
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
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (a == null)
														{
															a = new NotificationUserPartyInvite();
															ProtoReader.NoteObject(a, b);
														}
														b.AppendExtensionData(a);
													}
													else
													{
														if (a == null)
														{
															a = new NotificationUserPartyInvite();
															ProtoReader.NoteObject(a, b);
														}
														List<string> list = a.parameters;
														if (list == null)
														{
															list = new List<string>();
														}
														int field = b.FieldNumber;
														do
														{
															list.Add(b.ReadString());
														}
														while (b.TryReadFieldHeader(field));
													}
												}
												else
												{
													if (a == null)
													{
														a = new NotificationUserPartyInvite();
														ProtoReader.NoteObject(a, b);
													}
													string text = b.ReadString();
													if (text != null)
													{
														a.title = text;
													}
												}
											}
											else
											{
												if (a == null)
												{
													a = new NotificationUserPartyInvite();
													ProtoReader.NoteObject(a, b);
												}
												List<string> list = a.giftIds;
												if (list == null)
												{
													list = new List<string>();
												}
												// Consecutive field-9 headers are consumed here
												// until a different number appears, which then
												// returns control to the outer loop.
												int field = b.FieldNumber;
												do
												{
													list.Add(b.ReadString());
												}
												while (b.TryReadFieldHeader(field));
											}
										}
										else
										{
											if (a == null)
											{
												a = new NotificationUserPartyInvite();
												ProtoReader.NoteObject(a, b);
											}
											a.timeToLive = b.ReadInt64();
										}
									}
									else
									{
										if (a == null)
										{
											a = new NotificationUserPartyInvite();
											ProtoReader.NoteObject(a, b);
										}
										a.dateCreated = b.ReadInt64();
									}
								}
								else
								{
									if (a == null)
									{
										a = new NotificationUserPartyInvite();
										ProtoReader.NoteObject(a, b);
									}
									string text = b.ReadString();
									if (text != null)
									{
										a.senderName = text;
									}
								}
							}
							else
							{
								if (a == null)
								{
									a = new NotificationUserPartyInvite();
									ProtoReader.NoteObject(a, b);
								}
								// A wire 1 becomes Steam and a wire 2 becomes Epic; a value such
								// as 3 throws an enum exception for SourceType.
								int field = b.ReadInt32();
								if (field != 1)
								{
									if (field != 2)
									{
										b.ThrowEnumException(typeof(SourceType), field);
									}
									else
									{
										source = SourceType.FOLLOWUP;
									}
								}
								else
								{
									source = SourceType.ORIGINAL;
								}
								a.source = source;
							}
						}
						else
						{
							if (a == null)
							{
								a = new NotificationUserPartyInvite();
								ProtoReader.NoteObject(a, b);
							}
							string text = b.ReadString();
							if (text != null)
							{
								a.message = text;
							}
						}
					}
					else
					{
						if (a == null)
						{
							a = new NotificationUserPartyInvite();
							ProtoReader.NoteObject(a, b);
						}
						List<string> list = a.receiverIds;
						if (list == null)
						{
							list = new List<string>();
						}
						int field = b.FieldNumber;
						do
						{
							list.Add(b.ReadString());
						}
						while (b.TryReadFieldHeader(field));
					}
				}
				else
				{
					if (a == null)
					{
						a = new NotificationUserPartyInvite();
						ProtoReader.NoteObject(a, b);
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.senderId = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					a = new NotificationUserPartyInvite();
					ProtoReader.NoteObject(a, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.id = text;
				}
			}
		}
		// Guarantees a non-null result even when the stream held no fields for this message.
		if (a == null)
		{
			a = new NotificationUserPartyInvite();
			ProtoReader.NoteObject(a, b);
		}
		return a;
	}

	/// <summary>
	/// Private messages use exactly the guild update's numbering, 1 through 10, so the bytes of the
	/// two types have the same layout; only the exact-type check separates them when writing.
	/// </summary>
	private static void WriteNotificationUserPrivateMsg(NotificationUserPrivateMsg a, ProtoWriter b)
	{
		if (a.GetType() != typeof(NotificationUserPrivateMsg))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NotificationUserPrivateMsg), a.GetType());
		}
		if (!string.IsNullOrEmpty(a.id))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(a.id, b);
		}
		if (!string.IsNullOrEmpty(a.senderId))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(a.senderId, b);
		}
		if (a.receiverIds != null)
		{
			foreach (string value in a.receiverIds)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				ProtoWriter.WriteString(value, b);
			}
		}
		if (!string.IsNullOrEmpty(a.message))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(a.message, b);
		}
		// Omitting Steam means a private message from a Steam sender carries no field 5 at all.
		if (a.source != SourceType.ORIGINAL)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			switch (a.source)
			{
			case SourceType.ORIGINAL:
				ProtoWriter.WriteInt32(1, b);
				break;
			case SourceType.FOLLOWUP:
				ProtoWriter.WriteInt32(2, b);
				break;
			default:
				ProtoWriter.ThrowEnumException(b, a.source);
				break;
			}
		}
		if (!string.IsNullOrEmpty(a.senderName))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(a.senderName, b);
		}
		if (a.dateCreated != 0L)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.dateCreated, b);
		}
		if (a.timeToLive != 0L)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt64(a.timeToLive, b);
		}
		if (!string.IsNullOrEmpty(a.title))
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, b);
			ProtoWriter.WriteString(a.title, b);
		}
		if (a.parameters != null)
		{
			foreach (string value2 in a.parameters)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, b);
				ProtoWriter.WriteString(value2, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Same decoding path as ReadNotificationUserGuildUpdate, applied to a private-message
	/// instance.
	/// </summary>
	private static NotificationUserPrivateMsg ReadNotificationUserPrivateMsg(NotificationUserPrivateMsg a, ProtoReader b)
	{
		SourceType source = default(SourceType);
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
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
											if (num != 9)
											{
												if (num != 10)
												{
													if (a == null)
													{
														a = new NotificationUserPrivateMsg();
														ProtoReader.NoteObject(a, b);
													}
													b.AppendExtensionData(a);
												}
												else
												{
													if (a == null)
													{
														a = new NotificationUserPrivateMsg();
														ProtoReader.NoteObject(a, b);
													}
													List<string> list = a.parameters;
													if (list == null)
													{
														list = new List<string>();
													}
													// The field number is captured before the loop, so
													// TryReadFieldHeader keeps matching field 10 entries
													// only.
													int field = b.FieldNumber;
													do
													{
														list.Add(b.ReadString());
													}
													while (b.TryReadFieldHeader(field));
												}
											}
											else
											{
												if (a == null)
												{
													a = new NotificationUserPrivateMsg();
													ProtoReader.NoteObject(a, b);
												}
												string text = b.ReadString();
												if (text != null)
												{
													a.title = text;
												}
											}
										}
										else
										{
											if (a == null)
											{
												a = new NotificationUserPrivateMsg();
												ProtoReader.NoteObject(a, b);
											}
											a.timeToLive = b.ReadInt64();
										}
									}
									else
									{
										if (a == null)
										{
											a = new NotificationUserPrivateMsg();
											ProtoReader.NoteObject(a, b);
										}
										a.dateCreated = b.ReadInt64();
									}
								}
								else
								{
									if (a == null)
									{
										a = new NotificationUserPrivateMsg();
										ProtoReader.NoteObject(a, b);
									}
									string text = b.ReadString();
									if (text != null)
									{
										a.senderName = text;
									}
								}
							}
							else
							{
								if (a == null)
								{
									a = new NotificationUserPrivateMsg();
									ProtoReader.NoteObject(a, b);
								}
								// Applies the same 1-to-Steam and 2-to-Epic table as the other
								// readers, and throws on anything else.
								int field = b.ReadInt32();
								if (field != 1)
								{
									if (field != 2)
									{
										b.ThrowEnumException(typeof(SourceType), field);
									}
									else
									{
										source = SourceType.FOLLOWUP;
									}
								}
								else
								{
									source = SourceType.ORIGINAL;
								}
								a.source = source;
							}
						}
						else
						{
							if (a == null)
							{
								a = new NotificationUserPrivateMsg();
								ProtoReader.NoteObject(a, b);
							}
							string text = b.ReadString();
							if (text != null)
							{
								a.message = text;
							}
						}
					}
					else
					{
						if (a == null)
						{
							a = new NotificationUserPrivateMsg();
							ProtoReader.NoteObject(a, b);
						}
						List<string> list = a.receiverIds;
						if (list == null)
						{
							list = new List<string>();
						}
						int field = b.FieldNumber;
						do
						{
							list.Add(b.ReadString());
						}
						while (b.TryReadFieldHeader(field));
					}
				}
				else
				{
					if (a == null)
					{
						a = new NotificationUserPrivateMsg();
						ProtoReader.NoteObject(a, b);
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.senderId = text;
					}
				}
			}
			else
			{
				if (a == null)
				{
					a = new NotificationUserPrivateMsg();
					ProtoReader.NoteObject(a, b);
				}
				string text = b.ReadString();
				if (text != null)
				{
					a.id = text;
				}
			}
		}
		// When no field was present, the instance is still created and registered before it is
		// returned.
		if (a == null)
		{
			a = new NotificationUserPrivateMsg();
			ProtoReader.NoteObject(a, b);
		}
		return a;
	}

	/// <summary>
	/// Writes the enum as field 1 with its wire number: Player 0, Bot 1, Server 2. Unlike the
	/// source default in the notification writers, Player is written explicitly, and any other
	/// value throws.
	/// </summary>
	private static void WriteOnlineStatus(OnlineStatus a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case OnlineStatus.ONLINE:
			ProtoWriter.WriteInt32(0, b);
			break;
		case OnlineStatus.OFFLINE:
			ProtoWriter.WriteInt32(1, b);
			break;
		case OnlineStatus.BUSY:
			ProtoWriter.WriteInt32(2, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	/// <summary>
	/// Reads a bare varint and no field header of its own. The incoming value does not influence
	/// the result, which comes only from the number read.
	/// </summary>
	private static OnlineStatus ReadOnlineStatus(OnlineStatus a, ProtoReader b)
	{
		int num = b.ReadInt32();
		OnlineStatus result;
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// Result is also set on this path, so every branch assigns it before the
					// return.
					b.ThrowEnumException(typeof(OnlineStatus), num);
					result = OnlineStatus.ONLINE;
				}
				else
				{
					result = OnlineStatus.BUSY;
				}
			}
			else
			{
				result = OnlineStatus.OFFLINE;
			}
		}
		else
		{
			result = OnlineStatus.ONLINE;
		}
		return result;
	}

	/// <summary>
	/// Writes a status request as field 1, a nested payloadSecurity message, and field 2, the
	/// repeated zenmetorIds, followed by any unknown fields.
	/// </summary>
	private static void WriteOnlineStatusRequest(OnlineStatusRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(OnlineStatusRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(OnlineStatusRequest), a.GetType());
		}
		if (a.payloadSecurity != null)
		{
			// payloadSecurity is length-delimited. StartSubItem opens the nested item,
			// WritePayloadSecurity writes its contents, and EndSubItem closes it with the returned
			// token, so these three calls must stay together in this order.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken value = ProtoWriter.StartSubItem(a.payloadSecurity, b);
			MySerializer.WritePayloadSecurity(a.payloadSecurity, b);
			ProtoWriter.EndSubItem(value, b);
		}
		// Each id becomes its own field-2 entry; a null list writes nothing.
		if (a.zenmetorIds != null)
		{
			foreach (string value2 in a.zenmetorIds)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				ProtoWriter.WriteString(value2, b);
			}
		}
		// Kept unknown fields are written after the known ones, as in the notification writers.
		ProtoWriter.AppendExtensionData(a, b);
	}
}
