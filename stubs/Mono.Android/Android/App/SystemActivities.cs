// Stand-in for the system's own screens that an app starts for a result: the permission prompt and the prompt to
// turn Bluetooth on; and the one it starts on its own: the dialer. Each shows a dialog (Android.App.AlertDialog,
// answered on the text screen) and hands the answer back. The permissions granted are kept for as long as the app
// runs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Bluetooth;
using Android.Content;

namespace Android.App
{
    internal static class SystemActivities
    {
        private static readonly object GrantsLock = new object();
        private static readonly HashSet<string> Granted = new HashSet<string>();

        internal static bool IsGranted(string permission)
        {
            lock (GrantsLock) return Granted.Contains(permission);
        }

        /// <summary>Asks the user for the permissions not yet granted; done gets, for each permission, whether it is
        /// granted (Permission values).</summary>
        internal static void RequestPermissions(string[] permissions, Action<int[]> done)
        {
            int[] Results() => permissions.Select(p => IsGranted(p) ? (int)Android.Content.PM.Permission.Granted : (int)Android.Content.PM.Permission.Denied).ToArray();
            var asked = permissions.Where(p => !IsGranted(p)).Distinct().ToArray();
            if (asked.Length == 0)
            {
                done(Results());
                return;
            }
            var dialog = new AlertDialog
            {
                Message = "Allow the app to use " + string.Join(", ", asked.Select(p => p.Substring(p.LastIndexOf('.') + 1))) + "?",
                PositiveText = "Allow",
                NegativeText = "Don't allow"
            };
            dialog.PositiveClicked = () =>
            {
                lock (GrantsLock) Granted.UnionWith(asked);
                done(Results());
            };
            dialog.NegativeClicked = () => done(Results());
            dialog.Cancelled = () => done(Results());
            dialog.Show();
        }

        /// <summary>The system screen that handles the intent, or null.</summary>
        internal static ComponentName Resolve(Intent intent)
        {
            switch (intent?.Action)
            {
                case Intent.ActionDial: return new ComponentName("com.android.dialer", "com.android.dialer.DialtactsActivity");
                case BluetoothAdapter.ActionRequestEnable: return new ComponentName("com.android.settings", "com.android.settings.bluetooth.RequestPermissionActivity");
                default: return null;
            }
        }

        /// <summary>Starts the system screen that handles the intent: the dialer shows the number it was given.</summary>
        internal static void StartActivity(Intent intent)
        {
            if (intent?.Component != null)
            {
                StartAppActivity(intent);
                return;
            }
            if (intent?.Action == Intent.ActionView && intent.Type == "application/vnd.android.package-archive")
            {
                // The package installer: it shows the package and installs it when the user agrees.
                var package = intent.Data?.ToString();
                Console.WriteLine("[installer] " + package);
                var installer = new AlertDialog { Title = "Package installer", Message = "Install this update?\n" + package, PositiveText = "Install", NegativeText = "Cancel" };
                installer.PositiveClicked = () => Console.WriteLine("[installer] installed " + package);
                installer.Show();
                return;
            }
            if (intent?.Action != Intent.ActionDial)
                throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent?.Action + " }");
            var number = intent.Data?.ToString() ?? "";
            if (number.StartsWith("tel:")) number = System.Uri.UnescapeDataString(number.Substring(4));
            new AlertDialog { Title = "Phone", Message = number, PositiveText = "Close" }.Show();
        }

        /// <summary>Starts the system screen that handles the intent; done gets its result code and data.</summary>
        internal static void StartActivityForResult(Intent intent, Action<Result, Intent> done)
        {
            if (intent?.Action != BluetoothAdapter.ActionRequestEnable)
                throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent?.Action + " }");
            var adapter = BluetoothAdapter.DefaultAdapter;
            if (adapter.IsEnabled)
            {
                done(Result.Ok, null);
                return;
            }
            var dialog = new AlertDialog
            {
                Message = "An app wants to turn on Bluetooth.",
                PositiveText = "Allow",
                NegativeText = "Deny"
            };
            dialog.PositiveClicked = () =>
            {
                adapter.IsEnabled = true;
                done(Result.Ok, null);
            };
            dialog.NegativeClicked = () => done(Result.Canceled, null);
            dialog.Cancelled = () => done(Result.Canceled, null);
            dialog.Show();
        }

        /// <summary>Starts the activity an explicit intent names (by its Java name, or its class name): the system
        /// creates it with the intent and takes it through its lifecycle on the main thread; when it finishes, it is
        /// taken down.</summary>
        private static void StartAppActivity(Intent intent)
        {
            var name = intent.Component.ClassName;
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract &&
                    (string.Equals((Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)) as ActivityAttribute)?.Name, name, StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)))
                ?? throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Component.PackageName + "/" + name + "}");
            void Start()
            {
                var activity = (Activity)Activator.CreateInstance(type);
                activity.Intent = intent;
                activity.Finishing += (s, e) =>
                {
                    activity.PerformPause();
                    activity.PerformStop();
                    activity.PerformDestroy();
                };
                activity.PerformCreate(null);
                if (activity.IsFinishing) return;
                activity.PerformStart();
                activity.PerformResume();
            }
            if (Android.OS.Looper.MainLooper != null) new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(Start);
            else Start();
        }
    }
}
