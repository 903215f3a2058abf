/*
 * Provides static classes shaped like UnityEngine's PlayerPrefs, SystemInfo and Application whose
 * members forward to delegates held in Overrides. The Overrides fields are assigned first. Each
 * wrapper then calls the matching delegate when it is set and otherwise falls back to a fixed
 * result, so nothing here reaches engine storage unless a delegate routes there.
 */
using UnityEngine;

// these prefixed classes are interfaces to - what we anticipate - the UnityEngine will respond to

namespace BriroRex.UnityMocks {
	public delegate bool PlayerPrefsHasKeyDelegate(string key);
	public delegate void PlayerPrefsDeleteKeyDelegate(string key);
	public delegate void PlayerPrefsSaveDelegate();
	public delegate void PlayerPrefsSetStringDelegate(string key, string value);
	public delegate string PlayerPrefsGetStringDelegate(string key);
	public delegate string PlayerPrefsGetStringWithDefaultDelegate(string key, string defaultValue);
	public delegate float MathfPowDelegate(float f, float p);
	public delegate string WWWEscapeUrlDelegate(string url);

	public class Overrides {
		public static PlayerPrefsHasKeyDelegate playerPrefsHasKey;
		public static PlayerPrefsDeleteKeyDelegate playerPrefsDeleteKey;
		public static PlayerPrefsSaveDelegate playerPrefsSave;
		public static PlayerPrefsSetStringDelegate playerPrefsSetString;
		public static PlayerPrefsGetStringDelegate playerPrefsGetString;
		public static PlayerPrefsGetStringWithDefaultDelegate playerPrefsGetStringWithDefault;
		public static MathfPowDelegate mathfPow;
		public static WWWEscapeUrlDelegate wwwEscapeUrl;

		/// <summary>
		/// Returned by SystemInfo when non-empty; null or empty makes every read produce a fresh
		/// random GUID.
		/// </summary>
		public static string deviceUniqueIdentifier = null;
	    /// <summary>
	    /// Read directly by Application.platform; if never assigned it holds the enum's default
	    /// value.
	    /// </summary>
	    public static RuntimePlatform platform;
	}

	/// <summary>
	/// Without a delegate, HasKey gives false, GetString an empty string and the defaulted
	/// GetString its default, while DeleteKey, Save and SetString do nothing.
	/// </summary>
	public class PlayerPrefs {
		public static bool HasKey(string key) {
			if (Overrides.playerPrefsHasKey != null) {
				return Overrides.playerPrefsHasKey(key);
			}
			return false;
		}

		public static void DeleteKey(string key) {
			if (Overrides.playerPrefsDeleteKey != null) {
				Overrides.playerPrefsDeleteKey(key);
			}
		}

		public static void Save() {
			if (Overrides.playerPrefsSave != null) {
				Overrides.playerPrefsSave();
			}
		}

		public static void SetString(string key, string value) {
			if (Overrides.playerPrefsSetString != null) {
				Overrides.playerPrefsSetString(key,value);
			}
		}

		public static string GetString(string key) {
			if (Overrides.playerPrefsGetString != null) {
				return Overrides.playerPrefsGetString(key);
			}
			return string.Empty;
		}

		public static string GetString(string key, string defaultValue) {
			if (Overrides.playerPrefsGetStringWithDefault != null) {
				return Overrides.playerPrefsGetStringWithDefault(key,defaultValue);
			}
			return defaultValue;
		}
	}

	public class SystemInfo {
		public static string deviceUniqueIdentifier {
			get {
				if (!string.IsNullOrEmpty(Overrides.deviceUniqueIdentifier)) {
					return Overrides.deviceUniqueIdentifier;
				}
				// Two reads without an override give two different values, so a stable ID needs
				// Overrides.deviceUniqueIdentifier set.
				return System.Guid.NewGuid().ToString();
			}
		}
	}

	public class Application{
        public static RuntimePlatform platform
        {
            get
            {
                return Overrides.platform;
            }
        }
	}
}
