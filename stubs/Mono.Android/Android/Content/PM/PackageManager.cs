// Stand-in for Android.Content.PM.PackageManager and Android.Content.ComponentName: which installed screen handles
// an intent (on this device, the system screens of Android.App.SystemActivities).
namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        internal static PackageManager Instance { get; } = new PackageManager();
    }
}

namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) : base(pkg + "/" + cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }
}
