/*
 * Lists Bluetooth printers and connects to the one the user picks. The constructor fetches bound
 * or connected devices once into MatchedPrinters, then starts a scan. Scan events arrive through
 * PrintersChanged and update FoundedPrinters on the main thread. Picking a printer switches
 * PrinterHelper's current printer and then raises PrinterConnected. Disposing stops the scan and
 * unsubscribes the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Printer;
using LanvoBex.Mobile.Printer.Shared;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Printer
{
    /// <summary>
    /// 返回无人打印机列表
    /// </summary>
    public class PrinterListViewModel : ViewModelBase
    {
        /// <summary>
        /// Read from the shared PrinterHelper singleton, so it reflects whichever printer was last
        /// switched to anywhere in the app.
        /// </summary>
        public BLEPointer CurrentPointer => PrinterHelper.Instance.CurrentPrinter;

        /// <summary>
        /// Raised only after ChangePrinterAsync completes without throwing.
        /// </summary>
        public Action<BLEPointer> PrinterConnected { get; set; }

        /// <summary>
        /// 已绑定的打印机列表。
        /// 一般，至多绑定一台打印机。扫描也扫描一台打印机，就算绑定多于 1 台打印机，也只取绑定的第一台打印机
        /// Android 版，是直接取得已绑定的打印机 如果没有绑定任何打印机，就返回空列表 如果绑定了，就返回只有一台打印机
        /// iOS 版，是对正在连接中的打印机，调用它的扫描服务，如果能扫描到此打印机（即表示已连接中），就加入此列表。
        /// 如果没有绑定任何打印机，也没有已连接的打印机，那么就返回空列表。
        /// 如果绑定不为 null ，现在没有连接的指针打印机，那么就返回只有一台绑定的打印机
        /// 如果绑定不为 null ，现在有连接的指针打印机，那么就会把扫描到此打印机返回
        /// </summary>
        public ObservableRangeCollection<BLEPointer> MatchedPrinters { get; } = new ObservableRangeCollection<BLEPointer>();

        /// <summary>
        /// 扫描到的打印机列表，可能包含已绑定的打印机、没有绑定的打印机
        /// </summary>
        public ObservableRangeCollection<BLEPointer> FoundedPrinters { get; } = new ObservableRangeCollection<BLEPointer>();

        public PrinterListViewModel()
        {
            // This is fire-and-forget, so the constructor returns before any printers are listed.
            FindPrintersAsync();
        }

        private async void FindPrintersAsync()
        {

            // 开始扫描打印机
            try
            {
                // Subscribing before the scan starts lets PointersChanged receive devices found
                // while ScanningValidPointerDevicesAsync runs.
                BLEDeviceHelper.Instance.PrintersChanged += PointersChanged;
                var connectedPrinters = await BLEDeviceHelper.Instance.GetBoundedOrConnectedDevicesAsync();
                if (connectedPrinters != null)
                {
                    MatchedPrinters.AddRange(connectedPrinters);
                }

                await BLEDeviceHelper.Instance.ScanningValidPointerDevicesAsync();
            }
            catch (Exception)
            {
                // Any failure in the lookup or the scan start ends here with a single toast.
                DialogService.Toast("获取蓝牙打印机失败！请检查蓝牙是否开启.");
            }
        }

        private void PointersChanged(object sender, PrinterArgs arg)
        {
            // Both collections feed the UI, so changes are marshalled to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (arg.ChangeState == PrinterChangeState.Relieved)
                {
                    // Removal matches on Id, not reference, because the event carries its own
                    // printer instance.
                    var printerToRemove = FoundedPrinters.Where(item => arg.Printer.Id == item.Id).FirstOrDefault();
                    if (printerToRemove != null)
                    {
                        FoundedPrinters.Remove(printerToRemove);
                    }
                }
                if (arg.ChangeState == PrinterChangeState.Found)
                {
                    // Found printers are appended as they arrive, and MatchedPrinters is not
                    // touched here.
                    FoundedPrinters.Add(arg.Printer);
                }
            });
        }

        public ICommand PointerSelectCommand => new Command<BLEPointer>(async (BLEPointer pointer) =>
        {
            // The using disposes the loading dialog even if Toast throws, and Hide below closes it
            // on the normal path.
            using var dialog = DialogService.Loading("正在连接设备");
            try
            {
                await PrinterHelper.Instance.ChangePrinterAsync(pointer);
                PrinterConnected?.Invoke(pointer);
            }
            catch (Exception e)
            {
                // The toast shows the printer name and the exception message, and PrinterConnected
                // is not raised.
                DialogService.Toast("无法连接设备：" + pointer.PrinterName + ", 原因:" + e.Message);
            }
            dialog.Hide();
        });

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // StopFindServiceAsync is async void, so Dispose returns before the scan has
                // stopped.
                StopFindServiceAsync();
            }
            base.Dispose(disposing);
        }
        private async void StopFindServiceAsync()
        {
            // Errors while stopping are swallowed, so the handler below is still removed.
            await BLEDeviceHelper.Instance.StopFindServiceAsync().IgnoreExceptionAsync();
            BLEDeviceHelper.Instance.PrintersChanged -= PointersChanged;
        }
    }
}
