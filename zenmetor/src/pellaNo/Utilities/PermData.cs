/*
 * Wraps PlayerPrefs so every key is stored with the blperm_ prefix, keeping these values apart
 * from unprefixed keys. Getters return PlayerPrefs defaults (0, 0 or an empty string) for missing
 * keys, so VarExists is the way to tell absence from a stored zero. Nothing here saves preferences
 * to disk.
 */
using UnityEngine;

namespace pellaNo.Utilities
{
    public class PermData
    {
        private const string PermDataPrefix = "blperm_";

        /// <summary>
        /// Checks to see if a varName is set.
        /// </summary>
        public static bool VarExists(string varName)
        {
            return PlayerPrefs.HasKey(PermDataPrefix + varName);
        }

        public static void SetUInt(string varName, uint val)
        {
            // The uint is stored as an int with the same bits, so 4294967295 is stored as -1, and
            // GetUInt casts it back to 4294967295.
            PlayerPrefs.SetInt(PermDataPrefix + varName, (int) val);
        }

        public static void SetInt(string varName, int val)
        {
            PlayerPrefs.SetInt(PermDataPrefix + varName, val);
        }

        public static void SetFloat(string varName, float val)
        {
            PlayerPrefs.SetFloat(PermDataPrefix + varName, val);
        }

        public static void SetString(string varName, string val)
        {
            PlayerPrefs.SetString(PermDataPrefix + varName, val);
        }

        public static string GetString(string varName)
        {
            return PlayerPrefs.GetString(PermDataPrefix + varName);
        }

        public static uint GetUInt(string varName)
        {
            return (uint) PlayerPrefs.GetInt(PermDataPrefix + varName);
        }

        public static int GetInt(string varName)
        {
            return PlayerPrefs.GetInt(PermDataPrefix + varName);
        }

        public static float GetFloat(string varName)
        {
            return PlayerPrefs.GetFloat(PermDataPrefix + varName);
        }
    }
}
