using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;

using pellaNo.Collections;
using SimpleJSON;

namespace pellaNo.Manager {
	/// <summary>
	/// Object to pass data through ant a prefab to the StringManager
	/// </summary>
	[Serializable]
	public class StringManagerInfo { 
		/// <summary>
		/// Folder path from Assets/Resources to look in for string json files
		/// </summary>
		public string jsonFolder = "GameContent/Strings";
	}

	/// <summary>
	/// StringManager is a singleton class that is useful for loading strings from a file.
	/// 
	/// Loads strings from .json files.
	/// 
	/// Create a StringManagerInfo object if you wish to initialize it with values.
	/// </summary>
	public class gtStringManager : pellaNo.Objects.gtScriptableObject<gtStringManager> {
		/// <summary>
		/// Hashtable of strings.
		/// </summary>
		private gtHashTable<string> stringHash;

		public StringManagerInfo managerInfo;
		private const string stringManagerAssetName = "StringManager";

		/// <summary>
		/// Access a string by its integer hash.
		/// </summary>
		/// <param name="index">String ID hash.</param>
		public string this[int index]
		{
			get { return GetString(index); }
		}

		/// <summary>
		/// Access a string by a hashable string.
		/// </summary>
		/// <param name="index">The string to hash.</param>
		public string this[string index]
		{
			get { return GetString(index); }
		}

		/// <summary>
		/// Called when object is destroyed.
		/// </summary>
		public override void OnDestroy()
		{
			if (stringHash != null)
				stringHash.Clear();
			stringHash = null;

			gtLocalizationManager.RemoveLanguageChangeListener(OnLanguageChange);
		}

		/// <summary>
		/// Add a string
		/// </summary>
		/// <param name="indentifier">The unique indentifier for the string.</param>
		/// <param name="str">The string to add.</param>
		public virtual void AddString(string indentifier, string str)
		{
			AddString(gtHelpers.Hash(indentifier), str);
		}

		/// <summary>
		/// Add a string with a preset hash.
		/// </summary>
		/// <param name="hashIdentifier">Hash of the string identifier.</param>
		/// <param name="str">String</param>
		public virtual void AddString(int hashIdentifier, string str)
		{
			if (stringHash == null)
				return;

			if (!stringHash.ContainsKey(hashIdentifier))
				stringHash.Add(hashIdentifier, str);
			else
				stringHash[hashIdentifier] = str;
		}

		/// <summary>
		/// Get a string from the manager.
		/// </summary>
		/// <param name="strId">The string's unique indentifier string.</param>
		/// <returns>The string.</returns>
		public virtual string GetString(string strId)
		{
			return GetString(gtHelpers.Hash(strId));
		}

		/// <summary>
		/// Get a string from the manager using a preset hash.
		/// </summary>
		/// <param name="strId">The indentifier hash.</param>
		/// <returns>The string.</returns>
		public virtual string GetString(int strId)
		{
			if (!ContainsKey(strId))
			{
				gtLogger.LogError("managers", "gtStringManager.GetString({0}) found no string.", strId);
				return null;
			}

			return stringHash[strId];
		}

		/// <summary>
		/// Test if a key is in the string table.
		/// </summary>
		/// <param name="strId">The indentifier string to test.</param>
		/// <returns>True if the key is in the string table.</returns>
		public virtual bool ContainsKey(string strId)
		{
			return ContainsKey(gtHelpers.Hash(strId));
		}

		/// <summary>
		/// Test if a key is in the string table.
		/// </summary>
		/// <param name="strId">The indentifier hash to test.</param>
		/// <returns>True if the key is in the string table.</returns>
		public virtual bool ContainsKey(int strId)
		{
			return stringHash != null ? stringHash.Contains(strId) : false;
		}

		/// <summary>
		/// Remove a string.
		/// </summary>
		/// <param name="strId">The string's indentifier.</param>
		public virtual void RemoveString(string strId)
		{
			RemoveString(gtHelpers.Hash(strId));
		}

		/// <summary>
		/// Remove a string by the string's hash.
		/// </summary>
		/// <param name="strId">The string's indentifier hash.</param>
		public virtual void RemoveString(int strId)
		{
			if (stringHash != null)
				stringHash.Remove(strId);
		}

		/// <summary>
		/// Attempts to get a localized version of a string.
		/// Will return the original string if there are any issues with the gtLocalizationManager.
		/// </summary>
		/// <param name="englishString">The English-based string to retrieve a translation for.</param>
		/// <returns>The localized string.</returns>
		public string GetLocalizedString(string englishString)
		{
			if (pellaNo.Objects.gtScriptableObject<gtLocalizationManager>.Exists())
				return pellaNo.Objects.gtScriptableObject<gtLocalizationManager>.instance.GetLocalizedString(englishString);

			return englishString;
		}

		/// <summary>
		/// Gets the asset name of this ScriptableObject.
		/// </summary>
		protected override string GetAssetName()
		{
			return stringManagerAssetName;
		}

