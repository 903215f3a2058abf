/*
 * Stands in for the game's REST server (README: stubs/): what it holds, kept in one file, data.bin, in the folder
 * that REST_SERVER_DATA names (default: RestServer beside the game's persistent folder, under UNITY_PERSISTENT_PATH,
 * else <local application data>/UnityStandIn). It is written after every call the stand-in answers and read back
 * when it starts. The file is a BinaryWriter's run of counts, strings and AppProtos messages as MySerializer writes
 * them: the last id, the session keys, the accounts (ids, sync sequence, reports, User, waiting notices, the weekend
 * event lines queued), the albums, their voters and the guilds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppProtos;

namespace RestServer
{
	public partial class Server
	{
		string dataFile;

		// The file the stand-in keeps its data in.
		public static string DataFile
		{
			get
			{
				string folder = System.Environment.GetEnvironmentVariable("REST_SERVER_DATA");
				if (string.IsNullOrEmpty(folder))
				{
					string root = System.Environment.GetEnvironmentVariable("UNITY_PERSISTENT_PATH");
					if (string.IsNullOrEmpty(root)) root = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "UnityStandIn");
					folder = Path.Combine(root, "RestServer");
				}
				return Path.Combine(folder, "data.bin");
			}
		}

		// What the data file holds replaces what the stand-in holds; with no file it keeps what it has.
		void Load()
		{
			dataFile = DataFile;
			if (!File.Exists(dataFile)) return;
			using (BinaryReader r = new BinaryReader(File.OpenRead(dataFile)))
			{
				lastId = r.ReadInt32();
				sessionKeys.Clear();
				sessionKeys.AddRange(Texts(r));
				accounts.Clear();
				for (int count = r.ReadInt32(); count > 0; count--)
				{
					List<string> ids = Texts(r);
					Account account = new Account { LoginId = ids[0], UnityId = ids[1], FacebookId = ids[2], SessionKey = ids[3], PushToken = ids[4], SyncSeq = r.ReadUInt64(), Reports = r.ReadInt32() };
					account.User = Messages<User>(r)[0];
					account.Notices.AddRange(Messages<object>(r));
					account.Events.UnionWith(Texts(r));
					accounts.Add(account);
				}
				albums.Clear();
				albums.AddRange(Messages<Album>(r));
				voters.Clear();
				for (int count = r.ReadInt32(); count > 0; count--) voters[r.ReadString()] = new HashSet<string>(Texts(r));
				guilds.Clear();
				guilds.AddRange(Messages<Guild>(r));
			}
		}

		// The whole of what the stand-in holds, written to a new file that then takes the data file's place.
		void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(dataFile));
			using (BinaryWriter w = new BinaryWriter(File.Create(dataFile + ".new")))
			{
				w.Write(lastId);
				Texts(w, sessionKeys);
				w.Write(accounts.Count);
				foreach (Account account in accounts)
				{
					Texts(w, new[] { account.LoginId, account.UnityId, account.FacebookId, account.SessionKey, account.PushToken });
					w.Write(account.SyncSeq);
					w.Write(account.Reports);
					Messages(w, new[] { account.User });
					Messages(w, account.Notices);
					Texts(w, account.Events.ToList());
				}
				Messages(w, albums);
				w.Write(voters.Count);
				foreach (KeyValuePair<string, HashSet<string>> album in voters)
				{
					w.Write(album.Key);
					Texts(w, album.Value.ToList());
				}
				Messages(w, guilds);
			}
			File.Move(dataFile + ".new", dataFile, true);
		}

		// Strings, each after a flag that tells it from null.
		static void Texts(BinaryWriter w, IList<string> texts)
		{
			w.Write(texts.Count);
			foreach (string text in texts)
			{
				w.Write(text != null);
				if (text != null) w.Write(text);
			}
		}

		static List<string> Texts(BinaryReader r)
		{
			List<string> texts = new List<string>();
			for (int count = r.ReadInt32(); count > 0; count--) texts.Add(r.ReadBoolean() ? r.ReadString() : null);
			return texts;
		}

		// Messages, each as its type's name and its MySerializer bytes.
		void Messages(BinaryWriter w, IList messages)
		{
			w.Write(messages.Count);
			foreach (object message in messages)
			{
				MemoryStream body = new MemoryStream();
				serializer.Serialize(body, message);
				w.Write(message.GetType().FullName);
				w.Write((int)body.Length);
				w.Write(body.ToArray());
			}
		}

		List<T> Messages<T>(BinaryReader r)
		{
			List<T> messages = new List<T>();
			for (int count = r.ReadInt32(); count > 0; count--)
			{
				Type type = typeof(User).Assembly.GetType(r.ReadString());
				messages.Add((T)serializer.Deserialize(new MemoryStream(r.ReadBytes(r.ReadInt32())), null, type));
			}
			return messages;
		}
	}
}
