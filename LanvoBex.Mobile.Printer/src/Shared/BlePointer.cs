/*
 * Wraps one Bluetooth LE device as a printer on top of BasePrinter, using the shared adapter from
 * BLEDeviceHelper. The constructor subscribes to adapter-wide connection events, and each handler
 * filters by device Id. ConnectPointerAsync starts a connect, waits on a completion source that
 * the DeviceConnected handler resolves, and then scans the device's services for a readable and a
 * writable characteristic. WriteAsync connects on demand and sends bytes through the writable
 * characteristic, in 20-byte pieces unless on Android with a short payload. Disconnect events,
 * CloseAsync and disposal stop the read loop and raise disconnect notifications.
 */
using ESCPOS_NET;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Trace = Plugin.BLE.Abstractions.Trace;

namespace LanvoBex.Mobile.Printer.Shared
{
    public class BLEPointer : BasePrinter
    {
        /// <summary>
        /// A new source is made for each connect attempt. Adapter_DeviceConnected resolves it, the
        /// connection-error handler faults it, and the caller's token or the next attempt cancels
        /// it.
        /// </summary>
        private TaskCompletionSource<bool> _connectCompletionSource; //连接完成
        private const string PrintServiceString = "49535343-fe7d-4ae5-8fa9-9fafd205e455"; //安卓，苹果 打印服务
        private const string PrintServiceStringSec = "0000fee7-0000-1000-8000-00805f9b34fb"; //windows 打印服务
        private Guid _printService; //打印服务ID
        private Guid _printServiceSec;
        /// <summary>
        /// Size of each piece that WriteAsync sends, and the lowest value RequestMtuAsync returns.
        /// </summary>
        private const int DefaultMtu = 20;
        private const int MaxMtu = 512;
        /// <summary>
        /// On Android, payloads up to this length are written in a single call.
        /// </summary>
        private int _mtu = DefaultMtu;
        private const string CharacteristicReadString = "49535343-1e4d-4bd9-ba61-23c647249616";
        private const string CharacteristicWriteString = "49535343-8841-43f4-a8d4-ecbe34729bb3";
        private Guid _readGuid;
        private Guid _writeGuid;
        private IDevice _bleDevice;
        /// <summary>
        /// Token for service discovery; it is cancelled on dispose.
        /// </summary>
        private CancellationTokenSource _serverTokenSource;
        private ICharacteristic _read;
        private ICharacteristic _write;
        private CancellationTokenSource _readTokenSource;
        private CancellationTokenSource _writeTokenSource;

        /// <summary>
        /// Reads the wrapped device, so this needs _bleDevice to be set; disposal clears it.
        /// </summary>
        public virtual Guid Id => _bleDevice.Id;

        public string Address { get; protected set; }

        /// <summary>
        /// Only the name reaches BasePrinter; the device, GUIDs and adapter handlers stay unset.
        /// </summary>
        public BLEPointer(string name) : base(name)
        {
        }

        /// <summary>
        /// The handlers are attached to the shared adapter, so this instance hears events for every
        /// device; that is why each handler compares Ids.
        /// </summary>
        public BLEPointer(IDevice bleDevice) : base(bleDevice.Name)
        {
            Guid.TryParse(BLEPointer.PrintServiceString, out _printServiceSec);
            Guid.TryParse(BLEPointer.PrintServiceStringSec, out _printService);
            Guid.TryParse(BLEPointer.CharacteristicReadString, out _readGuid);
            Guid.TryParse(BLEPointer.CharacteristicWriteString, out _writeGuid);
            _bleDevice = bleDevice;
            _serverTokenSource = new CancellationTokenSource();
            RegisterHandler();
            Init();
        }

        private void Init()
        {
            // Attaches an empty handler to the library's global trace hook, so its messages are
            // dropped; each instance adds one more handler.
            Trace.TraceImplementation += (s, obj) =>
            {
            };
        }

        private void RegisterHandler()
        {
            // DeviceConnectionError exists only on AdapterBase, so it is subscribed only when the
            // adapter is of that type.
            if (BLEDeviceHelper.Instance.Adapter is AdapterBase adapter)
                adapter.DeviceConnectionError += AdapterBase_DeviceConnectionError;
            BLEDeviceHelper.Instance.Adapter.DeviceConnectionLost += AdapterBase_DeviceConnectionLost;
            BLEDeviceHelper.Instance.Adapter.DeviceConnected += Adapter_DeviceConnected;
            BLEDeviceHelper.Instance.Adapter.DeviceDisconnected += Adapter_DeviceDisconnected;
        }

