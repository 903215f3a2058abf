/*
 * Reads protobuf wire data into Album objects, and reads and writes AnalyticsDataV2,
 * AppstoreIapValidationRequest, AwardPlayerRequest and AwardPlayerResponse, as static helpers on a
 * TypeModel subclass. Each Read method loops over field headers from the ProtoReader until it
 * returns zero. It creates its target object only when it first needs one, merges each known field
 * into it, and keeps unknown field numbers as extension data. Each Write method rejects
 * subclasses, emits only fields whose values differ from their defaults, and finishes by appending
 * any stored extension data. Nested messages are wrapped in paired StartSubItem/EndSubItem calls
 * around the matching Read or Write method, so the validation request, for example, calls into the
 * AnalyticsDataV2 and IdentifierV2 routines.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class MySerializer : TypeModel
{
	/// <summary>
	/// Merges one Album message into a, or into a new Album if a is null, and returns the result;
	/// an empty message with a null a yields a fresh default Album.
	/// </summary>
	private static global::AppProtos.Album ReadAlbum(global::AppProtos.Album a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader yields the next field number, or zero when the current message or
		// sub-item ends, which stops the loop; fields may arrive in any order, and a scalar field
		// that appears twice keeps the later value.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The object is created only when the first field arrives, so an instance supplied
				// by the caller is merged into rather than replaced; NoteObject registers the new
				// instance with the reader before any field is read into it. Every branch below
				// repeats this step.
				if (a == null)
				{
					global::AppProtos.Album album = new global::AppProtos.Album();
					ProtoReader.NoteObject(album, b);
					a = album;
				}
				string id = b.ReadString();
				// The null check keeps any value already on the object if the reader yields no
				// string.
				if (id != null)
				{
					a.id = id;
				}
			}
			else if (num == 2)
			{
				if (a == null)
				{
					global::AppProtos.Album album2 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album2, b);
					a = album2;
				}
				string authorId = b.ReadString();
				if (authorId != null)
				{
					a.authorId = authorId;
				}
			}
			else if (num == 3)
			{
				if (a == null)
				{
					global::AppProtos.Album album3 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album3, b);
					a = album3;
				}
				// Repeated bytes field: entries are gathered into the existing list, or into a
				// newly created list when content is null.
				List<byte[]> content = a.content;
				if (content == null)
				{
					content = new List<byte[]>();
				}
				// The field number is captured so the do-while loop reads consecutive occurrences.
				// For example, headers 3, 3, 3, 4 add three arrays; TryReadFieldHeader then sees
				// 4, leaves it unread, and the outer loop handles field 4.
				int fieldNumber = b.FieldNumber;
				do
				{
					// Passing null makes AppendBytes produce a fresh array for each entry instead
					// of extending an earlier one.
					content.Add(ProtoReader.AppendBytes(null, b));
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else if (num == 4)
			{
				if (a == null)
				{
					global::AppProtos.Album album4 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album4, b);
					a = album4;
				}
				// Scalar fields are assigned with no check, so the last occurrence on the wire
				// wins and an absent field leaves the existing value unchanged.
				double finalScore = b.ReadDouble();
				a.finalScore = finalScore;
			}
			else if (num == 5)
			{
				if (a == null)
				{
					global::AppProtos.Album album5 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album5, b);
					a = album5;
				}
				int finalGlobalRank = b.ReadInt32();
				a.finalGlobalRank = finalGlobalRank;
			}
			else if (num == 6)
			{
				if (a == null)
				{
					global::AppProtos.Album album6 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album6, b);
					a = album6;
				}
				int finalBracketRank = b.ReadInt32();
				a.finalBracketRank = finalBracketRank;
			}
			else if (num == 7)
			{
				if (a == null)
				{
					global::AppProtos.Album album7 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album7, b);
					a = album7;
				}
				string bracketKey = b.ReadString();
				if (bracketKey != null)
				{
					a.bracketKey = bracketKey;
				}
			}
			else if (num == 8)
			{
				if (a == null)
				{
					global::AppProtos.Album album8 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album8, b);
					a = album8;
				}
				double baseSales = b.ReadDouble();
				a.baseSales = baseSales;
			}
			else if (num == 9)
			{
				if (a == null)
				{
					global::AppProtos.Album album9 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album9, b);
					a = album9;
				}
				int bracketWeight = b.ReadInt32();
				a.bracketWeight = bracketWeight;
			}
			else if (num == 10)
			{
				if (a == null)
				{
					global::AppProtos.Album album10 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album10, b);
					a = album10;
				}
				bool banned = b.ReadBoolean();
				a.banned = banned;
			}
			else if (num == 11)
			{
				if (a == null)
				{
					global::AppProtos.Album album11 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album11, b);
					a = album11;
				}
				// The three date fields are read as raw 64-bit integers; no unit or conversion is
				// applied here.
				long dateCreated = b.ReadInt64();
				a.dateCreated = dateCreated;
			}
			else if (num == 12)
			{
				if (a == null)
				{
					global::AppProtos.Album album12 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album12, b);
					a = album12;
				}
				long dateLastUpdated = b.ReadInt64();
				a.dateLastUpdated = dateLastUpdated;
			}
			else if (num == 13)
			{
				if (a == null)
				{
					global::AppProtos.Album album13 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album13, b);
					a = album13;
				}
				long datePublished = b.ReadInt64();
				a.datePublished = datePublished;
			}
			else if (num == 14)
			{
				if (a == null)
				{
					global::AppProtos.Album album14 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album14, b);
					a = album14;
				}
				int popularIndex = b.ReadInt32();
				a.popularIndex = popularIndex;
			}
			else if (num == 15)
			{
				if (a == null)
				{
					global::AppProtos.Album album15 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album15, b);
					a = album15;
				}
				string songName = b.ReadString();
				if (songName != null)
				{
					a.songName = songName;
				}
			}
			else if (num == 16)
			{
				if (a == null)
				{
					global::AppProtos.Album album16 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album16, b);
					a = album16;
				}
				string genre = b.ReadString();
				if (genre != null)
				{
					a.genre = genre;
				}
			}
			else if (num == 17)
			{
				if (a == null)
				{
					global::AppProtos.Album album17 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album17, b);
					a = album17;
				}
				string globalKey = b.ReadString();
				if (globalKey != null)
				{
					a.globalKey = globalKey;
				}
			}
			else if (num == 18)
			{
				if (a == null)
				{
					global::AppProtos.Album album18 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album18, b);
					a = album18;
				}
				int finalVoteCounter = b.ReadInt32();
				a.finalVoteCounter = finalVoteCounter;
			}
			else if (num == 19)
			{
				if (a == null)
				{
					global::AppProtos.Album album19 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album19, b);
					a = album19;
				}
				int projectSales = b.ReadInt32();
				a.projectSales = projectSales;
			}
			else if (num == 20)
			{
				if (a == null)
				{
					global::AppProtos.Album album20 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album20, b);
					a = album20;
				}
				// Fields 20 to 23 are repeated byte fields, each read the same way as field 3 into
				// its own list.
				List<byte[]> frameOne = a.frameOne;
				if (frameOne == null)
				{
					frameOne = new List<byte[]>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					frameOne.Add(ProtoReader.AppendBytes(null, b));
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else if (num == 21)
			{
				if (a == null)
				{
					global::AppProtos.Album album21 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album21, b);
					a = album21;
				}
				List<byte[]> frameTwo = a.frameTwo;
				if (frameTwo == null)
				{
					frameTwo = new List<byte[]>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					frameTwo.Add(ProtoReader.AppendBytes(null, b));
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else if (num == 22)
			{
				if (a == null)
				{
					global::AppProtos.Album album22 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album22, b);
					a = album22;
				}
				List<byte[]> frameThree = a.frameThree;
				if (frameThree == null)
				{
					frameThree = new List<byte[]>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					frameThree.Add(ProtoReader.AppendBytes(null, b));
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else if (num == 23)
			{
				if (a == null)
				{
					global::AppProtos.Album album23 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album23, b);
					a = album23;
				}
				List<byte[]> frameFour = a.frameFour;
				if (frameFour == null)
				{
					frameFour = new List<byte[]>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					frameFour.Add(ProtoReader.AppendBytes(null, b));
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else if (num == 24)
			{
				if (a == null)
				{
					global::AppProtos.Album album24 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album24, b);
					a = album24;
				}
				string creatorName = b.ReadString();
				if (creatorName != null)
				{
					a.creatorName = creatorName;
				}
			}
			else if (num == 25)
			{
				if (a == null)
				{
					global::AppProtos.Album album25 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album25, b);
					a = album25;
				}
				int finalBracketAlbumCount = b.ReadInt32();
				a.finalBracketAlbumCount = finalBracketAlbumCount;
			}
			else if (num == 26)
			{
				if (a == null)
				{
					global::AppProtos.Album album26 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album26, b);
					a = album26;
				}
				string guildName = b.ReadString();
				if (guildName != null)
				{
					a.guildName = guildName;
				}
			}
			else
			{
				// Any other field number is kept as extension data on the Album instead of being
				// dropped.
				if (a == null)
				{
					global::AppProtos.Album album27 = new global::AppProtos.Album();
					ProtoReader.NoteObject(album27, b);
					a = album27;
				}
				b.AppendExtensionData(a);
			}
		}
		// Reached only when a was null and the message carried no fields, so callers always
		// receive a non-null Album.
		if (a == null)
		{
			global::AppProtos.Album album28 = new global::AppProtos.Album();
			ProtoReader.NoteObject(album28, b);
			a = album28;
		}
		return a;
	}
	
	/// <summary>
	/// Writes the five AnalyticsDataV2 fields in field order, skipping those at their default
	/// values, so an all-default object emits nothing except its extension data.
	/// </summary>
	private static void WriteAnalyticsDataV2(global::AppProtos.AnalyticsDataV2 a, ProtoWriter b)
	{
		// Only the exact type is accepted; a subclass may carry members this writer cannot emit,
		// so it throws instead.
		if (a.GetType() != typeof(global::AppProtos.AnalyticsDataV2))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AnalyticsDataV2), a.GetType());
		}
		global::AppProtos.Environment analyticsEnvironment = a.analyticsEnvironment;
		// PROD counts as the default and is not written. SANDBOX or QA become varint field 1 with
		// value 2 or 3; for example, QA writes header 1 followed by 3.
		if (analyticsEnvironment != global::AppProtos.Environment.PROD)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			switch (analyticsEnvironment)
			{
			case global::AppProtos.Environment.PROD:
				ProtoWriter.WriteInt32(1, b);
				break;
			case global::AppProtos.Environment.SANDBOX:
				ProtoWriter.WriteInt32(2, b);
				break;
			case global::AppProtos.Environment.QA:
				ProtoWriter.WriteInt32(3, b);
				break;
			default:
				// A value outside the three named members throws instead of writing an unknown
				// number.
				ProtoWriter.ThrowEnumException(b, analyticsEnvironment);
				break;
			}
		}
		global::AppProtos.Environment receiptEnvironment = a.receiptEnvironment;
		if (receiptEnvironment != global::AppProtos.Environment.PROD)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			switch (receiptEnvironment)
			{
			case global::AppProtos.Environment.PROD:
				ProtoWriter.WriteInt32(1, b);
				break;
			case global::AppProtos.Environment.SANDBOX:
				ProtoWriter.WriteInt32(2, b);
				break;
			case global::AppProtos.Environment.QA:
				ProtoWriter.WriteInt32(3, b);
				break;
			default:
				ProtoWriter.ThrowEnumException(b, receiptEnvironment);
				break;
			}
		}
		string analyticsGameId = a.analyticsGameId;
		// Null and empty strings are both omitted, so a reader sees the same result as for an
		// unset field.
		if (analyticsGameId != null && analyticsGameId != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(analyticsGameId, b);
		}
		string localCurrencyCode = a.localCurrencyCode;
		if (localCurrencyCode != null && localCurrencyCode != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(localCurrencyCode, b);
		}
		float localCurrencyAmount = a.localCurrencyAmount;
		// Zero, including -0f because it compares equal to 0f, is omitted; any other value is
		// written as a 4-byte Fixed32 float.
		if (localCurrencyAmount != 0f)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, b);
			ProtoWriter.WriteSingle(localCurrencyAmount, b);
		}
		// Unknown fields captured during a read are written back after the known fields, so they
		// survive a round trip.
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Merges AnalyticsDataV2 fields into a, mapping the wire numbers 1, 2 and 3 back to PROD,
	/// SANDBOX and QA; any other number goes to ThrowEnumException.
	/// </summary>
	private static global::AppProtos.AnalyticsDataV2 ReadAnalyticsDataV2(global::AppProtos.AnalyticsDataV2 a, ProtoReader b)
	{
		// One scratch variable serves both enum fields; each branch either sets it or throws
		// before it is stored, so a value from field 1 never leaks into field 2.
		global::AppProtos.Environment environment = default(global::AppProtos.Environment);
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV, b);
					a = analyticsDataV;
				}
				int value = b.ReadInt32();
				if (value == 1)
				{
					environment = global::AppProtos.Environment.PROD;
				}
				else if (value == 2)
				{
					environment = global::AppProtos.Environment.SANDBOX;
				}
				else if (value == 3)
				{
					environment = global::AppProtos.Environment.QA;
				}
				else
				{
					b.ThrowEnumException(typeof(global::AppProtos.Environment), value);
				}
				// A received 1 sets PROD explicitly, even though WriteAnalyticsDataV2 never emits
				// it; when field 1 is absent, the property keeps whatever value a already had.
				a.analyticsEnvironment = environment;
			}
			else if (num == 2)
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV2 = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV2, b);
					a = analyticsDataV2;
				}
				int value = b.ReadInt32();
				if (value == 1)
				{
					environment = global::AppProtos.Environment.PROD;
				}
				else if (value == 2)
				{
					environment = global::AppProtos.Environment.SANDBOX;
				}
				else if (value == 3)
				{
					environment = global::AppProtos.Environment.QA;
				}
				else
				{
					b.ThrowEnumException(typeof(global::AppProtos.Environment), value);
				}
				a.receiptEnvironment = environment;
			}
			else if (num == 3)
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV3 = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV3, b);
					a = analyticsDataV3;
				}
				string analyticsGameId = b.ReadString();
				if (analyticsGameId != null)
				{
					a.analyticsGameId = analyticsGameId;
				}
			}
			else if (num == 4)
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV4 = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV4, b);
					a = analyticsDataV4;
				}
				string localCurrencyCode = b.ReadString();
				if (localCurrencyCode != null)
				{
					a.localCurrencyCode = localCurrencyCode;
				}
			}
			else if (num == 5)
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV5 = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV5, b);
					a = analyticsDataV5;
				}
				// Read as a 32-bit float to match the Fixed32 encoding used by
				// WriteAnalyticsDataV2.
				float localCurrencyAmount = b.ReadSingle();
				a.localCurrencyAmount = localCurrencyAmount;
			}
			else
			{
				if (a == null)
				{
					global::AppProtos.AnalyticsDataV2 analyticsDataV6 = new global::AppProtos.AnalyticsDataV2();
					ProtoReader.NoteObject(analyticsDataV6, b);
					a = analyticsDataV6;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			global::AppProtos.AnalyticsDataV2 analyticsDataV7 = new global::AppProtos.AnalyticsDataV2();
			ProtoReader.NoteObject(analyticsDataV7, b);
			a = analyticsDataV7;
		}
		return a;
	}
	/// <summary>
	/// Writes the three strings on fields 1 to 3, then the nested analytics and identifier messages
	/// as length-delimited sub-items on fields 4 and 5.
	/// </summary>
	private static void WriteAppstoreIapValidationRequest(global::AppProtos.AppstoreIapValidationRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(global::AppProtos.AppstoreIapValidationRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AppstoreIapValidationRequest), a.GetType());
		}
		string receipt = a.receipt;
		if (receipt != null && receipt != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(receipt, b);
		}
		string transactionId = a.transactionId;
		if (transactionId != null && transactionId != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(transactionId, b);
		}
		string productId = a.productId;
		if (productId != null && productId != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(productId, b);
		}
		global::AppProtos.AnalyticsDataV2 analyticsData = a.analyticsData;
		if (analyticsData != null)
		{
			// The header uses WireType.String because nested messages are length-prefixed.
			// StartSubItem opens that frame, and its token must be passed to the matching
			// EndSubItem after the nested write finishes, which closes the frame.
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(analyticsData, b);
			WriteAnalyticsDataV2(analyticsData, b);
			ProtoWriter.EndSubItem(token, b);
		}
		global::AppProtos.IdentifierV2 identifier = a.identifier;
		if (identifier != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(identifier, b);
			WriteIdentifierV2(identifier, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Merges one validation request into a; nested fields 4 and 5 are handed to the
	/// AnalyticsDataV2 and IdentifierV2 readers, each inside its own sub-item frame.
	/// </summary>
	private static global::AppProtos.AppstoreIapValidationRequest ReadAppstoreIapValidationRequest(global::AppProtos.AppstoreIapValidationRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest, b);
					a = appstoreIapValidationRequest;
				}
				string receipt = b.ReadString();
				if (receipt != null)
				{
					a.receipt = receipt;
				}
			}
			else if (num == 2)
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest2 = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest2, b);
					a = appstoreIapValidationRequest2;
				}
				string transactionId = b.ReadString();
				if (transactionId != null)
				{
					a.transactionId = transactionId;
				}
			}
			else if (num == 3)
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest3 = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest3, b);
					a = appstoreIapValidationRequest3;
				}
				string productId = b.ReadString();
				if (productId != null)
				{
					a.productId = productId;
				}
			}
			else if (num == 4)
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest4 = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest4, b);
					a = appstoreIapValidationRequest4;
				}
				// The existing nested object is passed in, so repeated occurrences of field 4
				// merge into one instance; when there is none, ReadAnalyticsDataV2 creates it.
				global::AppProtos.AnalyticsDataV2 analyticsDataV = a.analyticsData;
				// StartSubItem limits the reader to the nested message's length, so the inner
				// loop's ReadFieldHeader returns zero at that boundary instead of consuming the
				// outer message's fields.
				SubItemToken token = ProtoReader.StartSubItem(b);
				global::AppProtos.AnalyticsDataV2 analyticsDataV2 = ReadAnalyticsDataV2(analyticsDataV, b);
				ProtoReader.EndSubItem(token, b);
				global::AppProtos.AnalyticsDataV2 analyticsDataV3 = analyticsDataV2;
				if (analyticsDataV3 != null)
				{
					a.analyticsData = analyticsDataV3;
				}
			}
			else if (num == 5)
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest5 = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest5, b);
					a = appstoreIapValidationRequest5;
				}
				global::AppProtos.IdentifierV2 identifierV = a.identifier;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				global::AppProtos.IdentifierV2 identifierV2 = ReadIdentifierV2(identifierV, b);
				ProtoReader.EndSubItem(token2, b);
				global::AppProtos.IdentifierV2 identifierV3 = identifierV2;
				if (identifierV3 != null)
				{
					a.identifier = identifierV3;
				}
			}
			else
			{
				if (a == null)
				{
					global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest6 = new global::AppProtos.AppstoreIapValidationRequest();
					ProtoReader.NoteObject(appstoreIapValidationRequest6, b);
					a = appstoreIapValidationRequest6;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			global::AppProtos.AppstoreIapValidationRequest appstoreIapValidationRequest7 = new global::AppProtos.AppstoreIapValidationRequest();
			ProtoReader.NoteObject(appstoreIapValidationRequest7, b);
			a = appstoreIapValidationRequest7;
		}
		return a;
	}
	
	/// <summary>
	/// Writes the optional security payload on field 1, then each awarded currency as its own
	/// field-2 sub-item.
	/// </summary>
	private static void WriteAwardPlayerRequest(global::AppProtos.AwardPlayerRequest a, ProtoWriter b)
	{
		if (a.GetType() != typeof(global::AppProtos.AwardPlayerRequest))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardPlayerRequest), a.GetType());
		}
		global::AppProtos.PayloadSecurity payloadSecurity = a.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, b);
			WritePayloadSecurity(payloadSecurity, b);
			ProtoWriter.EndSubItem(token, b);
		}
		List<global::AppProtos.Currency> awardedCurrencies = a.awardedCurrencies;
		if (awardedCurrencies != null)
		{
			List<global::AppProtos.Currency> list = awardedCurrencies;
			// Each list entry gets its own header, the unpacked repeated form that the reader's
			// do-while loop consumes; a null or empty list writes nothing for field 2.
			foreach (global::AppProtos.Currency currency in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(currency, b);
				WriteCurrency(currency, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Reads the security payload by merging into any existing one and collects repeated
	/// currencies; other field numbers go to extension data.
	/// </summary>
	private static global::AppProtos.AwardPlayerRequest ReadAwardPlayerRequest(global::AppProtos.AwardPlayerRequest a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerRequest awardPlayerRequest = new global::AppProtos.AwardPlayerRequest();
					ProtoReader.NoteObject(awardPlayerRequest, b);
					a = awardPlayerRequest;
				}
				global::AppProtos.PayloadSecurity payloadSecurity = a.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(b);
				global::AppProtos.PayloadSecurity payloadSecurity2 = ReadPayloadSecurity(payloadSecurity, b);
				ProtoReader.EndSubItem(token, b);
				global::AppProtos.PayloadSecurity payloadSecurity3 = payloadSecurity2;
				if (payloadSecurity3 != null)
				{
					a.payloadSecurity = payloadSecurity3;
				}
			}
			else if (num == 2)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerRequest awardPlayerRequest2 = new global::AppProtos.AwardPlayerRequest();
					ProtoReader.NoteObject(awardPlayerRequest2, b);
					a = awardPlayerRequest2;
				}
				List<global::AppProtos.Currency> awardedCurrencies = a.awardedCurrencies;
				if (awardedCurrencies == null)
				{
					awardedCurrencies = new List<AppProtos.Currency>();
				}
				// As in ReadAlbum, consecutive field-2 headers are consumed here; for example,
				// headers 2, 2, 1 read two currencies and leave field 1 for the outer loop.
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					// Each currency is read starting from null, so every entry is a new object,
					// unlike the merge used for the single payloadSecurity field.
					global::AppProtos.Currency currency = ReadCurrency(null, b);
					ProtoReader.EndSubItem(token2, b);
					awardedCurrencies.Add(currency);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerRequest awardPlayerRequest3 = new global::AppProtos.AwardPlayerRequest();
					ProtoReader.NoteObject(awardPlayerRequest3, b);
					a = awardPlayerRequest3;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			global::AppProtos.AwardPlayerRequest awardPlayerRequest4 = new global::AppProtos.AwardPlayerRequest();
			ProtoReader.NoteObject(awardPlayerRequest4, b);
			a = awardPlayerRequest4;
		}
		return a;
	}
	
	/// <summary>
	/// Writes the security payload, error, success flag and currency list as fields 1 to 4, then
	/// appends extension data.
	/// </summary>
	private static void WriteAwardPlayerResponse(global::AppProtos.AwardPlayerResponse a, ProtoWriter b)
	{
		if (a.GetType() != typeof(global::AppProtos.AwardPlayerResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::AppProtos.AwardPlayerResponse), a.GetType());
		}
		global::AppProtos.PayloadSecurity payloadSecurity = a.payloadSecurity;
		if (payloadSecurity != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(payloadSecurity, b);
			WritePayloadSecurity(payloadSecurity, b);
			ProtoWriter.EndSubItem(token, b);
		}
		global::AppProtos.Error error = a.error;
		if (error != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(error, b);
			WriteError(error, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		bool success = a.success;
		// false is the default and is omitted, so field 3 appears on the wire only when success is
		// true.
		if (success)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteBoolean(success, b);
		}
		List<global::AppProtos.Currency> currencies = a.currencies;
		if (currencies != null)
		{
			List<global::AppProtos.Currency> list = currencies;
			foreach (global::AppProtos.Currency currency in list)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken token3 = ProtoWriter.StartSubItem(currency, b);
				WriteCurrency(currency, b);
				ProtoWriter.EndSubItem(token3, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
	/// <summary>
	/// Mirrors WriteAwardPlayerResponse: fields 1 and 2 merge into existing nested objects, field 3
	/// overwrites success, and field 4 reads each currency as a fresh object.
	/// </summary>
	private static global::AppProtos.AwardPlayerResponse ReadAwardPlayerResponse(global::AppProtos.AwardPlayerResponse a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerResponse awardPlayerResponse = new global::AppProtos.AwardPlayerResponse();
					ProtoReader.NoteObject(awardPlayerResponse, b);
					a = awardPlayerResponse;
				}
				global::AppProtos.PayloadSecurity payloadSecurity = a.payloadSecurity;
				SubItemToken token = ProtoReader.StartSubItem(b);
				global::AppProtos.PayloadSecurity payloadSecurity2 = ReadPayloadSecurity(payloadSecurity, b);
				ProtoReader.EndSubItem(token, b);
				global::AppProtos.PayloadSecurity payloadSecurity3 = payloadSecurity2;
				if (payloadSecurity3 != null)
				{
					a.payloadSecurity = payloadSecurity3;
				}
			}
			else if (num == 2)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerResponse awardPlayerResponse2 = new global::AppProtos.AwardPlayerResponse();
					ProtoReader.NoteObject(awardPlayerResponse2, b);
					a = awardPlayerResponse2;
				}
				global::AppProtos.Error error = a.error;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				global::AppProtos.Error error2 = ReadError(error, b);
				ProtoReader.EndSubItem(token2, b);
				global::AppProtos.Error error3 = error2;
				if (error3 != null)
				{
					a.error = error3;
				}
			}
			else if (num == 3)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerResponse awardPlayerResponse3 = new global::AppProtos.AwardPlayerResponse();
					ProtoReader.NoteObject(awardPlayerResponse3, b);
					a = awardPlayerResponse3;
				}
				// When field 3 is absent, success is left unchanged, so a missing flag and a
				// written false cannot be told apart afterwards.
				bool success = b.ReadBoolean();
				a.success = success;
			}
			else if (num == 4)
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerResponse awardPlayerResponse4 = new global::AppProtos.AwardPlayerResponse();
					ProtoReader.NoteObject(awardPlayerResponse4, b);
					a = awardPlayerResponse4;
				}
				List<global::AppProtos.Currency> currencies = a.currencies;
				if (currencies == null)
				{
					currencies = new List<AppProtos.Currency>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					SubItemToken token3 = ProtoReader.StartSubItem(b);
					// Same per-entry pattern as the request reader: a sub-item frame around
					// ReadCurrency for each repeated field-4 header.
					global::AppProtos.Currency currency = ReadCurrency(null, b);
					ProtoReader.EndSubItem(token3, b);
					currencies.Add(currency);
				}
				while (b.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				if (a == null)
				{
					global::AppProtos.AwardPlayerResponse awardPlayerResponse5 = new global::AppProtos.AwardPlayerResponse();
					ProtoReader.NoteObject(awardPlayerResponse5, b);
					a = awardPlayerResponse5;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			global::AppProtos.AwardPlayerResponse awardPlayerResponse6 = new global::AppProtos.AwardPlayerResponse();
			ProtoReader.NoteObject(awardPlayerResponse6, b);
			a = awardPlayerResponse6;
		}
		return a;
	}
}
