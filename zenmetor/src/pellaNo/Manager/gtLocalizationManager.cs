using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using pellaNo.Localization;
using pellaNo.Objects;
using pellaNo.Utilities;


namespace pellaNo.Manager {
	/// <summary>
	/// Manages localization (language) strings dynamically by switching out the string data. The strings of a language are loaded from a serialized string table.
	/// </summary>
	public class gtLocalizationManager : gtScriptableObject<gtLocalizationManager> {
		/// <summary>
		/// Key for storing the state of using the device language, as defined by the OS.
		/// </summary>
		public const string UseDeviceLangPrefKey = "use_device_lanuage";

		public const string DeviceCurrentLangPrefKey = "device_current_language_code";
		
		/// <summary>
		/// Name of the localization manager asset.
		/// </summary>
		private const string LocalizationManagerAssetName = "LocalizationManager";

		/// <summary>
		/// The index of the currently selected language within the LocalizationStringTable
		/// Use -1 for browsing all imported languages
		/// </summary>
		[HideInInspector]
		public int LanguageIndex = -1;

		/// <summary>
		/// The current language
		/// </summary>
		private static LanguageInfo currentDefaultLanguage;

		/// <summary>
		/// The default device language.
		/// </summary>
		private static LanguageInfo deviceDefaultLanguage = null;

		/// <summary>
		/// The current localized strings.
		/// </summary>
		private LocalizationData currentLanguageStrings;

		/// <summary>
		/// The list of the localization data that can be used.
		/// </summary>
		private List<LocalizationData> localizationList;

		/// <summary>
		/// The list of supported languages.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		private SupportedLanguages supportedLanguages;

		/// <summary>
		/// The localization string table.
		/// </summary>
		[HideInInspector]
		public TextAsset LocalizationStringTable;
		
		/// <summary>
		/// The snapshot of the localization string table to track changes.
		/// </summary>
		[HideInInspector]
		public TextAsset LocalizationStringTableSnapShot;
		
		/// <summary>
		/// The list of game fonts specified in the gtLocalizationManager script that are used localizing text.
		/// Contains Localized font names per font type, Fallback languages and, depending on the language, localized fonts.
		/// </summary>
		[HideInInspector]
		public List<LocalizedFontType> LocalizationFontTypes = new List<LocalizedFontType>();
		
		/// <summary>
		/// Tag strings that have not been localized
		/// </summary>
		[HideInInspector]
		public bool TagUnLocalizedStrings;
		
		/// <summary>
		/// Tag all strings as having been localized
		/// </summary>
		[HideInInspector]
		public bool TagAllLocalizedStrings;

		/// <summary>
		/// Only load the device language data.
		/// </summary>
		[HideInInspector]
		public bool LoadOnlyDeviceLanguage;

		/// <summary>
		/// Gets the device language information.
		/// </summary>
		/// <value>The device language info.</value>
		public static LanguageInfo DeviceDefaultLanguage {
			get { return deviceDefaultLanguage; }
		}

		/// <summary>
		/// Gets the current language info.
		/// </summary>
		/// <value>The current language info.</value>
		public static LanguageInfo CurrentLanguage {
			get { return currentDefaultLanguage; }
		}

		/// <summary>
		/// Uses the device default language, as defined by the OS.
		/// </summary>
		public static string UseDeviceDefaultLanguage() {
			currentDefaultLanguage = deviceDefaultLanguage;
			PlayerPrefs.SetInt(UseDeviceLangPrefKey, (int)(1));
			PlayerPrefs.SetString(DeviceCurrentLangPrefKey, currentDefaultLanguage.LanguageCode);
			PlayerPrefs.Save();
			
			LocalizationData newLoc = null;
			//find the actual data for the language code
			for(int i = 0; Instance.localizationList != null && i < Instance.localizationList.Count; ++i) {
				if(Instance.localizationList[i].LangCode.CompareTo(currentDefaultLanguage.LanguageCode)==0) {
					newLoc = Instance.localizationList[i];
					break;
				}
			}

			//if the specified code doesn't exist use the primary device language data
			if(newLoc==null && Instance.localizationList != null && Instance.localizationList.Count > 0) {
				newLoc = Instance.localizationList[0];
			}
			
			instance.currentLanguageStrings = newLoc;
			
			UpdateLanguage();
			return "Using device default language.";
		}
		
