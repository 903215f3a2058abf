/*
 * Stands in for the game's REST server (README: stubs/). An HTTP server on 127.0.0.1 that takes the
 * game's `POST <host>/api/<cmd>` calls: a protobuf body written by MySerializer (part 002), answered
 * with the AppProtos reply the game reads, or with HTTP 400 and an AppProtos Error. Everything it
 * answers comes from what it received and what it holds: accounts with their web save, sessions and
 * waiting notices (this file), albums, leaderboards and guilds (Albums.cs), kept in its data file (Store.cs).
 * init, login and sync carry a `hash` header: the MD5 hex of the body, the session key and the
 * payload key, as NetworkManager.ComputeHash writes it.
 * Start: `dotnet run --project stubs/RestServer [-- --port N]`, or the REST_SERVER_PORT variable
 * (default 8085); the game's host is then http://127.0.0.1:<port>. REST_SERVER_BRACKET_MINUTES sets
 * how long a leaderboard bracket runs (default a day). In-process: new Server(minutes).Start(port).
 * It also serves the game's data files (manifests and bundles) as its CDN: GET /files/<path> from the
 * folder that REST_SERVER_FILES names, the address init gives as gamedataURL; a file not there comes from
 * its own files/ folder, which holds the global config bucket's files (config and message of the day) and the
 * plainest data manifests (the app version's client manifest; its data version's manifest, naming only the
 * clothes bundle, an empty one served beside it). The weekend events that weekend_events.csv in that folder schedules
 * (none in its own) are sent to each player at sync until the player acks them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using AppProtos;

namespace RestServer
{
	public static class Program
	{
		public const int DefaultPort = 8085;

		public static int Main(string[] args)
		{
			int port = DefaultPort;
			int at = Array.IndexOf(args, "--port");
			string text = at >= 0 && at + 1 < args.Length ? args[at + 1] : System.Environment.GetEnvironmentVariable("REST_SERVER_PORT");
			if (!string.IsNullOrEmpty(text))
			{
				port = int.Parse(text);
			}
			string minutes = System.Environment.GetEnvironmentVariable("REST_SERVER_BRACKET_MINUTES");
			Server server = new Server(string.IsNullOrEmpty(minutes) ? 24 * 60 : int.Parse(minutes));
			server.Start(port);
			Console.WriteLine("REST stand-in listening on http://127.0.0.1:" + port + "/api/, data in " + Server.DataFile);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}

	/// <summary>An answer given as HTTP 400 with an Error body.</summary>
	public class Refusal : Exception
	{
		public readonly Error.ErrorMessage Code;

		public Refusal(Error.ErrorMessage code) : base(code.ToString())
		{
			Code = code;
		}
	}

	public partial class Server
	{
		// NetworkManager._key: the game appends it to every hashed body, so it is part of the protocol.
		const string PayloadKey = "YOUR_PAYLOAD_KEY";

		// The User field each bit of SyncRequest.dirtyIndicator stands for (UserWebInfo.DirtyFlag). Guild
		// membership is kept here (Albums.cs), so the client's guildName bit is not taken.
		static readonly string[] DirtyFields = {
			"energy", "xp", "level", "softCurrency", "hardCurrency", "clothingInfo", "currentClothing", "questData",
			"projectData", "npcData", "gameSave", "friends", "username", "isBoy", "style", "fame", "streetCredValue",
			"relationTypeOne", "relationTypeTwo", "relationTypeThree", "relationTypeFour", "relationTypeFive",
			"description", "motto", "fans", null, "cribId", "lockedCribId", "thirdCurrency" };

		// The User balance each Currency.CurrencyType adds to.
		static readonly string[] CurrencyFields = {
			null, "softCurrency", "hardCurrency", "thirdCurrency", "guildCurrency", "eventCurrency", "awardableSoftCurrency",
			"awardableHardCurrency", "awardableThirdCurrency", "awardableGuildCurrency", "awardableEventCurrency" };

		class Account
		{
			public string LoginId, UnityId, FacebookId, SessionKey, PushToken;
			public ulong SyncSeq;
			public int Reports;
			public User User;
			public readonly List<object> Notices = new List<object>();
			// The lines of the weekend event schedule already queued for this player.
			public readonly HashSet<string> Events = new HashSet<string>();
		}

		readonly MySerializer serializer = new MySerializer();
		readonly Dictionary<string, Func<byte[], object>> routes = new Dictionary<string, Func<byte[], object>>();
		readonly List<Account> accounts = new List<Account>();
		readonly List<string> sessionKeys = new List<string>();
		HttpListener listener;
		string filesUrl;
		int lastId;

		static long Now
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		}

		public Server(int bracketMinutes)
		{
			bracketMs = bracketMinutes * 60000L;
			// The APK checksum in the request is not judged: the stand-in holds no list of genuine builds.
			On<InitRequest>("init", q => new InitResponse { serverTime = Now, gamedataURL = filesUrl });
			On<LoginRequest>("login", Login);
			On<MergeRequest>("merge", Merge);
			On<SyncRequest>("sync", Sync);
			On<ResetPlayerRequest>("resetplayer", Reset);
			On<NotificationRequest>("notice", Notice);
			On<AckRequest>("ack", Ack);
			On<FindZenmetorIdsRequest>("findgluids", FindIds);
			On<FindCurrentClothingRequest>("findcurrclt", q => Reply<FindCurrentClothingResponse>(q.payloadSecurity, (a, r) =>
				r.zenmetorIdClothings.AddRange(Clothing(q.zenmetorIds, "currentClothing"))));
			On<FindClothingInfoRequest>("findcltinfo", q => Reply<FindClothingInfoResponse>(q.payloadSecurity, (a, r) =>
				r.zenmetorIdClothings.AddRange(Clothing(q.zenmetorIds, "clothingInfo"))));
			On<FindUserBaseInfoRequest>("finduserbase", FindUserBase);
			On<ReportRequest>("report", q => Reply<ReportResponse>(q.payloadSecurity, (a, r) =>
			{
				Account reported = ByZenmetorId(q.zenmetorId);
				if (reported != null) reported.Reports++;
			}));
			On<RegPushRequest>("regpush", q => Reply<RegPushResponse>(q.payloadSecurity, (a, r) => a.PushToken = q.deviceToken));
			On<AwardPlayerRequest>("award", Award);
			// Spending is the game's own; no item catalogue is held here to sell from.
			On<ItemPurchasesRequest>("purchase", q => Reply<ItemPurchasesResponse>(q.payloadSecurity, (a, r) => { throw new Refusal(Error.ErrorMessage.ItemNotFound); }));
			// A billing check: the stand-in validates no receipt, so every purchase stays unpaid.
			On<GvsValidationRequest>("gvs", q => Reply<GvsValidationResponse>(q.payloadSecurity, (a, r) => r.gvsErrorCode = ErrorCode.RECEIPT_NOT_VALIDATED));
			AlbumRoutes();
			GuildRoutes();
		}

		void On<T>(string cmd, Func<T, object> handler)
		{
			routes[cmd] = body => handler((T)serializer.Deserialize(new MemoryStream(body), null, typeof(T)));
		}

		public void Start(int port)
		{
			Load();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			filesUrl = "http://127.0.0.1:" + port + "/files";
			listener.Start();
			Thread thread = new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = listener.GetContext(); }
					catch (HttpListenerException) { return; }
					catch (ObjectDisposedException) { return; }
					Handle(context);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Handle(HttpListenerContext context)
		{
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			string path = context.Request.Url.AbsolutePath;
			// The game's data server (CDN): GET /files/<path> answers with the file at <path> in the folder that
			// REST_SERVER_FILES names, else in the stand-in's own files/ folder (config bucket, plainest manifests); init
			// hands the game this address as its gamedataURL.
			if (context.Request.HttpMethod == "GET" && path.StartsWith("/files/", StringComparison.Ordinal))
			{
				string file = FilesPath(Uri.UnescapeDataString(path.Substring(7)));
				byte[] data = file != null ? File.ReadAllBytes(file) : new byte[0];
				context.Response.StatusCode = file != null ? 200 : 404;
				Console.WriteLine("REST stand-in: " + path + " -> " + context.Response.StatusCode);
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
				return;
			}
			int at = path.LastIndexOf("/api/", StringComparison.Ordinal);
			string cmd = at < 0 ? string.Empty : path.Substring(at + 5);
			Func<byte[], object> route;
			object reply = null;
			int status = 200;
			if (context.Request.HttpMethod != "POST" || !routes.TryGetValue(cmd, out route))
			{
				status = 404;
			}
			else
			{
				try
				{
					if ((cmd == "init" || cmd == "login" || cmd == "sync") && !HashOk(body.ToArray(), context.Request.Headers["hash"]))
					{
						throw new Refusal(Error.ErrorMessage.InvalidChecksum);
					}
					reply = route(body.ToArray());
				}
				catch (Refusal refusal)
				{
					status = 400;
					reply = new Error { message = refusal.Code };
				}
				catch (Exception e)
				{
					Console.WriteLine("REST stand-in: " + cmd + " failed: " + e);
					status = 400;
					reply = new Error { message = Error.ErrorMessage.UnhandledException };
				}
				Save();
			}
			Console.WriteLine("REST stand-in: /api/" + cmd + " -> " + status);
			MemoryStream output = new MemoryStream();
			if (reply != null)
			{
				serializer.Serialize(output, reply);
			}
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/x-protobuf";
			context.Response.ContentLength64 = output.Length;
			context.Response.OutputStream.Write(output.ToArray(), 0, (int)output.Length);
			context.Response.Close();
		}

		// The file at a path in the folder that REST_SERVER_FILES names, else in the stand-in's own files/ folder; null
		// when neither holds it.
		static string FilesPath(string path)
		{
			string files = System.Environment.GetEnvironmentVariable("REST_SERVER_FILES");
			string file = string.IsNullOrEmpty(files) ? null : Path.Combine(files, path);
			if (file == null || !File.Exists(file)) file = Path.Combine(AppContext.BaseDirectory, "files", path);
			return File.Exists(file) ? file : null;
		}

		// The game hashes with the session key it was last given, or with none before its first login; a later login
		// (on another device, say) may have replaced that key since.
		bool HashOk(byte[] body, string hash)
		{
			if (string.IsNullOrEmpty(hash)) return false;
			foreach (string key in sessionKeys.Concat(new[] { string.Empty }))
			{
				byte[] whole = body.Concat(Encoding.UTF8.GetBytes(key + PayloadKey)).ToArray();
				if (string.Equals(Convert.ToHexString(MD5.HashData(whole)), hash, StringComparison.OrdinalIgnoreCase)) return true;
			}
			return false;
		}

		string NewSessionKey()
		{
			string key = Guid.NewGuid().ToString("N");
			sessionKeys.Add(key);
			return key;
		}

		string NewId()
		{
			return (++lastId).ToString() + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		Account Find(Func<Account, bool> match)
		{
			return accounts.FirstOrDefault(match);
		}

		Account ByZenmetorId(string zenmetorId)
		{
			return string.IsNullOrEmpty(zenmetorId) ? null : Find(a => a.User.zenmetorId == zenmetorId);
		}

		Account Session(PayloadSecurity security)
		{
			Account account = security == null ? null : Find(a => a.LoginId == security.userId);
			if (account == null || account.SessionKey != security.sessionKey)
			{
				throw new Refusal(Error.ErrorMessage.BadAuthentication);
			}
			return account;
		}

		static PayloadSecurity Security(Account account)
		{
			return new PayloadSecurity { userId = account.LoginId, zenmetorId = account.User.zenmetorId, sessionKey = account.SessionKey, syncSeq = account.SyncSeq };
		}

		// Checks the caller's session, lets fill answer, then gives the reply the caller's payload security.
		T Reply<T>(PayloadSecurity security, Action<Account, T> fill) where T : new()
		{
			Account account = Session(security);
			T reply = new T();
			fill(account, reply);
			typeof(T).GetProperty("payloadSecurity").SetValue(reply, Security(account), null);
			return reply;
		}

		// Sets one named field of a message from another's; a repeated field is refilled.
		static void Copy(object from, object to, string name)
		{
			PropertyInfo source = from.GetType().GetProperty(name), target = to.GetType().GetProperty(name);
			if (target == null || source == null || target.PropertyType != source.PropertyType) return;
			if (target.CanWrite)
			{
				target.SetValue(to, source.GetValue(from, null), null);
				return;
			}
			IList list = (IList)target.GetValue(to, null);
			list.Clear();
			foreach (object item in (IList)source.GetValue(from, null)) list.Add(item);
		}

		LoginResponse Login(LoginRequest q)
		{
			Account device = string.IsNullOrEmpty(q.id) && !string.IsNullOrEmpty(q.unityId) ? Find(a => a.UnityId == q.unityId) : null;
			Account account = string.IsNullOrEmpty(q.id) ? (q.mergeDeviceAccount ? device : null) : Find(a => a.LoginId == q.id);
			Account social = string.IsNullOrEmpty(q.facebookId) ? null : Find(a => a.FacebookId == q.facebookId);
			// The account to offer for a merge: the one the social id belongs to, or else, for a login with no id
			// that does not take over the device's account, that account.
			Account other = social ?? (string.IsNullOrEmpty(q.id) ? device : null);
			account = account ?? social;
			bool created = account == null;
			if (created)
			{
				account = new Account { LoginId = string.IsNullOrEmpty(q.id) ? NewId() : q.id, UnityId = q.unityId };
				account.User = new User { zenmetorId = NewId(), dateCreated = Now, dateLastUpdated = Now };
				accounts.Add(account);
			}
			if (social == null && !string.IsNullOrEmpty(q.facebookId))
			{
				account.FacebookId = q.facebookId;
			}
			account.SessionKey = NewSessionKey();
			LoginResponse reply = new LoginResponse { payloadSecurity = Security(account), status = created ? LoginResponse.Status.NewUserCreated : LoginResponse.Status.ExistingUserFound };
			reply.users.Add(account.User);
			if (other != null && other != account)
			{
				// The social id or the device belongs to another account: the game asks which one to keep (merge).
				reply.users.Add(other.User);
				reply.error = new Error { message = Error.ErrorMessage.MultipleAccountsToMerge };
			}
			return reply;
		}

		MergeResponse Merge(MergeRequest q)
		{
			Session(q.payloadSecurity);
			Account kept = ByZenmetorId(q.selectedZenmetorId);
			Account other = ByZenmetorId(q.selectedZenmetorId == q.zenmetorId1 ? q.zenmetorId2 : q.zenmetorId1);
			if (kept == null)
			{
				throw new Refusal(Error.ErrorMessage.UserNotFound);
			}
			if (other != null && other != kept)
			{
				// The kept account takes over the other's device and social ids.
				kept.FacebookId = string.IsNullOrEmpty(kept.FacebookId) ? other.FacebookId : kept.FacebookId;
				kept.UnityId = string.IsNullOrEmpty(kept.UnityId) ? other.UnityId : kept.UnityId;
				other.FacebookId = other.UnityId = null;
			}
			kept.SessionKey = NewSessionKey();
			return new MergeResponse { payloadSecurity = Security(kept), user = kept.User };
		}

		SyncResponse Sync(SyncRequest q)
		{
			return Reply<SyncResponse>(q.payloadSecurity, (account, reply) =>
			{
				if (q.payloadSecurity.syncSeq != account.SyncSeq) throw new Refusal(Error.ErrorMessage.WrongSyncSeq);
				for (int bit = 0; bit < DirtyFields.Length && q.user != null; bit++)
				{
					if ((q.dirtyIndicator & (1 << bit)) != 0 && DirtyFields[bit] != null) Copy(q.user, account.User, DirtyFields[bit]);
				}
				account.User.dateLastUpdated = reply.dateLastUpdated = Now;
				account.SyncSeq++;
				// The weekend events that the files folder's weekend_events.csv schedules, a line each (title,start,end: the
				// event's id in the events list, UTC dates or date-times), each queued once for the player, who is then sent
				// it at each sync until acking it.
				string schedule = FilesPath("weekend_events.csv");
				foreach (string line in schedule == null ? new string[0] : File.ReadAllLines(schedule))
				{
					string[] cells = line.Split(',');
					if (cells.Length < 3 || !account.Events.Add(line)) continue;
					account.Notices.Add(new NotificationServerEvent { id = ++lastId, title = cells[0], startDate = UnixMs(cells[1]), endDate = UnixMs(cells[2]), dateCreated = Now });
				}
				foreach (object notice in account.Notices) ListFor(reply, notice).Add(notice);
			});
		}

		static long UnixMs(string date)
		{
			return DateTimeOffset.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal).ToUnixTimeMilliseconds();
		}

		ResetPlayerResponse Reset(ResetPlayerRequest q)
		{
			return Reply<ResetPlayerResponse>(q.payloadSecurity, (a, reply) =>
			{
				if (q.flag != ResetPlayerType.REPT_WIPE) throw new Refusal(Error.ErrorMessage.EmptyPayload);
				// The save starts over; the ids, friends and guild stay.
				User fresh = new User { zenmetorId = a.User.zenmetorId, dateCreated = a.User.dateCreated, dateLastUpdated = Now, guildName = a.User.guildName };
				fresh.friends.AddRange(a.User.friends);
				a.User = fresh;
			});
		}

		// The SyncResponse list that carries notices of this type, or null when none does.
		static IList ListFor(SyncResponse reply, object notice)
		{
			PropertyInfo list = typeof(SyncResponse).GetProperties().FirstOrDefault(p => p.PropertyType == typeof(List<>).MakeGenericType(notice.GetType()));
			return list == null ? null : (IList)list.GetValue(reply, null);
		}

		// Queues a notice for its receivers until each acknowledges it; it is given a fresh id first.
		void Deliver(object notice, IEnumerable<Account> receivers)
		{
			if (ListFor(new SyncResponse(), notice) == null) return;
			notice.GetType().GetProperty("id").SetValue(notice, NewId(), null);
			PropertyInfo created = notice.GetType().GetProperty("dateCreated");
			if ((long)created.GetValue(notice, null) == 0) created.SetValue(notice, Now, null);
			foreach (Account receiver in receivers.ToList()) receiver.Notices.Add(notice);
		}

		NotificationResponse Notice(NotificationRequest q)
		{
			return Reply<NotificationResponse>(q.payloadSecurity, (sender, reply) =>
			{
				foreach (PropertyInfo field in typeof(NotificationRequest).GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType)))
				{
					foreach (object notice in (IList)field.GetValue(q, null))
					{
						PropertyInfo from = notice.GetType().GetProperty("senderId");
						if (string.IsNullOrEmpty((string)from.GetValue(notice, null))) from.SetValue(notice, sender.User.zenmetorId, null);
						// A notice names its receivers; an album broadcast goes to every other player.
						PropertyInfo to = notice.GetType().GetProperty("receiverIds");
						Deliver(notice, to == null ? accounts.Where(a => a != sender) : ((List<string>)to.GetValue(notice, null)).Select(ByZenmetorId).Where(a => a != null));
					}
				}
			});
		}

		AckResponse Ack(AckRequest q)
		{
			return Reply<AckResponse>(q.payloadSecurity, (a, reply) =>
			{
				foreach (AckEntry entry in q.ackEntries)
				{
					// A notice's id is a string or, for a server event, an int; the game acks it as text.
					a.Notices.RemoveAll(n => Convert.ToString(n.GetType().GetProperty("id").GetValue(n, null), CultureInfo.InvariantCulture) == entry.notificationId);
				}
			});
		}

		FindZenmetorIdsResponse FindIds(FindZenmetorIdsRequest q)
		{
			return Reply<FindZenmetorIdsResponse>(q.payloadSecurity, (a, reply) =>
			{
				foreach (SocialId id in q.socialIds)
				{
					Account friend = string.IsNullOrEmpty(id.id) ? null : Find(x => x.FacebookId == id.id);
					if (friend != null) reply.socialIdZenmetorIds.Add(new SocialIdZenmetorId { socialId = id, zenmetorId = friend.User.zenmetorId, username = friend.User.username });
				}
			});
		}

		// The players' stored outfit (currentClothing) or clothing save group (clothingInfo).
		IEnumerable<ZenmetorIdClothing> Clothing(List<string> zenmetorIds, string field)
		{
			foreach (Account a in zenmetorIds.Select(ByZenmetorId).Where(a => a != null).ToList())
			{
				byte[] data = (byte[])typeof(User).GetProperty(field).GetValue(a.User, null);
				if (data != null) yield return new ZenmetorIdClothing { zenmetorId = a.User.zenmetorId, currentClothing = data, username = a.User.username };
			}
		}

		FindUserBaseInfoResponse FindUserBase(FindUserBaseInfoRequest q)
		{
			return Reply<FindUserBaseInfoResponse>(q.payloadSecurity, (caller, reply) =>
			{
				foreach (Account a in q.zenmetorIds.Select(ByZenmetorId).Where(a => a != null))
				{
					UserBaseInfo info = new UserBaseInfo();
					foreach (PropertyInfo field in typeof(UserBaseInfo).GetProperties()) Copy(a.User, info, field.Name);
					reply.userBaseInfos.Add(info);
				}
			});
		}

		// The game reports currency it gave out; the stored balances take it and are sent back.
		AwardPlayerResponse Award(AwardPlayerRequest q)
		{
			return Reply<AwardPlayerResponse>(q.payloadSecurity, (a, reply) =>
			{
				foreach (Currency award in q.awardedCurrencies)
				{
					PropertyInfo balance = typeof(User).GetProperty(CurrencyFields[(int)award.type]);
					balance.SetValue(a.User, (long)balance.GetValue(a.User, null) + award.amount, null);
					reply.currencies.Add(new Currency { type = award.type, amount = (long)balance.GetValue(a.User, null) });
				}
				reply.success = true;
			});
		}
	}
}
