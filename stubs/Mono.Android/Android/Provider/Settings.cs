// Stand-in for Android.Provider.Settings: the device's system settings (this device takes its time from the network)
// and its secure settings (ANDROID_ID: 64 random bits made when the device's storage is first used, kept there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Global
        {
            public const string AutoTime = "auto_time";
            public const string AutoTimeZone = "auto_time_zone";

            private static readonly Dictionary<string, int> Values = new Dictionary<string, int>
            {
                [AutoTime] = 1,
                [AutoTimeZone] = 1
            };

            public static int GetInt(ContentResolver cr, string name, int def) =>
                Values.TryGetValue(name, out var value) ? value : def;
        }

        public static class Secure
        {
            public const string AndroidId = "android_id";

            private static readonly object Lock = new object();

            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                lock (Lock)
                {
                    var path = Path.Combine(Context.Folder("system").Path, "android_id");
                    if (!File.Exists(path))
                        File.WriteAllText(path, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                    return File.ReadAllText(path).Trim();
                }
            }
        }
    }
}