		/// <summary>
		/// Gets the language code.
		/// </summary>
		/// <returns>The current language code.</returns>
		public static string GetCurrentLanguageCode() {
			string langCode	= PlayerPrefs.GetString("OverrideLang", string.Empty);
			if (string.IsNullOrEmpty(langCode)) {
				langCode = gtDevice.GetLanguageCode().ToLower();	
			}
			
			if (langCode.Contains("fr")) {
				return "fr";	
			} else if (langCode.Contains("it")) {
				return "it";
			} else if (langCode.Contains("de")) {
				return "de";
			} else if (langCode.Contains("es")|| langCode.Contains("sp")) {
				return "sp";
			} else if (langCode.Contains("ja") || langCode.Contains("jp")) {
				return "jp";
			} else if (langCode.Contains("ko") || langCode.Contains("kr")) {
				return "kr";
			} else if (langCode.Contains("zhcn")|| langCode.Contains("chs")) {
				return "chs";
			} else if (langCode.Contains("zhtw") || langCode.Contains("zhhk") || langCode.Contains("cht")) {
				return "cht";
			} else if (langCode.Contains("th")) {
				return "th";
			} else if (langCode.Contains("ru")|| langCode.Contains("rs")) {
				return "rs";
			} else if (langCode.Contains("ptbr")|| langCode.Contains("bp")) {
				return "bp";
			} else {
				return "en";
			}
		}
		
		/// <summary>
		/// Processes the meta data.
		/// </summary>
		/// <returns>The meta data.</returns>
		/// <param name="splitData">Split data.</param>
		public static Dictionary<string, string> ProcessMetaData(string[] splitData)
		{
			Dictionary<string, string> retDict = new Dictionary<string, string>();
			for (int i = 0; i < splitData.Length; ++i)
			{
				string[] data = splitData[i].Split('=');
				if (data.Length > 1)
				{
					retDict.Add(data[0], data[1]);
				}
				else
				{
					retDict.Add(data[0], null);
				}
			}
			return retDict;
		}

		/// <summary>
		/// Gets a localized version of the device language name.
		/// </summary>
		/// <returns>The localized or english name.</returns>
		/// <param name="langCode">Language Code.</param>
		public static string GetLanguageNameForDeviceLanguage(string langCode) {
	#if UNITY_WEBPLAYER == true || UNITY_EDITOR == true
			return langCode;
	#else
			return gtDevice.GetLanguageNameFromDevice(langCode, deviceDefaultLanguage.LanguageCode);
	#endif
		}
		
		/// <summary>
		/// Gets the device localized name for the given language.
		/// </summary>
		/// <returns>The device localized name.</returns>
		/// <param name="langCode">Language Code.</param>
		public static string GetLanguageNativeName(string langCode) {
	#if UNITY_WEBPLAYER == true || UNITY_EDITOR == true
			return langCode;
	#else
			return gtDevice.GetLanguageNameFromDevice(langCode, langCode);
	#endif
		}

		/// <summary>
		/// Stores the new language and restarts the game so that strings are reloaded.
		/// </summary>
		/// <returns>What the method did.</returns>
		/// <param name="langCode">New localization language.</param>
		/// <param name="requireRestart">If set to <c>true</c> requires restart.</param>
		public static string ChangeLanguage(string langCode, bool requireRestart = true) {
			PlayerPrefs.SetString("OverrideLang", langCode);
			StarGameManager.Instance.Restart();
			Destroy();
			
			return "Language changed.";
		}

		/// <summary>
		/// Gets the font list.
		/// </summary>
		/// <returns>The font list.</returns>
		public static List<LocalizedFontType> GetFontList() {
			if (!Exists()) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return null;
			}
			
			return instance.LocalizationFontTypes;
		}
		
		/// <summary>
		/// Gets the font for the type.
		/// </summary>
		/// <returns>The font.</returns>
		/// <param name="typeName">Type name.</param>
		public static LocalizedFontType GetFontType(string typeName) {
			if (!Exists()) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return null;
			}
			
			LocalizedFontType ret = null;
			if (!string.IsNullOrEmpty(typeName)) {
				List<LocalizedFontType> types = instance.LocalizationFontTypes;
				for (int i = 0; i < types.Count; ++i) {
					if (types[i].FontTypeName.CompareTo(typeName) == 0) {
						ret = types[i];
						break;
					}
				}
			}
			
