// Stand-in for Android.Bluetooth.BluetoothAdapter: the device's Bluetooth radio (on). One Bluetooth printer is
// paired with the device and in range (see BluetoothDevice): it is among the bonded devices, and a discovery
// finds it and broadcasts it (BluetoothDevice.ActionFound).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionRequestEnable = "android.bluetooth.adapter.action.REQUEST_ENABLE";

        private static readonly Lazy<BluetoothAdapter> _defaultAdapter = new Lazy<BluetoothAdapter>(() => new BluetoothAdapter());
        /// <summary>Counts discoveries started and cancelled, so a cancelled one reports nothing more.</summary>
        private int _discovery;

        private BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter => _defaultAdapter.Value;

        public bool IsEnabled { get; internal set; } = true;

        public bool IsDiscovering { get; private set; }

        /// <summary>The paired devices; none while Bluetooth is off.</summary>
        public ICollection<BluetoothDevice> BondedDevices =>
            IsEnabled ? new List<BluetoothDevice> { BluetoothDevice.Printer() } : new List<BluetoothDevice>();

        public bool StartDiscovery()
        {
            if (!IsEnabled) return false;
            var discovery = Interlocked.Increment(ref _discovery);
            IsDiscovering = true;
            Task.Run(() =>
            {
                if (Volatile.Read(ref _discovery) != discovery) return;
                var found = new Intent(BluetoothDevice.ActionFound);
                found.Extras[BluetoothDevice.ExtraDevice] = BluetoothDevice.Printer();
                Context.DeliverBroadcast(found);
                if (Volatile.Read(ref _discovery) == discovery) IsDiscovering = false;
            });
            return true;
        }

        public bool CancelDiscovery()
        {
            Interlocked.Increment(ref _discovery);
            IsDiscovering = false;
            return true;
        }
    }
}
