/*
 * Runtime checks for a debuggable build and for a process tracer. The first reads the application
 * flags; the second reads the process status file under /proc.
 */
using Android.Content;
using Android.Content.PM;
using Android.Util;
using System.IO;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public static class DEDebugHelper
    {
        /// <summary>
        /// Logs the masked Debuggable bit (0 when absent) and returns true only when the flag is
        /// set. A null context or ApplicationInfo yields false, because the lifted comparison with
        /// null is false.
        /// </summary>
        private static bool IsDebuggable(Context context)
        {
            Log.Debug("DEDebugHelper" , "IsDebuggable: " + ((int)(context?.ApplicationInfo?.Flags & ApplicationInfoFlags.Debuggable).GetValueOrDefault()).ToString());
            return (context?.ApplicationInfo?.Flags & ApplicationInfoFlags.Debuggable) == ApplicationInfoFlags.Debuggable;
        }

        public static async Task CheckDynamicInjectOrDebug(this Context context)
        {
        }

        /// <summary>
        /// Scans this process's kernel status file line by line and parses the text after the first
        /// colon of the matching line. Any non-zero number returns true; for example, 1234 returns
        /// true and 0 does not. An unparsable value or no matching line keeps scanning to the end
        /// and returns false.
        /// </summary>
        private static async Task<bool> CheckDynamicInject(this Context context)
        {
            var statusPath = $"/proc/{Android.OS.Process.MyPid()}/status";
            using (StreamReader reader = new(statusPath))
            {
                while (!reader.EndOfStream)
                {
                    string? line = await reader.ReadLineAsync();
                    if (!string.IsNullOrEmpty(line) && line.Contains("TracePid"))
                    {
                        string[] split = line.Split(":");
                        if (split.Length > 1)
                        {
                            if (int.TryParse(split[1].Trim(), out int pid))
                            {
                                if (pid != 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
    }
}
