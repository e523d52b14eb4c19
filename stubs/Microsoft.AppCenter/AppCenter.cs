// Stand-in for Microsoft.AppCenter (with .Analytics and .Crashes): events and errors are kept in a local log
// file, appcenter.log under the app data folder (LANVOBEX_APPDATA, else a folder under local application data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly object FileLock = new object();

        /// <summary>Starts the given services (typeof(Analytics), typeof(Crashes)); nothing is recorded before.</summary>
        public static void Start(string appSecret, params Type[] services)
        {
            lock (FileLock)
            {
                foreach (var service in services ?? Array.Empty<Type>())
                    Started.Add(service);
            }
            Log("start", string.Join(",", Started.Select(s => s.Name)), null);
        }

        internal static HashSet<Type> Started { get; } = new HashSet<Type>();

        internal static bool IsStarted(Type service)
        {
            lock (FileLock) return Started.Contains(service);
        }

        internal static void Log(string kind, string text, IDictionary<string, string> properties)
        {
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + kind + "\t" + Escape(text);
            if (properties != null)
                line += "\t" + string.Join("; ", properties.Select(p => p.Key + "=" + Escape(p.Value)));
            lock (FileLock)
                File.AppendAllText(LogPath, line + Environment.NewLine);
        }

        private static string Escape(string value) =>
            (value ?? string.Empty).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");

        private static string LogPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "appcenter.log");
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (AppCenter.IsStarted(typeof(Analytics)))
                AppCenter.Log("event", name, properties);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (exception != null && AppCenter.IsStarted(typeof(Crashes)))
                AppCenter.Log("error", exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace, properties);
        }
    }
}
