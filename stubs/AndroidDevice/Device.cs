// Stand-in for the Android device under the game's AJavaTools and ANotificationManager facades:
// the installed build's properties and package version, the device id, storage, locale, the share
// sheet, local notifications and Google Cloud Messaging. It reports this machine: the properties
// come from android.properties beside the program, and an environment variable of the same name
// overrides a line there. No app takes a share, no notification is shown and, with no Google
// account, GCM registration gives no token.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AndroidDevice
{
    public static class Device
    {
        private static Dictionary<string, string> fileProperties;

        public static string GetProperty(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (value != null)
                return value;
            LoadProperties();
            fileProperties.TryGetValue(name, out value);
            return value;
        }

        public static IDictionary<string, string> GetProperties()
        {
            LoadProperties();
            var all = new Dictionary<string, string>();
            foreach (string name in fileProperties.Keys)
                all[name] = GetProperty(name);
            return all;
        }

        // Java properties lines: name=value, '#' or '!' starts a comment.
        private static void LoadProperties()
        {
            if (fileProperties != null)
                return;
            fileProperties = new Dictionary<string, string>();
            string path = Path.Combine(AppContext.BaseDirectory, "android.properties");
            if (!File.Exists(path))
                return;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!' || eq <= 0)
                    continue;
                fileProperties[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        // The installed package's version, kept beside the build properties.
        public static int VersionCode
        {
            get
            {
                int code;
                int.TryParse(GetProperty("versionCode"), out code);
                return code;
            }
        }

        public static string VersionName
        {
            get { return GetProperty("versionName") ?? string.Empty; }
        }

        // Stable for this machine and user, as ANDROID_ID is for a device.
        public static string AndroidId
        {
            get
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty).ToLowerInvariant();
                }
            }
        }

        public static string ExternalStorageDirectory
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile); }
        }

        public static long GetFreeSpace(string path)
        {
            return new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace;
        }

        // The device's language code ("en", "de", ...); a machine with no culture set reads as English.
        public static string Language
        {
            get
            {
                string code = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                return code == "iv" ? "en" : code;
            }
        }

        public static readonly List<string> SharedFiles = new List<string>();

        public static void Share(string path, string title, string text)
        {
            SharedFiles.Add(path);
        }

        public static bool NotificationsEnabled = true;

        public static readonly SortedList<DateTime, string> ScheduledNotifications = new SortedList<DateTime, string>();

        public static void ScheduleNotification(DateTime at, string message)
        {
            while (ScheduledNotifications.ContainsKey(at))
                at = at.AddTicks(1);
            ScheduledNotifications.Add(at, message);
        }

        public static string RegisterWithGcm()
        {
            return null;
        }
    }
}