		/// <summary>
		/// Called when the ScriptableObject is first created. 
		/// Prefab or save file values will overwrite any set in here.
		/// </summary>
		protected override void OnCreate()
		{
			if (managerInfo == null)
				return;

			if(pellaNo.Objects.gtScriptableObject<gtLocalizationManager>.Exists())
				gtLocalizationManager.AddLanguageChangeListener(OnLanguageChange);

			SetUpStringManager();
		}

		/// <summary>
		/// Initializes the string manager.
		/// </summary>
		public void SetUpStringManager()
		{
			Init(managerInfo.jsonFolder);
		}

		/// <summary>
		/// Init the string manager.
		/// </summary>
		/// <param name="stringFile">The resource folder to load the .json files from.</param>
		protected virtual void Init(string stringFile)
		{
			stringHash = new gtHashTable<string>();
			if (stringFile == null)
			{
				gtLogger.LogWarning("managers", "String Manager has no string file to load.");
				return;
			}
			TextAsset[] textAssets = null;

			//when in the game use asset bundles
			if (gtGameManager.instance && StarAssetBundleManager.Instance)
			{
				textAssets = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>("strings");
			}
			
			//fall back to the resource folder if the strings were not loaded from asset bundles.
			if (textAssets == null)
			{
				gtFileManager.LoadAllTextFilesFromResource(stringFile, out textAssets);
			}

			//load the strings for the first time
			if (textAssets != null)
				LoadData(textAssets);
			else
				gtLogger.LogWarning("managers", "String Manager failed to load string file at {0}.", stringFile);
		}

		/// <summary>
		/// Loads the string data from the JSON text files.
		/// </summary>
		/// <param name="files">The JSON text files to retrieve the string data from.</param>
		protected void LoadData(TextAsset[] files)
		{
			for (int i = 0; i < files.Length; i++)
			{
				JSONClass data = JSON.Parse(files[i].text).AsObject;
				if (data == null)
				{
					gtLogger.LogError("managers", "Failed to parse JSON from string file");
					continue;
				}

				foreach (KeyValuePair<string, JSONNode> row in data)
				{
					int key = gtHelpers.Hash(row.Key);
					string str = (string)row.Value;

					if (!stringHash.ContainsKey(key))
						AddString(key, GetLocalizedString(str));
					else
						gtLogger.LogError("managers", BlErrorCode.kDuplicate, string.Format("String file contains duplicate string {0}:{1}", row.Key, str));
				}
			}
		}

		/// <summary>
		/// Loads the string data from the JSON text files over multiple frames.
		/// </summary>
		/// <param name="files">The JSON text files to retrieve the string data from.</param>
		protected IEnumerator LoadDataCo(TextAsset[] files)
		{
			for (int i = 0; i < files.Length; i++)
			{
				JSONClass data = JSON.Parse(files[i].text).AsObject;
				if (data == null)
				{
					gtLogger.LogError("managers", "Failed to parse JSON from string file");
					continue;
				}

				foreach (KeyValuePair<string, JSONNode> row in data)
				{
					int key = gtHelpers.Hash(row.Key);
					string str = (string)row.Value;

					if (!stringHash.ContainsKey(key))
						AddString(key, GetLocalizedString(str));
					else
						gtLogger.LogError("managers", BlErrorCode.kDuplicate, string.Format("String file contains duplicate string {0}:{1}", row.Key, str));
				}
				yield return null;
			}
		}

		public void LoadDataOverwrite_CSVs()
		{
		}

		/// <summary>
		/// Re-load strings.
		/// </summary>
		protected virtual void OnLanguageChange(gtEvent locEvent)
		{
			TextAsset[] jsons = null;
			BlErrorCode code = BlErrorCode.kSuccess;

			//when in the game use asset bundles
			if (gtGameManager.instance && StarAssetBundleManager.Instance)
				jsons = StarAssetBundleManager.Instance.LoadAllAssetsOfType<TextAsset>("strings");

			//fall back to the resource folder if the strings were not loaded from asset bundles.
			if (jsons == null)
				code = gtFileManager.LoadAllTextFilesFromResource(managerInfo.jsonFolder, out jsons);
			
			if (code != BlErrorCode.kSuccess)
				return;

			stringHash.Clear();
			for (int i = 0; i < jsons.Length; i++)
			{
				JSONClass data = JSON.Parse(jsons[i].text).AsObject;
				if (data == null)
				{
					gtLogger.LogError("managers", "Failed to parse JSON from string file");
					continue;
				}

				foreach (KeyValuePair<string, JSONNode> row in data)
				{
					int key = gtHelpers.Hash(row.Key);
					string str = (string)row.Value;

					if (!stringHash.ContainsKey(key))
						AddString(key, GetLocalizedString(str));
					else
						gtLogger.LogError("managers", BlErrorCode.kDuplicate, string.Format("String file contains duplicate string {0}:{1}", row.Key, str));
				}
			}
		}
	}
}
