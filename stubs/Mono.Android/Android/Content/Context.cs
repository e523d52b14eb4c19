// Stand-in for Android.Content.Context: what an activity is to the platform (Forms.Init takes one). Through it the
// app registers broadcast receivers, which the system calls on the main thread when a matching broadcast is sent
// (e.g. a Bluetooth device found), checks the permissions it holds, finds its folders (under the device's storage:
// the folder LANVOBEX_APPDATA names, as Xamarin.Essentials' FileSystem), its resources, its shared preferences,
// the content resolver and the package manager, and starts system screens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        protected Context()
        {
        }

        /// <summary>A context bound from a Java library (the handle names it).</summary>
        protected Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static readonly object ReceiversLock = new object();
        private static readonly List<(BroadcastReceiver Receiver, IntentFilter Filter, Context Context)> Receivers =
            new List<(BroadcastReceiver, IntentFilter, Context)>();

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (ReceiversLock) Receivers.Add((receiver, filter, this));
            return null;
        }

        /// <summary>Delivers the intent to the receivers registered for its action (on the main thread).</summary>
        public virtual void SendBroadcast(Intent intent) => DeliverBroadcast(intent);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (ReceiversLock)
            {
                if (Receivers.RemoveAll(r => r.Receiver == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
            }
        }

        /// <summary>The device's storage for this app: the folder LANVOBEX_APPDATA names, else one under the
        /// user's local application data (the same folder Xamarin.Essentials' FileSystem.AppDataDirectory uses).</summary>
        internal static string StorageRoot
        {
            get
            {
                var dir = System.Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "LanvoBex");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        internal static Java.IO.File Folder(params string[] parts)
        {
            var path = Path.Combine(new[] { StorageRoot }.Concat(parts.Where(p => !string.IsNullOrEmpty(p))).ToArray());
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public const string LocationService = "location";

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public const string WindowService = "window";
        public const string ActivityService = "activity";
        public const string InputMethodService = "input_method";

        /// <summary>A system service by name (location, window, activity and input-method services), or null.</summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == LocationService ? Android.Locations.LocationManager.Instance
            : name == WindowService ? Android.Views.WindowManager.Instance
            : name == ActivityService ? Android.App.ActivityManager.Instance
            : name == InputMethodService ? Android.Views.InputMethods.InputMethodManager.Instance
            : (Java.Lang.Object)null;

        public virtual Resources Resources => Resources.System;

        /// <summary>The files the app carries in its package.</summary>
        public virtual AssetManager Assets => Resources.Assets;

        /// <summary>A string of the app's resources.</summary>
        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        /// <summary>The app's package: the name of the assembly that holds its application (or this context).</summary>
        public virtual string PackageName => Android.App.Application.Context.GetType().Assembly.GetName().Name.ToLowerInvariant();

        public virtual PackageManager PackageManager => PackageManager.Instance;

        /// <summary>What the system knows of the app.</summary>
        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = PackageName };

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Java.IO.File FilesDir => Folder();

        public virtual Java.IO.File CacheDir => Folder("cache");

        public virtual Java.IO.File ExternalCacheDir => Folder("external", "cache");

        /// <summary>The app's folder on the shared storage, for files of a type (e.g. Environment.DirectoryPictures).</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type) => Folder("external", "files", type);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        /// <summary>Starts the screen that handles the intent (a system screen on this device).</summary>
        public virtual void StartActivity(Intent intent) => Android.App.SystemActivities.StartActivity(intent);

        public virtual Permission CheckSelfPermission(string permission) =>
            Android.App.SystemActivities.IsGranted(permission) ? Permission.Granted : Permission.Denied;

        /// <summary>The system sends a broadcast: each receiver whose filter matches hears it on the main thread
        /// (at once where the device runs no main looper).</summary>
        internal static void DeliverBroadcast(Intent intent)
        {
            (BroadcastReceiver Receiver, IntentFilter Filter, Context Context)[] targets;
            lock (ReceiversLock) targets = Receivers.Where(r => r.Filter.Matches(intent)).ToArray();
            foreach (var target in targets)
            {
                void Deliver() => target.Receiver.OnReceive(target.Context, intent);
                if (Looper.MainLooper != null) new Handler(Looper.MainLooper).Post(Deliver);
                else Deliver();
            }
        }
    }
}
