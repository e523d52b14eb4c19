/*
 * Wraps an Android Bluetooth device as a printer that talks over an RFCOMM socket. The constructor
 * derives a Guid Id from the MAC address. ConnectPointerAsync opens the socket on a pool thread,
 * then wraps the input stream in a BinaryReader and raises the connect event. WriteAsync connects
 * on demand before writing and flushing. CloseAsync raises disconnect, closes the streams and
 * socket while swallowing errors, and clears the socket so the next connect builds a new one.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Java.Util;
using LanvoBex.Mobile.Printer.Shared;

namespace LanvoBex.Mobile.Printer.Android;


public class BLEPrinter : BLEPointer
{
    /// <summary>
    /// Service record UUID passed to CreateRfcommSocketToServiceRecord when the socket is created.
    /// </summary>
    private static readonly UUID SerialUUID = UUID.FromString("00001101-0000-1000-8000-00805f9b34fb");

    private BluetoothSocket? _bluetoothSocket;
    private Stream? _inputStream;
    private Stream? _outputStream;

    public BLEPrinter(BluetoothDevice device) : base(device.Name)
    {
        this.Device = device;
        this.Id = ParseDeviceId();
        this.Address = device.Address;
    }

    public override Guid Id { get; }
    private BluetoothDevice Device { get; }

    public override async Task ConnectPointerAsync(CancellationToken cancellationToken = default)
    {
        await Task.Run(async () =>
        {
            if (IsConnected) return;
            try
            {
                // Reused across connect attempts until CloseAsync or a failed connect sets it to null.
                _bluetoothSocket ??= Device.CreateRfcommSocketToServiceRecord(SerialUUID);
                // Discovery is stopped before Connect, which blocks until the link is up or
                // throws.
                await BLEDeviceHelper.Instance.StopFindServiceAsync();
                _bluetoothSocket?.Connect();
                _inputStream = _bluetoothSocket?.InputStream;
                _outputStream = _bluetoothSocket?.OutputStream;
            }
            catch (Exception e)
            {
                try
                {
                    _bluetoothSocket?.Close();
                }
                catch
                {
                    // ignored
                }
                // Cleared so the next attempt creates a new socket rather than reusing a closed
                // one.
                _bluetoothSocket = null;
                throw e;
            }
        }, cancellationToken);

        // Runs after the task finishes; the input stream is assumed set because Connect did not
        // throw.
        Reader = new BinaryReader(_inputStream!);

        InvokeConnect(false);
    }

    private Guid ParseDeviceId()
    {
        byte[] buffer = new byte[16];
        string macWithoutColons = this.Device.Address.Replace(":", "");

        // Takes every second index and parses two hex digits there, so "AA:BB:CC:DD:EE:FF" becomes
        // six bytes AA BB CC DD EE FF.
        var data = Enumerable.Range(0, macWithoutColons.Length)
            .Where(x => x % 2 == 0)
            .Select(x => Convert.ToByte(macWithoutColons.Substring(x, 2), 16))
            .ToArray();

        // The bytes fill indexes 10 to 15, which Guid keeps in order, so the Id reads
        // 00000000-0000-0000-0000-AABBCCDDEEFF.
        data.CopyTo(buffer, 10);
        return new Guid(buffer);
    }

    public override async Task WriteAsync(byte[] bytes)
    {
        await Task.Run(async () =>
        {
            if (!IsConnected)
            {
                // Writing to a disconnected printer first opens the connection.
                await ConnectPointerAsync();
            }

            _outputStream!.WriteAsync(bytes, 0, bytes.Length).Wait();
            _outputStream.FlushAsync().Wait();
        });
    }

    protected override void OverridableDispose()
    {
        Device?.Dispose();
        base.OverridableDispose();
    }

    public override Task CloseAsync()
    {
        try
        {
            if (IsConnected)
            {
                InvokeDisconnect();
            }

            try
            {
                _outputStream?.Flush();
            }
            catch
            {
                // ignored
            }
            _inputStream?.CloseQuitly();
            _outputStream?.CloseQuitly();
            _bluetoothSocket?.Close();
            _bluetoothSocket = null;
        }
        catch
        {
            // ignored
        }

        return Task.CompletedTask;
    }
}
