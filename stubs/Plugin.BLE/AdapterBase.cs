// Stand-in for Plugin.BLE: the adapter of the stand-in device. Its radio "hears" one stand-in Bluetooth printer
// (see PrinterDevice); scanning finds it, connecting and disconnecting raise the adapter's events.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE.Abstractions
{
    public abstract class AdapterBase : IAdapter
    {
        private readonly object _lock = new object();
        private readonly List<IDevice> _discovered = new List<IDevice>();
        private readonly List<IDevice> _connected = new List<IDevice>();
        private CancellationTokenSource _scanCancellation;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        /// <summary>Never raised here: the stand-in printer does not drop its link by itself.</summary>
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionError;
        public event EventHandler ScanTimeoutElapsed;

        public bool IsScanning { get; private set; }

        public int ScanTimeout { get; set; } = 10000;

        public IReadOnlyList<IDevice> DiscoveredDevices
        {
            get { lock (_lock) return _discovered.ToList(); }
        }

        public IReadOnlyList<IDevice> ConnectedDevices
        {
            get { lock (_lock) return _connected.ToList(); }
        }

        /// <summary>The devices in radio range of this adapter.</summary>
        protected abstract IEnumerable<IDevice> DevicesInRange();

        /// <summary>Runs until the scan timeout, a stop or the token; each device in range is reported once.</summary>
        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default)
        {
            if (IsScanning)
                return;

            _scanCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            var token = _scanCancellation.Token;
            IsScanning = true;
            try
            {
                lock (_lock) _discovered.Clear();
                foreach (var device in DevicesInRange())
                {
                    if (token.IsCancellationRequested)
                        break;
                    if (serviceUuids != null && serviceUuids.Length > 0 && !(device is PrinterDevice printer && serviceUuids.Contains(printer.ServiceId)))
                        continue;
                    if (deviceFilter != null && !deviceFilter(device))
                        continue;
                    lock (_lock) _discovered.Add(device);
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }

                try
                {
                    await Task.Delay(ScanTimeout, token);
                    ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
                }
                catch (TaskCanceledException)
                {
                }
            }
            finally
            {
                IsScanning = false;
            }
        }

        public Task StopScanningForDevicesAsync()
        {
            _scanCancellation?.Cancel();
            return Task.CompletedTask;
        }

        public async Task ConnectToDeviceAsync(IDevice device, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default)
        {
            if (device == null)
                throw new ArgumentNullException(nameof(device));
            cancellationToken.ThrowIfCancellationRequested();

            if (!(device is PrinterDevice printer) || !DevicesInRange().Contains(device))
            {
                var error = "device is out of range";
                DeviceConnectionError?.Invoke(this, new DeviceErrorEventArgs { Device = device, ErrorMessage = error });
                throw new DeviceConnectionException(device.Id, device.Name, error);
            }

            if (printer.State == DeviceState.Connected)
                return;

            printer.State = DeviceState.Connecting;
            await Task.Yield();
            printer.State = DeviceState.Connected;
            lock (_lock) _connected.Add(printer);
            Console.WriteLine("[bluetooth] connected " + printer.Name);
            DeviceConnected?.Invoke(this, new DeviceEventArgs { Device = printer });
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            if (device is PrinterDevice printer && printer.State != DeviceState.Disconnected)
            {
                printer.State = DeviceState.Disconnected;
                lock (_lock) _connected.Remove(printer);
                Console.WriteLine("[bluetooth] disconnected " + printer.Name);
                DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = printer });
            }
            return Task.CompletedTask;
        }

        /// <summary>The stand-in keeps no pairings, so these are the devices connected now.</summary>
        public IReadOnlyList<IDevice> GetSystemConnectedOrPairedDevices(Guid[] services = null) => ConnectedDevices;
    }
}
