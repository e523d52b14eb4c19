// Stand-in for Android.Content.PM.ApplicationInfo: what the system knows of the installed app: its flags (the
// stand-in device runs a release build: not debuggable).
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ApplicationInfoFlags
    {
        None = 0,
        System = 1,
        Debuggable = 2,
        HasCode = 4
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public ApplicationInfoFlags Flags { get; set; } = ApplicationInfoFlags.HasCode;

        public string PackageName { get; set; }
    }
}