			if (ret == null) {
				if (instance.LocalizationFontTypes.Count > 0) {
					ret = instance.LocalizationFontTypes[0];
				} else {
					ret = new LocalizedFontType();
				}
			}
			
			return ret;
		}

		/// <summary>
		/// Gets the font for the type and language.
		/// </summary>
		/// <returns>The font.</returns>
		/// <param name="typeName">Type name.</param>
		/// <param name="langCode">Language code.</param>
		public static LocalizedFont GetFont(string typeName, string langCode) {
			LocalizedFont ret = null;
			if (!Exists()) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				ret = new LocalizedFont();
				ret.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
				ret.LanguageCode = langCode;
				return ret;
			}
			
			if (!string.IsNullOrEmpty(typeName) && !string.IsNullOrEmpty(langCode)) {
				List<LocalizedFontType> types = instance.LocalizationFontTypes;
				for (int i = 0; i < types.Count; ++i) {
					if (types[i].FontTypeName.CompareTo(typeName) == 0) {
						ret = types[i].GetFont(langCode);
						break;
					}
				}
			}
			
			if (ret == null) {
				gtLogger.LogError("managers", "Failed to find font for type \"{0}\" and \"{1}\", falling back to Arial.ttf", typeName, langCode);
				ret = new LocalizedFont();
				ret.LocFont = (Font)Resources.GetBuiltinResource(typeof(Font), "Arial.ttf");
				ret.LanguageCode = langCode;
			}
			
			return ret;
		}
		
		/// <summary>
		/// Removes the tag from string.
		/// </summary>
		/// <returns>The string with the tag removed.</returns>
		/// <param name="str">The string.</param>
		public static string RemoveTagFromString(string str) {
			if (!string.IsNullOrEmpty(str)) {
				if (str[0] == '<') {
					if (str.Contains(">")) {
						return str.Substring((str.IndexOf(">")+1));
					}
				}
			}
			return str;
		}
		
		/// <summary>
		/// Notifies the game manager that the language changed.
		/// </summary>
		/// <param name="requireRestart">Require a restart.</param>
		public static void UpdateLanguage(bool requireRestart = true) {
			if (gtGameManager.instance == null) {
				return;
			}
			
			gtLocalizationEvent ev = new gtLocalizationEvent(ELocalizationEvent_Type.LanguageChanged, currentDefaultLanguage, requireRestart);
			gtGameManager.instance.OnLanguageChange(ev);
		}
		
		/// <summary>
		/// Adds a language change listener.
		/// </summary>
		/// <param name="func">Func.</param>
		public static void AddLanguageChangeListener(gtEventHandler.CallbackFunction func) {
			if (gtGameManager.instance == null) {
				return;
			}
			
			try {
				gtGameManager.instance.AddCallback(ELocalizationEvent_Type.LanguageChanged, func, null);
			} catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
		
		/// <summary>
		/// Removes a language change listener.
		/// </summary>
		/// <param name="func">Func.</param>
		public static void RemoveLanguageChangeListener(gtEventHandler.CallbackFunction func) {
			if (gtGameManager.instance == null) {
				return;
			}
			
			try {
				gtGameManager.instance.RemoveCallbacks(ELocalizationEvent_Type.LanguageChanged, func);
			} catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
		
		/// <summary>
		/// Clears the language change listeners.
		/// </summary>
		public static void ClearLanguageChangeListeners() {
			if (gtGameManager.instance == null) {
				return;
			}
		
			try {
				gtGameManager.instance.RemoveCallbacks(ELocalizationEvent_Type.LanguageChanged);
			} catch (Exception ex) {
				Debug.LogException(ex);
			}
		}
		
		/// <summary>
		/// Gets the list of supported languages.
		/// </summary>
		/// <returns>The list of supported languages.</returns>
		public static List<LanguageInfo> GetListOfSupportedLanuages() {
			if (!Exists() || instance.supportedLanguages == null) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return new List<LanguageInfo>();
			}
			
			return instance.supportedLanguages.languages;
		}
		
		/// <summary>
		/// Finds the language info given the language code
		/// </summary>
		/// <returns>The language info.</returns>
		/// <param name="languageCode">Language code.</param>
		public static LanguageInfo FindLanguageByCode(string languageCode = "en") {
			if (!Exists() || instance.supportedLanguages == null) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return new LanguageInfo();
			}
			
			return instance.supportedLanguages.FindLanguageByCode(languageCode);
		}
		
		/// <summary>
		/// Finds the language info given the name of the language
		/// </summary>
		/// <returns>The language info.</returns>
		/// <param name="name">Language name.</param>
		public static LanguageInfo FindLanguageByName(string name = "English") {
			if (!Exists() || instance.supportedLanguages == null) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return new LanguageInfo();
			}
			
			return instance.supportedLanguages.FindLanguageByName(name);
		}
		
		/// <summary>
		/// Finds the language info given the native name of the language
		/// </summary>
		/// <returns>The language info.</returns>
		/// <param name="name">Native language name.</param>
		public static LanguageInfo FindLanguageByNativeName(string name = "English") {
			if (!Exists() || instance.supportedLanguages == null) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return new LanguageInfo();
			}
			
			return instance.supportedLanguages.FindLanguageByNativeName(name);
		}
		
		/// <summary>
		/// Finds the index of the language given the language code
		/// </summary>
		/// <returns>The language index.</returns>
		/// <param name="languageCode">Language code.</param>
		private static int FindLanguageIndexByCode(string languageCode = "en") {
			if (!Exists() || instance.supportedLanguages == null) {
				gtLogger.LogError("managers", BlErrorCode.kBadOperation, "gtLocalizationManager not created");
				return -1;
			}
			
			return instance.supportedLanguages.FindLanguageIndexByCode(languageCode);
		}
		
		/// <summary>
		/// Sets the current language and stores the value.
		/// </summary>
		/// <param name="langInfo">New language.</param>
		private static void SetCurrentLanguage(LanguageInfo langInfo) {
			if (langInfo.IsPrimaryLanguage) {
				PlayerPrefs.SetInt(UseDeviceLangPrefKey, 1);
			} else {
				PlayerPrefs.SetInt(UseDeviceLangPrefKey, 0);
			}
			
			PlayerPrefs.SetString(DeviceCurrentLangPrefKey, langInfo.LanguageCode);
			PlayerPrefs.Save();	
		}

		/// <summary>
		/// Clears the listeners and the loaded language data.
		/// </summary>
		public override void OnDestroy() {
			ClearLanguageChangeListeners();
			
			if (localizationList != null) {
				localizationList.Clear();
			}
			
			localizationList = null;
			currentLanguageStrings = null;
			currentDefaultLanguage = null;
			deviceDefaultLanguage = null;
		}
		
		/// <summary>
		/// Validates the current language fonts.
		/// </summary>
		protected virtual void CheckLanguageFonts() {
			string langCode = GetCurrentLanguageCode();

			for (int i = 0; i < LocalizationFontTypes.Count; ++i) {
				LocalizationFontTypes[i].CheckForLanguage(langCode);
			}
		}

		protected override string GetAssetName() {
			return LocalizationManagerAssetName;
		}

		protected override void OnCreate() {
			if (supportedLanguages == null) {
				supportedLanguages = new SupportedLanguages();
			}

			//always add one in case we don't have one yet.
			if (supportedLanguages.languages.Count < 1) {
				LanguageInfo initLang = new LanguageInfo();
				initLang.LanguageCode = gtDevice.GetLanguageCode();
				initLang.IsPrimaryLanguage = true;
				initLang.Name = gtDevice.GetLanguageName();
				initLang.NativeName = gtDevice.GetLanguageNativeName();
				supportedLanguages.languages.Add(initLang);
			}

			//set the device defaults for this session straight up in case of the editor
			SetDeviceDefaultLanguage();
			
			// English needs no string table; only load translations while playing.
			if (Application.isPlaying && GetCurrentLanguageCode() != "en") {
				SetUpLocalization();
				LocalizationStringTable = null;
				LocalizationStringTableSnapShot = null;
			}
		}
		
		/// <summary>
		/// Setups the localization.
		/// </summary>
		public void SetUpLocalization() {
			BlErrorCode error = ProcessStringTable();
			if (error != BlErrorCode.kSuccess) {
				gtLogger.LogError("managers", error, "Failed to load localization string table.");
				return;
			}
			
			//set the defaults so if no string table and the prefs are cleared the game will still work.
			currentDefaultLanguage = deviceDefaultLanguage;
			LanguageIndex = -1;//no value or not set, let the language manager itself figure it out

			string deviceLang = currentDefaultLanguage.LanguageCode.ToLower();
			for (int i = 0; i < localizationList.Count; ++i) {
				if (deviceLang.Contains(localizationList[i].LangCode.ToLower())) {
					currentLanguageStrings = localizationList[i];
					break;
				}
			}
			
			if (currentLanguageStrings == null) {
				//use the base data
				currentLanguageStrings = localizationList[0];
			}

			//don't change strings if release version.
			if (!Debug.isDebugBuild) {
				TagUnLocalizedStrings = false;
				TagAllLocalizedStrings = false;
			}
			
			CheckLanguageFonts();
		}

		/// <summary>
		/// Create a localization language instance.
		/// </summary>
		/// <param name="csvFile">Csv file.</param>
		/// <param name="langCol">Lang col.</param>
		/// <param name="fillTable">If set to <c>true</c> fill table.</param>
		private void CreateLanguage(List<List<string>> csvFile, int langCol, bool fillTable = true) {
			if (csvFile[0].Count <= langCol || string.IsNullOrEmpty(csvFile[0][langCol])) {
				gtLogger.LogWarning("managers", "No language found in column {0}, just could be an extra \",\" at the end of the header line.", langCol);
				return;	
			}
			LocalizationData locData = new LocalizationData(csvFile[0][langCol]);
			if (fillTable) {
				for (int i = 1; i < csvFile.Count; ++i) {
					if (csvFile[i].Count == 0) {
						continue;
					}
					
					string idStr = csvFile[i][0].Split(new char[]{'_'})[0];
					int id = 0;
					if (int.TryParse(idStr, out id)) {
						if (csvFile[i].Count > langCol) {
							locData.LocStrings.Add(id, csvFile[i][langCol]);
						} else {
							locData.LocStrings.Add(id, string.Empty);
						}
					} else {
						//error, not a valid number
					}
				}
			}
			localizationList.Add(locData);
		}
		
		private void CreateLanguage(PlayerSave.Language lang, bool fillTable = true) {
			LocalizationData locData = new LocalizationData(lang.LangKey);
			if (fillTable) {
				for (int i = 0; i < lang.stringEntries.Count; ++i) {
					string idStr = lang.stringEntries[i].key.Split(new char[]{'_'})[0];
					int id = 0;
					if (int.TryParse(idStr, out id)) {
						locData.LocStrings.Add(id, lang.stringEntries[i].locString);
					} else {
						//error, not a valid number
					}
				}
			}
			localizationList.Add(locData);
		}

		/// <summary>
		/// Loads the serialized string table of the current language and creates its localization data.
		/// </summary>
		/// <returns>The error code of the operation.</returns>
		private BlErrorCode ProcessStringTable() {
			localizationList = new List<LocalizationData>();
			TextAsset textAsset = null;
#if UNITY_WEBPLAYER
#else
			if (gtGameManager.instance != null) {
				if (StarAssetBundleManager.Instance != null) {
					textAsset = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("localization_" + GetCurrentLanguageCode(), "localization_" + GetCurrentLanguageCode());
				}
			}
#endif
			
			if (textAsset == null) {
				textAsset = Resources.Load<TextAsset>("Localization/localization_" + GetCurrentLanguageCode());
			}
			
			//if no language created yet.
			if (textAsset == null) {
				return BlErrorCode.kFileNotFound;
			}
			
			PlayerSave.Language lang = new PlayerSave.Language();
			MemoryStream memStream = new MemoryStream(textAsset.bytes);
			lang = (PlayerSave.Language)StarProtoBufSerialization.PlayerSerializer.Deserialize(memStream, lang, typeof(PlayerSave.Language));
			if (GetCurrentLanguageCode() != "en") {
				CreateLanguage(lang);	
			}
				
			return BlErrorCode.kSuccess;	
		}

		/// <summary>
		/// Gets the localized string.
		/// </summary>
		/// <returns>The localized string.</returns>
		/// <param name="englishStr">ID to match, <"ID String"> or <"ID String"=HardCoded Tag ID>.</param>
		public string GetLocalizedString(string englishStr) {
			//General Error checking
			if (string.IsNullOrEmpty(englishStr)) {
				return englishStr;	
			}
			
			if (currentLanguageStrings != null) {
				if (englishStr[0] == '<') { //open tag
					//"<ID String">
					//Get the item ID.
					int closeIdx = englishStr.IndexOf('>', 0);
					string baseStr = englishStr.Substring(closeIdx+1, englishStr.Length-closeIdx-1);
					if (currentLanguageStrings.IsBaseLanguage) {
						return baseStr;	
					}
					
					//"<ID String=Label>"
					string meta = englishStr.Substring(1, closeIdx-1);
					Dictionary<string, string> metaData = ProcessMetaData(meta.Split(new char[] { ','}));
					int enCode = int.Parse(metaData["ID"]);
					
					//indicator so we can obviously tell which strings were localized.
					if (TagAllLocalizedStrings) {
						return string.Format("[{0}]{1}", currentLanguageStrings.LangCode, baseStr);
					} else {
						if (!currentLanguageStrings.LocStrings.ContainsKey(enCode)) {
							gtLogger.LogWarning("localization", "String \"{0}\" not localized for \"{1}\".", baseStr, currentLanguageStrings.LangCode);
							currentLanguageStrings.LocStrings[enCode] = baseStr;
						}
						if ((string.IsNullOrEmpty(currentLanguageStrings.LocStrings[enCode]) ||
							string.IsNullOrEmpty(currentLanguageStrings.LocStrings[enCode].Replace("\"", string.Empty)))) {
							currentLanguageStrings.LocStrings[enCode] = baseStr;
						}
						
						if (currentLanguageStrings.LocStrings.ContainsKey(enCode)) {
							return currentLanguageStrings.LocStrings[enCode];
						}
					}
				}
			} else {
				return RemoveTagFromString(englishStr);
			}
			
			return englishStr;
		}
		
		/// <summary>
		/// Sets the device default language.
		/// </summary>
		/// <param name="forceCheck">If set to <c>true</c> force check.</param>
		public void SetDeviceDefaultLanguage(bool forceCheck = false) {
			//check to make sure the default system default language is set before we init.
			if (forceCheck || deviceDefaultLanguage == null) {
				string langCode = gtDevice.GetLanguageCode();
				string langName = gtDevice.GetLanguageName();
				string nativeName = gtDevice.GetLanguageNativeName();

				deviceDefaultLanguage = FindLanguageByCode(langCode);
				if (deviceDefaultLanguage == null) {
					deviceDefaultLanguage = FindLanguageByName(langName);
				}
				
				if (deviceDefaultLanguage == null) {
					deviceDefaultLanguage = FindLanguageByNativeName(nativeName);
				}
				
				if (deviceDefaultLanguage == null) {
					deviceDefaultLanguage = new LanguageInfo();
					deviceDefaultLanguage.Name = langName;
					deviceDefaultLanguage.NativeName = nativeName;
					deviceDefaultLanguage.LanguageCode = langCode;
				}
				
				currentDefaultLanguage = deviceDefaultLanguage;
			}
		}
		
		/// <summary>
		/// Gets the English (original) language code.
		/// </summary>
		/// <returns>The English language code.</returns>
		public string GetBaseLanguageCode() {
			if (localizationList == null || localizationList.Count < 1 || !localizationList[0].IsBaseLanguage) {
				return "en";	
			}
			
			return localizationList[0].LangCode;
		}
		
		/// <summary>
		/// Holds the localization strings for the current language.
		/// </summary>
		private class LocalizationData {
			/// <summary>
			/// The language code.
			/// </summary>
			public string LangCode;
			
			/// <summary>
			/// Determines whether this instance is the base language, English.
			/// Prevents having to do another string comparison every time we reuse a localized string instance, as this occurs frequently.
			/// </summary>
			public bool IsBaseLanguage;

			/// <summary>
			/// The localized string collection.
			/// </summary>
			public Dictionary<int, string> LocStrings;

			/// <summary>
			/// Initializes a new instance of the <see cref="pellaNo.Manager.gtLocalizationManager+LocalizationData"/> class.
			/// </summary>
			/// <param name="langCode">Language code.</param>
			public LocalizationData(string langCode) {
				LangCode = langCode.ToLower();
				LocStrings = new Dictionary<int, string>();
				IsBaseLanguage = false;
			}
		}
	}
}
