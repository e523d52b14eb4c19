/*
 * Keeps a single app-wide Bluetooth printer connection and sends ESC/POS bytes to it.
 * PostPrint(data) stores the bytes as pending, releases the current printer and checks that
 * Bluetooth is on. It then opens the print page if a printer is still set, otherwise the printer
 * list page. ChangePrinterAsync connects the chosen printer, writes initialization commands and
 * hooks its events, then opens the print page when data is pending. StartPrintAsync writes the
 * pending bytes and clears them. A disconnect or an error status releases the printer.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ESCPOS_NET;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Utilities;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Views.Printer;
using LanvoBex.Mobile.Printer;
using LanvoBex.Mobile.Printer.Shared;
using Plugin.Permissions;
using Polly;
using Acr.UserDialogs;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class PrinterHelper
    {
        /// <summary>
        /// Lazy defers construction until first use and makes it thread-safe. The private
        /// constructor leaves Instance as the only way to get the helper.
        /// </summary>
        private static readonly Lazy<PrinterHelper> _printerHelperLazy = new Lazy<PrinterHelper>(() => new PrinterHelper());
        private readonly object _printerLock = new object();
        /// <summary>
        /// Marked volatile so that threads raising printer events see the latest value set or
        /// cleared by the release methods.
        /// </summary>
        private volatile BLEPointer _currentPrinter;
        /// <summary>
        /// Bytes waiting for a printer. PostPrint(byte[]) sets them and StartPrintAsync writes and
        /// clears them. ChangePrinterAsync uses them to decide whether to open the print page.
        /// </summary>
        private byte[] _pendingData;

        public static PrinterHelper Instance => _printerHelperLazy.Value;

        private PrinterHelper()
        {
        }

        public BLEPointer CurrentPrinter
        {
            get => _currentPrinter;
            private set => _currentPrinter = value;
        }

        public async Task ChangePrinterAsync(BLEPointer printer)
        {
            // The printer is connected first, so the initialization commands below go over a live
            // connection.
            if (!printer.IsConnected)
                await printer.ConnectPointerAsync();

            // Only the Disconnected handler is removed from the previous printer here.
            if (CurrentPrinter != null)
                CurrentPrinter.Disconnected -= CurrentPrinter_Disconnected;

            CurrentPrinter = printer;

            //执行初始化指令
            await InitPrinterasync(printer);

            CurrentPrinter.Disconnected += CurrentPrinter_Disconnected;
            CurrentPrinter.StatusChanged += CurrentPrinter_StatusChanged;

            // When data was posted before a printer was chosen, the print page opens after a 100
            // ms pause.
            if (_pendingData != null)
            {
                await Task.Delay(100);
                await OpenPrintPageAsync();
            }
        }

        public EventHandler<ESCPOS_NET.PrinterStatusEventArgs> PrinterStatusChanged;
        private void CurrentPrinter_StatusChanged(object sender, EventArgs e)
        {
            var userDialog = UserDialogs.Instance;
            // Only arguments reporting IsInErrorState true release the printer and raise
            // PrinterStatusChanged. False or unknown states are ignored.
            if (e is ESCPOS_NET.PrinterStatusEventArgs)
            {
                var args = e as ESCPOS_NET.PrinterStatusEventArgs;
                if (args.IsInErrorState.HasValue)
                {
                    if (args.IsInErrorState.Value == true)
                    {
                        ReleasePrinter();
                        PrinterStatusChanged?.Invoke(this, args);
                    }
                }
            }
        }

        Task AlertBluetoothNotOpen()
        {
            var userDialog = UserDialogs.Instance;
            return userDialog.AlertAsync(new AlertConfig()
            {
                Title = "提示",
                Message = "未检测到蓝牙开启，请您先开启蓝牙设备."
            });
        }

        private async Task InitPrinterasync(BLEPointer printer)
        {
            // The synchronous Write runs on a thread-pool thread.
            await Task.Run(() =>
            {
                var epson = new ESCPOS_NET.Emitters.EPSON();
                var data = ByteSplicer.Combine(
                     epson.SetLineSpacingInDots(2),
                    epson.Initialize()
                    );

                printer.Write(data);
            });
        }


        /// <summary>
        /// 开始连接流程，这个方法不处理业务数据
        /// </summary>
        public async void PostPrint()
        {
            if (CurrentPrinter != null)
            {
                await ReleasePrinterAsync();
            }
            // When the Bluetooth check yields null, Bluetooth is treated as enabled and the flow
            // carries on.
            bool isenabled = (await BLEDeviceHelper.Instance.CheckBLEEnabled().IgnoreExceptionAsync(true))?.Item1 ?? true;
            if (!isenabled)
            {
                await AlertBluetoothNotOpen();
                return;
            }
            if (CurrentPrinter != null)
            {
                await OpenPrintPageAsync();
                return;
            }

            await OpenSelectPriterPageAsync();
        }

        /// <summary>
        /// The data stays pending until StartPrintAsync writes it; it is cleared once written.
        /// </summary>
        public async void PostPrint(byte[] data)
        {
            // Replaces any earlier pending bytes that were not yet written.
            _pendingData = data;
            PostPrint();
        }

        private async Task OpenPrintPageAsync()
        {
            await NavigationHelper.PushPopupAsync(new PrintDataPage());
        }
        public async Task OpenSelectPriterPageAsync()
        {
            await NavigationHelper.PushPageAsync(() => new PrinterListPage());
        }

        private void CurrentPrinter_Disconnected(object sender, EventArgs e)
        {
            ReleasePrinter();
        }

        public void ReleasePrinter()
        {
            // The lock makes unhooking and starting the close one step per caller. CloseAsync is
            // started but not awaited.
            lock (_printerLock)
            {
                var printer = _currentPrinter;
                if (printer != null)
                {
                    printer.Disconnected -= CurrentPrinter_Disconnected;
                    printer.StatusChanged -= CurrentPrinter_StatusChanged;
                }
                printer?.CloseAsync();
            }

            Interlocked.CompareExchange(ref _currentPrinter, null, _currentPrinter);
        }

        private async Task ReleasePrinterAsync()
        {
            if (CurrentPrinter != null)
            {
                // Close failures are ignored, so the field below is cleared either way.
                await CurrentPrinter.CloseAsync().IgnoreExceptionAsync();
            }

            Interlocked.CompareExchange(ref _currentPrinter, null, _currentPrinter);
        }

        public async Task<bool> StartPrintAsync(CancellationToken cancellationToken = default)
        {
            // Assumes CurrentPrinter is set whenever data is pending. With no pending data nothing
            // is written and true is still returned.
            if (_pendingData != null)
            {
                await CurrentPrinter.WriteAsync(_pendingData);
                _pendingData = null;
            }

            return true;
        }

        public Task CancelPrintAsync()
        {
            return Task.CompletedTask;
        }

        public static byte[] GeneratePrintData(Action<ByteArrayBuilder, BaseCommandEmitter> action)
        {
            // The caller's action appends commands to the builder through the shared EPSON
            // emitter. The accumulated bytes are then returned as one array.
            var epson = EPSON.Instance;
            var builder = new ByteArrayBuilder();
            action(builder, epson);

            return builder.ToArray();
        }
    }
}