        #region Adapter Events
        /// <summary>
        /// Stops the read loop before notifying, so no read is queued after listeners learn of the
        /// disconnect.
        /// </summary>
        private void Adapter_DeviceDisconnected(object sender, DeviceEventArgs e)
        {
            if (e.Device.Id == _bleDevice.Id)
            {
                this.CancelReadAndWrite();
                this.InvokeDisconnect();
            }
        }

        private void Adapter_DeviceConnected(object sender, DeviceEventArgs arg)
        {
            if (arg?.Device?.Id == _bleDevice.Id)
            {
                // Without a live attempt the event is ignored. A finished attempt leaves its
                // source set, so a later reconnect of this device (Android uses autoConnect) still
                // calls InvokeConnect, and TrySetResult then does nothing.
                if (_connectCompletionSource == null || _connectCompletionSource.Task.IsCanceled)
                {
                    return;
                }
                this.InvokeConnect(false);
                _connectCompletionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Asks for 512 first and halves after each failure: 512, 256, 128, 64, 32. It stops at the
        /// first size the device accepts. If 32 also fails, mtu becomes 16, the loop ends and 20 is
        /// returned. Wait blocks a pool thread, and the bare catch absorbs the AggregateException
        /// it throws.
        /// </summary>
        private async Task<int> RequestMtuAsync()
        {
            return await Task.Run(() =>
            {
                var mtu = MaxMtu;
                while (mtu > BLEPointer.DefaultMtu)
                {
                    try
                    {
                        _bleDevice.RequestMtuAsync(mtu).Wait();
                        break;
                    }
                    catch
                    {
                    }
                    mtu /= 2;
                }
                return mtu > BLEPointer.DefaultMtu ? mtu : BLEPointer.DefaultMtu;
            });
        }

        /// <summary>
        /// Raises the disconnect notification for this device only.
        /// </summary>
        private void AdapterBase_DeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            if (e?.Device?.Id == _bleDevice.Id)
            {
                this.InvokeDisconnect();
            }
        }

        private void AdapterBase_DeviceConnectionError(object sender, DeviceErrorEventArgs e)
        {
            if (_bleDevice?.Id == e?.Device?.Id)
            {
                // Faults the pending attempt, so the ConnectPointerAsync awaiting it throws.
                _connectCompletionSource.TrySetException(new Exception());
            }
        }
        #endregion

        public virtual async Task ConnectPointerAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                // Cancels any earlier pending attempt, so its awaiter stops with a cancellation,
                // before the field is replaced.
                _connectCompletionSource?.TrySetCanceled();
                _connectCompletionSource = new TaskCompletionSource<bool>();
                // The callback reads the field when it fires, so it cancels whichever attempt is
                // current at that moment.
                cancellationToken.Register(() =>
                {
                    _connectCompletionSource.TrySetCanceled();
                });
                // On Android the connect uses autoConnect and forces the LE transport.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await BLEDeviceHelper.Instance.Adapter.ConnectToDeviceAsync(_bleDevice, new ConnectParameters(autoConnect: true, forceBleTransport: true), cancellationToken);
                }
                else
                {
                    await BLEDeviceHelper.Instance.Adapter.ConnectToDeviceAsync(_bleDevice, cancellationToken: cancellationToken);
                }
                // The connect call returning is not enough. This waits for the matching
                // DeviceConnected event, a connection error, or cancellation.
                await _connectCompletionSource.Task;
                // Discovery runs after the connect notification, so a discovery failure is thrown
                // after listeners already saw a connect.
                await FindPrinterServiceAsync();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Walks the services in order and takes the first readable characteristic as read and the
        /// first writable one as write. The fixed GUID fields are not consulted. Because of the
        /// else-if, a characteristic with both flags fills read when read is empty. Example: a
        /// device with one read-write characteristic ends with read set, write null, and the
        /// exception below. Only write is required; read may remain null.
        /// </summary>
        private async Task FindPrinterServiceAsync()
        {
            try
            {
                var services = await _bleDevice.GetServicesAsync(_serverTokenSource.Token);
                if (services != null)
                {
                    // Clearing first means a failed scan leaves no characteristic from an earlier
                    // connection.
                    _read = null;
                    _write = null;
                    ICharacteristic read = null;
                    ICharacteristic write = null;
                    foreach (var s in services)
                    {
                        var characteristics = await s.GetCharacteristicsAsync();
                        if (characteristics != null)
                        {
                            foreach (var c in characteristics)
                            {
                                if (read == null && c.CanRead)
                                {
                                    read = c;
                                }
                                else if (write == null && c.CanWrite)
                                {
                                    write = c;
                                }
                            }
                        }
                        if (read != null && write != null) break;
                    }
                    if (write == null)
                    {
                        throw new Exception("can not get write characteristics");
                    }
                    _read = read;
                    _write = write;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Disconnects only while IsConnected, but always stops the read loop. All exceptions are
        /// swallowed, so WriteAsync's error path and disposal can call it without failing.
        /// </summary>
        public virtual async Task CloseAsync()
        {
            try
            {
                if (IsConnected)
                {
                    if (_bleDevice != null)
                    {
                        await BLEDeviceHelper.Instance.Adapter.DisconnectDeviceAsync(_bleDevice);
                    }
                    this.InvokeDisconnect();
                }
                this.CancelReadAndWrite();
            }
            catch
            {
            }
        }

        public virtual async Task WriteAsync(byte[] bytes)
        {
            await Task.Run(async () =>
            {
                if (!this.IsConnected)
                {
                    await ConnectPointerAsync();
                }
                try
                {
                    // A single write happens only on Android when the payload fits _mtu. Every
                    // other case is split into pieces.
                    if (!(Device.RuntimePlatform == Device.Android && bytes.Length <= _mtu))
                    {
                        var mtu = Device.RuntimePlatform == Device.Android ? _mtu : DefaultMtu;
                        byte[] buf = new byte[DefaultMtu];
                        MemoryStream byteBuffer = new MemoryStream(bytes);
                        int readLength;
                        // Example: 45 bytes are sent as 20, 20 and 5. A full piece reuses buf,
                        // while the last short piece is copied into an array of exact length.
                        while ((readLength = byteBuffer.Read(buf, 0, buf.Length)) > 0)
                        {
                            byte[] realBuffer;
                            if (readLength == buf.Length)
                            {
                                realBuffer = buf;
                            }
                            else
                            {
                                realBuffer = new byte[readLength];
                                Array.Copy(buf, realBuffer, readLength);
                            }
                            // Each piece is awaited before the next Read overwrites buf.
                            _write.WriteAsync(realBuffer).Wait();
                        }
                    }
                    else
                    {
                        var isSend = await _write.WriteAsync(bytes);
                    }
                }
                catch (Exception)
                {
                    // Any write failure closes the connection, then rethrows the original
                    // exception to the caller.
                    await CloseAsync();
                    throw;
                }
            });

        }

        public override void Write(byte[] bytes)
        {
            // Waits for the write so calls stay in order and errors reach the caller.
            WriteAsync(bytes).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Background loop that blocks on one ReadAsync per pass, queues the returned bytes into
        /// ReadBuffer and signals DataAvailable. Exceptions inside the try are swallowed and the
        /// loop goes straight to the next read.
        /// </summary>
        private void BeginReadAndWriteTask()
        {
            if (_read != null)
            {
                _readTokenSource = new CancellationTokenSource();
                _ = Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        if (_readTokenSource.IsCancellationRequested)
                            return;
                        try
                        {
                            var task = _read.ReadAsync();
                            task.Wait();
                            var buffer = task.Result;
                            if (buffer != null)
                            {
                                foreach (var b in buffer)
                                {
                                    ReadBuffer.Enqueue(b);
                                }
                                this.DataAvailable();
                            }
                        }
                        catch { }
                    }
                }, _readTokenSource.Token);
            }
        }

        /// <summary>
        /// Each source is cancelled and cleared only if it is still live, so later calls do
        /// nothing.
        /// </summary>
        private void CancelReadAndWrite()
        {
            if (_readTokenSource != null && !_readTokenSource.IsCancellationRequested)
            {
                _readTokenSource.Cancel();
                _readTokenSource = null;
            }
            if (_writeTokenSource != null && !_writeTokenSource.IsCancellationRequested)
            {
                _writeTokenSource.Cancel();
                _writeTokenSource = null;
            }
        }

        /// <summary>
        /// Base disposal runs first. The remaining steps run only after CloseAsync completes, so
        /// the adapter handlers stay attached until then.
        /// </summary>
        protected override async void OverridableDispose()
        {
            base.OverridableDispose();
            await CloseAsync();
            _serverTokenSource.Cancel();
            BLEDeviceHelper.Instance.Adapter.DeviceConnectionLost -= AdapterBase_DeviceConnectionLost;
            BLEDeviceHelper.Instance.Adapter.DeviceConnected -= Adapter_DeviceConnected;
            BLEDeviceHelper.Instance.Adapter.DeviceDisconnected -= Adapter_DeviceDisconnected;
            _bleDevice = null;
        }
    }

    /// <summary>
    /// Carries a connection error message that is fixed at construction.
    /// </summary>
    public class ConnectErrorEventArgs : EventArgs
    {
        public ConnectErrorEventArgs(string error)
        {
            ErrorMessage = error;
        }

        public string ErrorMessage { get; }
    }
}
