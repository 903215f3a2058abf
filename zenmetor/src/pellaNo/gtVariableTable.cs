/*
 * Keeps named integer values in the player's save and reads and writes named text, and builds
 * messages by replacing percent-delimited placeholders with stored text or with list items. Create
 * must run first: it registers the save container, loads the word lists and picks up the string
 * table. Value names are lowercased before hashing so they ignore case, but string names are
 * hashed as given. FillInString replaces one placeholder per pass and calls itself again until no
 * complete placeholder is left.
 */
using pellaNo.Collections;
using pellaNo.Manager;
using pellaNo.Objects;
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace pellaNo
{
	public static class gtVariableTable
	{
		static gtListManager listManager;
		public static gtListManager ListManager { get { return listManager; } }

		/// <summary>
		/// Taken from the scriptable-object singleton only while the application is playing, so
		/// string methods find it null in the editor and return null or do nothing.
		/// </summary>
		static gtStringManager stringManager;
		
		[Serializable]
		public class SSaveData : StarSaveManager.ProtoSave
		{
			public gtHashTable<int> Values;

			/// <summary>
			/// This one instance is reused: Save rebuilds its table and Load replaces it with the
			/// deserialized copy.
			/// </summary>
			PlayerSave.VariableTable saveData = new PlayerSave.VariableTable();

			public SSaveData()
			{
				Values = new gtHashTable<int>();
			}

			public override void Save(ref MemoryStream m)
			{
				// Clearing first stops pairs from an earlier save being written twice.
				saveData.VarTable.Clear();
				foreach (System.Collections.DictionaryEntry pair in Values) {
					PlayerSave.IntIntPair item = new PlayerSave.IntIntPair();
					item.key = (int)pair.Key;
					item.value = (int)pair.Value;
					saveData.VarTable.Add(item);
				}
				
				StarProtoBufSerialization.PlayerSerializer.Serialize(m, saveData);
				base.Save (ref m);
			}

			public override void Load(MemoryStream m)
			{
				// Each loaded pair is added to Values as it stands, with no lowercasing or
				// rehashing, because keys were stored already hashed.
				saveData = (PlayerSave.VariableTable)StarProtoBufSerialization.PlayerSerializer.Deserialize(m,saveData, typeof(PlayerSave.VariableTable));
				
				for (int i = 0; i < saveData.VarTable.Count; i++)
				{
					Values.Add(saveData.VarTable[i].key, saveData.VarTable[i].value);
				}
			}
		}

		/// <summary>
		/// Stays null until Create finds the serialization service, so SetValue and RemoveValue
		/// throw NullReferenceException before that, while GetValue and ValueExists return 0 and
		/// false.
		/// </summary>
		private static SSaveData saveData = null;

		public static void Create(VariableTableInfo info)
		{
			// With no info or an empty JSON file name nothing is set up, and IsInititialized stays
			// false.
			if (info == null || info.jsonFile == string.Empty)
			{
				return;
			}

			if (StarProtoBufSerialization.Exists())
			{
				saveData = new SSaveData();
				StarProtoBufSerialization.Instance.RegisterAndLoadSaveData(
					"SVSD",
					"SCENE_VARIABLES",
					saveData);
			}

			listManager = new gtListManager();
			if (listManager.Init(
				info.jsonFolder, 
				info.jsonFile, 
				info.maxListCategories) 
				!= BlErrorCode.kSuccess)
			{
				gtLogger.LogError("Failed load list manager with json file at '" + info.jsonFile + "'.");
			}
			
			if (Application.isPlaying)
				stringManager = gtScriptableObject<gtStringManager>.Instance;
		}

		public static bool IsInititialized()
		{
			return saveData != null;
		}

		public static gtHashTable<int> GetList()
		{
			return saveData.Values;
		}

		/// <summary>
		/// A missing key returns 0, so a stored 0 and an absent key look the same. Call ValueExists
		/// to tell them apart.
		/// </summary>
		public static int GetValue(int key)
		{
			if (ValueExists(key))
			{
				return saveData.Values[key];
			} 
			
			return 0 ;
		}

		public static int GetValue(string key)
		{
			return GetValue(gtHelpers.Hash(key != null ? key.ToLower() : key)); // Using lowercase so it's case insensitive
		}

		public static void SetValue(int key, int value)
		{
			saveData.markForSave = true;
			saveData.Values[key] = value;
		}

		public static void SetValue(string key, int value)
		{
			SetValue(gtHelpers.Hash(key.ToLower()), value); // Using lowercase so it's case insensitive
		}

		public static bool ValueExists(string key)
		{
			if (string.IsNullOrEmpty(key))
				return false; 
			return ValueExists(gtHelpers.Hash(key.ToLower())); // Using lowercase so it's case insensitive
		}

		public static bool ValueExists(int key)
		{
			return saveData != null && saveData.Values != null && saveData.Values.ContainsKey(key);
		}

		public static bool StringExists(string stringValue)
		{
			return stringManager != null && stringManager.ContainsKey(stringValue);
		}

		public static string GetString(int key)
		{
			if (stringManager != null)
			{
				return stringManager[key];
			}

			return null;
		}

		public static string GetString(string key)
		{
			return GetString(gtHelpers.Hash(key));
		}

		public static string GetStringWithFailedLoc(string key)
		{
			if (string.IsNullOrEmpty(key))
				return string.Empty;

			// Tries the key exactly as given, then in lowercase, and finally returns a marker, so
			// a missing "Intro" yields "<*Intro>".
			string result = GetString(gtHelpers.Hash(key));
			if (string.IsNullOrEmpty(result))
			{
				result = GetString(gtHelpers.Hash(key.ToLower())); // fall back on all lower case
				if (string.IsNullOrEmpty(result))
				{
					return string.Format("<*{0}>", key);
				}
			}
			
			return result;
		}

		public static void SetString(int key, string value)
		{
			if (stringManager != null)
			{
				stringManager.AddString(key, value);
			}
		}

		public static void SetString(string key, string value)
		{
			if (stringManager != null)
			{
				stringManager.AddString(key, value);
			}
		}

		public static void RemoveString(int key)
		{
			if (stringManager != null)
			{
				stringManager.RemoveString(key);
			}
		}

		public static void RemoveString(string key)
		{
			RemoveString(gtHelpers.Hash(key));
		}

		public static void RemoveValue(int key)
		{
			saveData.markForSave = true;
			saveData.Values.Remove(key);
		}
		
		public static void RemoveValue(string key)
		{
			RemoveValue(gtHelpers.Hash(key.ToLower())); // Using lowercase so it's case insensitive
		}

		public static string FillInString(string src)
		{
			return DoStringFillIn(src);
		}

		static string GetString_WithNullReturn(int key)
		{
			if (stringManager == null || !stringManager.ContainsKey(key))
			{
				return null;
			}

			return stringManager[key];
		}


		static string DoStringFillIn(string src)
		{
			if (String.IsNullOrEmpty(src))
				return string.Empty;

			string result = src;
			// Only the first '%' is examined here, and later placeholders are handled by the
			// recursive call.
			int idx = result.IndexOf('%');
			try
			{
				if (idx != -1)
				{
					StringBuilder fillInBuilder = new StringBuilder(result);

					// A doubled opening '%' is cut to one, so "%%hero%%" is handled like "%hero%".
					// A '%' at the very end indexes past the text and throws, which is caught
					// below.
					if (fillInBuilder[idx + 1] == '%')
					{
						fillInBuilder.Remove(idx, 1);
					}

					int idx2 = fillInBuilder.ToString().IndexOf('%',idx+1);
					if (idx2 != -1)
					{
						if (idx2 + 1 < fillInBuilder.Length)
						{
							if (fillInBuilder[idx2 + 1] == '%')
							{
								fillInBuilder.Remove(idx2, 1);
							}
						}

						string fillInName = null;
						string fillInStr = null;
						// Process string fill-in
						if (fillInBuilder[idx + 1] == '@')
						{
							int stringEndIdx = fillInBuilder.ToString().IndexOf('#', idx + 1);
							if (stringEndIdx != -1)
							{
								// For "%@names#2%", idx is 0, '#' is at 7 and idx2 is 9, which
								// gives the name "names" and the index text "2". A non-numeric
								// index makes int.Parse throw.
								fillInName = fillInBuilder.ToString(idx + 2, stringEndIdx - idx - 2);
								string indexStr = fillInBuilder.ToString(stringEndIdx + 1, idx2 - stringEndIdx - 1);
								int index = int.Parse(indexStr);

								if (listManager != null)
								{
									fillInStr = listManager.GetItemAtIndex(gtHelpers.Hash(fillInName), index);
								}
							}
							else
							{
								fillInName = fillInBuilder.ToString(idx + 2, idx2 - idx - 2);

								if (listManager != null)
								{
									fillInStr = listManager.GetRandomItem(gtHelpers.Hash(fillInName));
								}
							}
						}
						else
						{
							// "%hero%" gives the name "hero", hashed without lowercasing and
							// looked up in the string table.
							fillInName = fillInBuilder.ToString(idx + 1, idx2 - idx - 1);
							fillInStr = GetString_WithNullReturn(gtHelpers.Hash(fillInName));
						}

						if (fillInName == null && fillInStr == null)
						{
							return result;
						}
						if (fillInStr == null)
						{
							// An unknown name becomes ">>hero:NULL<<", so the gap shows in the
							// output instead of failing.
							fillInStr = string.Format(">>{0}:NULL<<", fillInName);
						}

						// Removes the placeholder from idx through idx2, including both '%', and
						// puts the replacement text in its place.
						fillInBuilder.Remove(idx, idx2 - idx + 1);
						fillInBuilder.Insert(idx, fillInStr);

						result = fillInBuilder.ToString();

						// Recurse
						result = DoStringFillIn(result);
					}
				}
			}
			catch
			{
				Debug.LogException(new Exception("error doing string fill in on string " + src));
				// Any error at this level logs and returns this call's input unchanged.
				return src;
			}

			return result;
		}

		#region Quest Events

		/// <summary>
		/// eventParams[0] is the string name and eventParams[1] a template. With "greeting" and "Hi
		/// %hero%", the filled-in text is stored under "greeting".
		/// </summary>
		public static void setString(QuestEventData eventData)
		{
			SetString(eventData.eventParams[0], FillInString(eventData.eventParams[1]));
		}
		#endregion

	}
}
