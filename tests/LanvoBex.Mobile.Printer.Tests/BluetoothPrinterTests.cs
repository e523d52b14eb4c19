using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AndroidX.Fragment.App;
using Xunit;

namespace LanvoBex.Mobile.Printer.Tests
{
    /// <summary>
    /// Job 16 on Android: the printer helper finds the paired Bluetooth printer (the device's stand-in printer) and a
    /// print job's bytes reach it.
    /// </summary>
    public class BluetoothPrinterTests : IDisposable
    {
        private readonly string _dataDir = Path.Combine(Path.GetTempPath(), "lanvobex-printer-" + Guid.NewGuid().ToString("N"));

        public BluetoothPrinterTests()
        {
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", _dataDir);
            Environment.SetEnvironmentVariable("LANVOBEX_PRINTER", "Test-Printer");
            Droid.BLEDeviceHelper.Init(new FragmentActivity());
        }

        public void Dispose()
        {
            ((Droid.BLEDeviceHelper)BLEDeviceHelper.Instance)?.ClearBLEDeviceHelper();
            if (Directory.Exists(_dataDir)) Directory.Delete(_dataDir, true);
        }

        [Fact]
        public async Task PrintJobBytesReachThePairedPrinterInOrder()
        {
            var printer = Assert.Single(await BLEDeviceHelper.Instance.GetBoundedOrConnectedDevicesAsync());
            Assert.Equal("Test-Printer", printer.PrinterName);

            // The first write connects.
            await printer.WriteAsync(new byte[] { 0x1B, 0x40 });
            await printer.WriteAsync(new byte[] { 0x41, 0x42, 0x0A });

            Assert.True(printer.IsConnected);
            Assert.Equal(new byte[] { 0x1B, 0x40, 0x41, 0x42, 0x0A }, File.ReadAllBytes(Path.Combine(_dataDir, "printers", "Test-Printer.bin")));
            await printer.CloseAsync();
            Assert.False(printer.IsConnected);
        }

        [Fact]
        public async Task WriteHasSentItsBytesInOrderWhenItReturns()
        {
            var printer = Assert.Single(await BLEDeviceHelper.Instance.GetBoundedOrConnectedDevicesAsync());
            printer.Write(new byte[] { 0x1B, 0x40 });
            printer.Write(new byte[] { 0x41, 0x42, 0x0A });

            Assert.Equal(new byte[] { 0x1B, 0x40, 0x41, 0x42, 0x0A }, File.ReadAllBytes(Path.Combine(_dataDir, "printers", "Test-Printer.bin")));
            await printer.CloseAsync();
        }

        [Fact]
        public async Task ScanReportsTheFoundPrinter()
        {
            var bonded = (await BLEDeviceHelper.Instance.GetBoundedOrConnectedDevicesAsync()).Single();
            var changed = new TaskCompletionSource<PrinterArgs>();
            BLEDeviceHelper.Instance.PrintersChanged += (sender, args) => changed.TrySetResult(args);

            await BLEDeviceHelper.Instance.ScanningValidPointerDevicesAsync();

            var found = await changed.Task.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal(PrinterChangeState.Found, found.ChangeState);
            Assert.Equal(bonded.Id, found.Printer.Id);
        }
    }
}
