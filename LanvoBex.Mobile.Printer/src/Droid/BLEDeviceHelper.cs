/*
 * Implements the Android Bluetooth printer helper: it asks for the runtime Bluetooth permissions,
 * asks the user to turn Bluetooth on, and listens for devices found by classic Bluetooth
 * discovery. The AndroidX activity-result launchers are registered in the constructor, and their
 * callback classes finish the TaskCompletionSources that CheckBLEEnabled awaits. Permissions are
 * checked before the adapter state. Each discovered device is wrapped as a BLEPrinter, stored in
 * the base class's printer map and announced through PrinterChanged. A lifecycle observer disposes
 * the helper and clears the shared Instance when the activity is destroyed.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using LanvoBex.Mobile.Printer.Android;
using LanvoBex.Mobile.Printer.Droid.Activi.IntentContract;
using LanvoBex.Mobile.Printer.Shared;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE;

namespace LanvoBex.Mobile.Printer.Droid
{
    public class BLEDeviceHelper : LanvoBex.Mobile.Printer.BLEDeviceHelper
    {
        private FragmentActivity _activity;
        private BluetoothAdapter _bluetoothAdapter;
        /// <summary>
        /// Completed by OpenBluetoothCall or OpenBluetoolthFailed once the enable-Bluetooth
        /// activity returns.
        /// </summary>
        private TaskCompletionSource<Tuple<bool, string>> _bluetoothOpenSource;
        /// <summary>
        /// Holds only the permissions that were missing at request time; RequestPermissionCallback
        /// checks exactly these entries against the result map.
        /// </summary>
        internal List<string> _requestPermissionList = new List<string>();
        /// <summary>
        /// Must be created before StartBluetoothPermissions runs, because that method returns this
        /// task when it has to launch the request.
        /// </summary>
        private TaskCompletionSource<Tuple<bool, string>> _permissionOpenSource;
        private ActivityResultLauncher _openBluetoothLauncher;
        private ActivityResultLauncher _requestPermissionLauncher;

        private Lazy<DiscoverReceiver> _discoverReceiverLazy;

        /// <summary>
        /// Below Android 12 (API S) only fine location is requested; from API S on, the Bluetooth
        /// scan and connect permissions are added, giving three entries.
        /// </summary>
        public static readonly string[] _permissionArray = Build.VERSION.SdkInt < BuildVersionCodes.S ? new[] { global::Android.Manifest.Permission.AccessFineLocation } : new[] { global::Android.Manifest.Permission.AccessFineLocation, global::Android.Manifest.Permission.BluetoothScan, global::Android.Manifest.Permission.BluetoothConnect };

        public BLEDeviceHelper(FragmentActivity activity)
        {
            _activity = activity;
            _discoverReceiverLazy = new Lazy<DiscoverReceiver>(() => new DiscoverReceiver(this));
            activity.Lifecycle.AddObserver(new BLEDeviceObservber(this));
            _bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            // AndroidX only allows RegisterForActivityResult before the activity reaches STARTED,
            // so this helper has to be built early in the activity's life.
            _openBluetoothLauncher = _activity.RegisterForActivityResult(new OpenBluetoothContract(), new BLEContractResultCallback(this));
            _requestPermissionLauncher = _activity.RegisterForActivityResult(new ActivityResultContracts.RequestMultiplePermissions(), new RequestPermissionCallback(this));

            // Reading the Lazy here creates the one receiver instance, and
            // UnRegisterDiscoveryReceiver later reuses that same instance.
            RegisterDiscoveryReceiver();
        }

        protected override void BindDeviceHandler()
        {
        }

        public override async Task<Tuple<bool, string>> CheckBLEEnabled(CancellationToken cancellationToken = default)
        {
            // A new call cancels a permission request that is still pending, so the earlier
            // caller's await ends with cancellation instead of hanging.
            if (_permissionOpenSource != null && !_permissionOpenSource.Task.IsCompleted)
            {
                _permissionOpenSource.TrySetCanceled();
            }
            _permissionOpenSource = new TaskCompletionSource<Tuple<bool, string>>();
            cancellationToken.Register(() =>
            {
                _permissionOpenSource.TrySetCanceled();
            });
            // Returns (true, null) at once when nothing is missing; otherwise it waits until
            // RequestPermissionCallback resolves _permissionOpenSource.
            var allGranted = await StartBluetoothPermissions();
            if (allGranted.Item1)
            {
                // Permissions are granted but the adapter is off, so the system enable dialog is
                // shown and its result is awaited.
                if (!_bluetoothAdapter.IsEnabled)
                {
                    _bluetoothOpenSource = new TaskCompletionSource<Tuple<bool, string>>();
                    cancellationToken.Register(() =>
                    {
                        _bluetoothOpenSource.TrySetCanceled();
                    });
                    StartOpenBluetooth();
                    return await _bluetoothOpenSource.Task;
                }
                else
                {
                    return new Tuple<bool, string>(true, null);
                }
            }
            else
            {
                // Passes the (false, message) result from the permission step through unchanged.
                return allGranted;
            }
        }

        private Task<Tuple<bool,string>> StartBluetoothPermissions()
        {
            _requestPermissionList.Clear();
            foreach(var per in _permissionArray)
            {
                // Example: on API S with location already granted, only the scan and connect
                // permissions are added to the request list.
                if (ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, per) != (int)global::Android.Content.PM.Permission.Granted)
                {
                    _requestPermissionList.Add(per);
                }
            }
            if (_requestPermissionList.Count == 0) return Task.FromResult(new Tuple<bool, string>(true, null));
            _requestPermissionLauncher.Launch(_requestPermissionList.ToArray());
            return _permissionOpenSource.Task;
        }

        private void StartOpenBluetooth()
        {
            // The input is null because OpenBluetoothContract ignores it and always builds the
            // enable-Bluetooth intent.
            _openBluetoothLauncher.Launch(null);
        }

        internal void OpenBluetoothCall(bool open)
        {
            if (open)
            {
                // TrySetResult leaves a source that was already cancelled through the token
                // unchanged.
                _bluetoothOpenSource.TrySetResult(new Tuple<bool, string>(true, null));
            }
            else
            {
                _bluetoothOpenSource.TrySetResult(new Tuple<bool, string>(false, "打开蓝牙失败,请手动打开蓝牙"));
            }
        }

        internal void OpenBluetoolthFailed()
        {
            // Reached when the activity result is not an Abool; it reports the same failure
            // message as a refusal.
            _bluetoothOpenSource.TrySetResult(new Tuple<bool, string>(false, "打开蓝牙失败,请手动打开蓝牙"));
        }

        internal void BluetoothPermissionGranted()
        {
            _permissionOpenSource.TrySetResult(new Tuple<bool, string>(true, null));
        }

        internal void BluetoothNotGranted()
        {
            _permissionOpenSource.TrySetResult(new Tuple<bool, string>(false, "未授予蓝牙权限，无法使用蓝牙扫描和连接设备"));
        }

        public static void Init(FragmentActivity activity)
        {
            Instance = new BLEDeviceHelper(activity);
        }

        /// <summary>
        /// Called by BLEDeviceObservber on activity destroy; disposing first unregisters the
        /// receiver before the static Instance is cleared.
        /// </summary>
        public void ClearBLEDeviceHelper()
        {
            DisposeMe();
            Instance = null;
        }

        protected override void DisposeMe()
        {
            UnRegisterDiscoveryReceiver();
            base.DisposeMe();
        }

        internal void RegisterDiscoveryReceiver()
        {
            IntentFilter intentFilter = new IntentFilter(BluetoothDevice.ActionFound);
            // The receiver is registered on the application context, not the activity, and it only
            // receives ActionFound broadcasts.
            _activity.Application.RegisterReceiver(_discoverReceiverLazy.Value, intentFilter);
        }

        internal void UnRegisterDiscoveryReceiver()
        {
            // Android throws when unregistering a receiver that is not registered, so a repeated
            // dispose is absorbed here.
            try
            {
                _activity.Application.UnregisterReceiver(_discoverReceiverLazy.Value);
            }
            catch (System.Exception)
            {
            }
        }

        public override Task ScanningValidPointerDevicesAsync(CancellationToken cancellationToken = default)
        {
            // A discovery already in progress is cancelled and started again. Found devices arrive
            // later through DiscoverReceiver, so the task completes right away.
            if (_bluetoothAdapter?.IsDiscovering == true)
            {
                _bluetoothAdapter?.CancelDiscovery();
            }
            _bluetoothAdapter?.StartDiscovery();
            return Task.CompletedTask;
        }

        public override async Task<IList<BLEPointer>> GetBoundedOrConnectedDevicesAsync(CancellationToken cancellationToken = default)
        {
            // The bonded set is read on the caller's thread; when there is no adapter, an empty
            // list is used and the result is empty.
            var bounded = _bluetoothAdapter?.BondedDevices ?? new List<BluetoothDevice>();
            return await Task.Run(() =>
            {
                return bounded.Select(b => new LanvoBex.Mobile.Printer.Android.BLEPrinter(b)).Cast<BLEPointer>().ToList();
            });
        }

        public override Task StopFindServiceAsync()
        {
            _bluetoothAdapter?.CancelDiscovery();
            return Task.CompletedTask;
        }

        internal class DiscoverReceiver : BroadcastReceiver
        {
            /// <summary>
            /// Held weakly, so the application-level registration does not keep the helper
            /// reachable.
            /// </summary>
            private WeakReference<BLEDeviceHelper> _helper;

            internal DiscoverReceiver(BLEDeviceHelper helper)
            {
                _helper = new WeakReference<BLEDeviceHelper>(helper);
            }

            public override void OnReceive(Context context, Intent intent)
            {
                if (intent == null || !string.Equals(intent.Action, BluetoothDevice.ActionFound))
                {
                    return;
                }
                if (intent.GetParcelableExtra(BluetoothDevice.ExtraDevice) is BluetoothDevice device)
                {
                    // Helper is null once the weak target has been collected, and in that case the
                    // broadcast is dropped.
                    if (Helper == null) return;
                    var item = new LanvoBex.Mobile.Printer.Android.BLEPrinter(device);
                    // An entry with the same Id is removed and then stored again, so the map keeps
                    // the newest BLEPrinter wrapper. Found is raised on every broadcast, including
                    // repeats for the same device.
                    if (Helper._printers.ContainsKey(item.Id))
                    {
                        Helper._printers.TryRemove(item.Id, out _);
                    }
                    Helper._printers[item.Id] = item;
                    Helper.PrinterChanged(item, PrinterChangeState.Found);
                }
            }

            /// <summary>
            /// When the target is gone, TryGetTarget sets the out value to null, so both branches
            /// yield null in that case.
            /// </summary>
            private BLEDeviceHelper Helper => _helper.TryGetTarget(out BLEDeviceHelper helper) ? helper : helper;

        }
    }

    class BLEDeviceObservber : Java.Lang.Object, ILifecycleEventObserver
        {
            BLEDeviceHelper _helper;

            public BLEDeviceObservber(BLEDeviceHelper bLEDeviceHelper)
            {
                _helper = bLEDeviceHelper;
            }

            public void OnStateChanged(ILifecycleOwner p0, Lifecycle.Event p1)
            {
                if (p1 == Lifecycle.Event.OnDestroy)
                {
                    // Only OnDestroy is handled; every other lifecycle event is ignored.
                    _helper.ClearBLEDeviceHelper();
                }
            }
        }

        class BLEContractResultCallback : Java.Lang.Object, IActivityResultCallback
        {
            BLEDeviceHelper _helper;

            internal BLEContractResultCallback(BLEDeviceHelper helper)
            {
                _helper = helper;
            }

            public void OnActivityResult(Java.Lang.Object result)
            {
                // ParseResult always returns an Abool, which converts implicitly to bool for
                // OpenBluetoothCall.
                if (result is Abool abool)
                {
                    _helper.OpenBluetoothCall(abool);
                }
                else
                {
                    _helper.OpenBluetoolthFailed();
                }
            }
        }

        class RequestPermissionCallback : Java.Lang.Object, IActivityResultCallback
        {
            BLEDeviceHelper _helper;

            internal RequestPermissionCallback(BLEDeviceHelper helper)
            {
                _helper = helper;
            }

            public void OnActivityResult(Java.Lang.Object result)
            {
                // The result maps permission names to Java Booleans. Each requested permission
                // must be present and true. Example: with scan and connect requested and the map
                // {scan: true, connect: false}, the loop stops at connect and reports not granted.
                if(result is IMap map)
                {
                    foreach (var per in _helper._requestPermissionList)
                    {
                        if (map.ContainsKey(per))
                        {
                            if (!(map.Get(per) is Java.Lang.Boolean b) || !b.BooleanValue())
                            {
                                _helper.BluetoothNotGranted();
                                return;
                            }
                        }
                        else
                        {
                            _helper.BluetoothNotGranted();
                            return;
                        }
                    }
                    _helper.BluetoothPermissionGranted();
                }
                else _helper.BluetoothNotGranted();
            }
        }
}
namespace LanvoBex.Mobile.Printer.Droid.Activi.IntentContract
{
    public class OpenBluetoothContract : AndroidX.Activity.Result.Contract.ActivityResultContract
    {
        public override global::Android.Content.Intent CreateIntent(global::Android.Content.Context context, Java.Lang.Object input)
        {
            return new global::Android.Content.Intent(BluetoothAdapter.ActionRequestEnable);
        }

        public override Java.Lang.Object ParseResult(int resultCode, global::Android.Content.Intent intent)
        {
            // Only RESULT_OK counts as enabled, so a cancelled dialog gives false.
            bool result = resultCode == (int)global::Android.App.Result.Ok;
            return (Abool)result;
        }
    }

    /// <summary>
    /// Wraps a bool in a Java.Lang.Object, because ActivityResultContract results and callbacks
    /// only carry Java objects. The two implicit operators convert it to and from bool.
    /// </summary>
    public class Abool : Java.Lang.Object
    {
        private bool _source;
        public Abool(bool source)
        {
            _source = source;
        }

        public static implicit operator Abool(bool source)
        {
            return new Abool(source);
        }

        public static implicit operator bool(Abool abool)
        {
            return abool._source;
        }
    }
}
