/*
 * Stores every value as DESEncrypt text in PlayerPrefs. Numbers are converted with the invariant
 * culture, so the text reads back the same on any locale. The instance methods are thin wrappers
 * over the static ones with fixed defaults.
 */
using System.Globalization;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>PlayerPrefs with values stored encrypted by DESEncrypt.</summary>
    public class CryptoPrefs
    {
        private static void Set(string key, string value)
        {
            PlayerPrefs.SetString(key, DESEncrypt.encrypt(value));
        }

        private static string Get(string key)
        {
            // A missing key gives null, which each getter turns into its default.
            return PlayerPrefs.HasKey(key) ? DESEncrypt.decrypt(PlayerPrefs.GetString(key)) : null;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s = Get(key);
            // A stored value that is not an integer, or that fails to decrypt, makes this throw
            // rather than return the default.
            return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            // "R" keeps enough digits for the float to parse back unchanged, so 0.1f is read back
            // as exactly 0.1f.
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string s = Get(key);
            return s == null ? defaultValue : float.Parse(s, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key) ?? defaultValue;
        }

        /// <summary>
        /// Keys are not encrypted, so these work on the same plain keys that Set uses.
        /// </summary>
        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public static void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }

        public void SetAppInt(string key, int value) { SetInt(key, value); }
        public void SetAppFloat(string key, float value) { SetFloat(key, value); }
        public void SetAppStr(string key, string value) { SetString(key, value); }
        public int GetAppInt(string key) { return GetInt(key, 0); }
        public float GetAppFloat(string key) { return GetFloat(key, 0f); }
        public string GetAppStr(string key) { return GetString(key, string.Empty); }
    }
}
