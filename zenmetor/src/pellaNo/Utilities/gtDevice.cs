/*
 * Keeps a per-install identifier in local preferences and reads language and country details,
 * mostly through Java's Locale class on Android. CreateDeviceID must run before DeviceGUID is
 * read; until then the property is empty. Language lookups that call into Java fall back to
 * Unity's systemLanguage name when the call throws. The country code is fixed unless a debug
 * override is set.
 */
using UnityEngine;
using System;

namespace pellaNo.Utilities
{
    public static class gtDevice
    {
        public static string DeviceGUID { get { return deviceGUID; } }
        private static string deviceGUID = string.Empty;

        /// <summary>
        /// Creates a unique id string.
        /// </summary>
        public static string CreateUniqueID()
        {
            // Returns a new random GUID in the default hyphenated 36-character form on every call.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Sets a string userID which is non-device-specific.
        /// </summary>
        public static void CreateDeviceID()
        {
            // The id is generated only once and then reused from storage under PermData's prefixed
            // key, so it stays the same across runs until preferences are cleared.
            if (!PermData.VarExists("device_id"))
            {
                deviceGUID = CreateUniqueID();
                PermData.SetString("device_id", deviceGUID);
            }
            else
            {
                deviceGUID = PermData.GetString("device_id");
            }
            // Flushes preferences to disk at once, so a freshly created id is kept even if the app
            // stops before its next save.
            PlayerPrefs.Save();
        }


        /// <summary>
        /// Requests a locale property from the android's java platform. Pass in the propertyName you want the result for.
        /// </summary>
        public static string GetAndroidDefaultLanguageProperty(string propertyName)
        {
            // Calls Locale.getDefault() and then the named no-argument string method on the
            // result, such as getDisplayLanguage or getLanguage. This throws where Java is
            // unavailable, which GetLanguageNativeName catches.
            using (AndroidJavaClass localeClass = new AndroidJavaClass("java.util.Locale"))
            using (AndroidJavaObject defaultLocale = localeClass.CallStatic<AndroidJavaObject>("getDefault"))
            {
                string result = defaultLocale.Call<string>(propertyName);
                return result;
            }
        }

        /// <summary>
        /// Returns a language code for the device: "en", "da", "ja", "ko", "de", etc.
        /// </summary>
        public static string GetLanguageCode()
        {
            return AJavaTools.DeviceInfo.GetDeviceLocale();
        }

        private static string debugCountryCode;

        /// <summary>
        /// Debug hook to allow for debug control of the country code.
        /// By default, this is null and GetDeviceCountryCode() returns the default country code.
        /// </summary>
        public static void DebugSetDeviceCountryCode(string code)
        {
            // Null or empty clears the override. A code of any length other than 2 is ignored and
            // keeps the previous override. Otherwise the code is stored upper-case, so gb becomes
            // GB.
            if (string.IsNullOrEmpty(code))
            {
                debugCountryCode = null;
                return;
            }

            if (code.Length != 2)
            {
                return;
            }

            debugCountryCode = code.ToUpperInvariant();
        }

        /// <summary>
        /// Returns the debug country code if one is set, otherwise "US".
        /// </summary>
        public static string GetDeviceCountryCode()
        {
            if (!string.IsNullOrEmpty(debugCountryCode))
            {
                return debugCountryCode;
            }

            return "US";
        }

        /// <summary>
        /// Returns Device Language in C# Native Format (might be utf8 value). All other functions are java native strings (ascii)
        /// </summary>
        public static string GetLanguageNativeName()
        {
            try
            {
                string result = GetAndroidDefaultLanguageProperty("getDisplayLanguage");
                return result;
            }
            // any errors - just use default
            catch (System.Exception)
            {
                // The fallback is the SystemLanguage enum name, such as English.
                return Application.systemLanguage.ToString();
            }
        }

        public static string GetLanguageNameFromDevice(string srcLanguage, string destLanguage)
        {
            try
            {
                // Gives the source locale's language name in the destination locale's language.
                // With the same code for both, as GetLanguageName passes, the name comes out in
                // that language itself.
                using (AndroidJavaObject localeDestClass = new AndroidJavaObject("java.util.Locale", destLanguage))
                using (AndroidJavaObject localeSrcClass = new AndroidJavaObject("java.util.Locale", srcLanguage))
                {
                    string result = localeSrcClass.Call<string>("getDisplayLanguage", localeDestClass);

                    return result;
                }
            }
            // any errors - just use default
            catch (System.Exception)
            {
                return Application.systemLanguage.ToString();
            }
        }

        /// <summary>
        /// Returns Display Language of the operating System in native format
        /// </summary>
        public static string GetLanguageName()
        {
            string currLanguageCode = GetLanguageCode();

            return GetLanguageNameFromDevice(currLanguageCode, currLanguageCode);
        }
    }
}
