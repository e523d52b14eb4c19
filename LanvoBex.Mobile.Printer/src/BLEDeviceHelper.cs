using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Printer.Shared;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;

namespace LanvoBex.Mobile.Printer
{
    /// <summary>
    /// Finds the printers the device can reach and tells PrintersChanged as they come and go. Each platform supplies
    /// its own helper through Instance (on Android, Droid.BLEDeviceHelper.Init).
    /// </summary>
    public abstract class BLEDeviceHelper
    {
        /// <summary>
        /// The printers found so far, by Id.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, BLEPointer> _printers = new ConcurrentDictionary<Guid, BLEPointer>();

        protected BLEDeviceHelper()
        {
            BindDeviceHandler();
        }

        public static BLEDeviceHelper Instance { get; protected set; }

        /// <summary>
        /// The BLE adapter that BLE printers connect through.
        /// </summary>
        public IAdapter Adapter => CrossBluetoothLE.Current.Adapter;

        public event EventHandler<PrinterArgs> PrintersChanged;

        /// <summary>
        /// Hooks the helper to the platform's device events; called once, on construction.
        /// </summary>
        protected abstract void BindDeviceHandler();

        /// <summary>
        /// (true, null) when Bluetooth can be used, else (false, a message for the user).
        /// </summary>
        public abstract Task<Tuple<bool, string>> CheckBLEEnabled(CancellationToken cancellationToken = default);

        public abstract Task ScanningValidPointerDevicesAsync(CancellationToken cancellationToken = default);

        public abstract Task<IList<BLEPointer>> GetBoundedOrConnectedDevicesAsync(CancellationToken cancellationToken = default);

        public abstract Task StopFindServiceAsync();

        protected void PrinterChanged(BLEPointer printer, PrinterChangeState changeState)
        {
            PrintersChanged?.Invoke(this, new PrinterArgs(printer, changeState));
        }

        /// <summary>
        /// Forgets the printers found so far.
        /// </summary>
        protected virtual void DisposeMe()
        {
            _printers.Clear();
        }
    }
}
