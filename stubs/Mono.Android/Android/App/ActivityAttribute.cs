// Stand-in for Android.App.ActivityAttribute: the manifest entry of an activity; the host starts the one marked
// MainLauncher and shows its Label.
using System;
using Android.Content.PM;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;
        public LaunchMode LaunchMode { get; set; }
        /// <summary>The activity's Java class name in the manifest.</summary>
        public string Name { get; set; }
        public string TaskAffinity { get; set; }
        public bool Exported { get; set; }
    }
}
