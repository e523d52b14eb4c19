/*
 * Backs the page shown after an order is submitted. It displays the number, type, creator, time
 * and amounts the caller sets, and offers commands to show the branch's payment QR code, close,
 * open the order detail and print. The order service is chosen once, on first use, from IsLocal,
 * so IsLocal must be set before any command that needs it runs. For a bill saved on the device,
 * ReadNumberAfterUpload listens to the sync's upload steps and fills OrderNumber once the upload
 * reports back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace LanvoBex.Mobile.Core.ViewModels.Sales
{
    public class SubmitSucceedViewModel : ViewModelBase
    {
        private readonly IBaseDataService _service;
        private string _orderNumber;
        private string _orderType;
        private string _orderCreator;
        /// <summary>
        /// Until the caller sets OrderTime, the page shows the time at which this view model was
        /// built.
        /// </summary>
        private DateTime _orderTime = DateTime.Now;
        private decimal _orderAmount;
        private decimal _costDiscountAmount;
        private decimal? _deliveryCost;
        private ISedoOrderService _orderService;
        private string _receivedQRCodePath;
        private string _successMessage;

        public SubmitSucceedViewModel()
        {
            // The base data service is resolved once here and is used only for the QR code query.
            _service = this.GetService<IBaseDataService>();
        }

        /// <summary>
        /// The service is cached on first read, so changing IsLocal afterwards does not switch it.
        /// </summary>
        private ISedoOrderService OrderService => _orderService ??= !IsLocal ? new SedoOrderService() : new LocalSedoOrderService();
        public ID Id { get; set; }
        public string OrderNumber
        {
            get => _orderNumber;
            set => SetProperty(ref _orderNumber, value);
        }

        public string OrderType
        {
            get => _orderType;
            set => SetProperty(ref _orderType, value);
        }

        /// <summary>
        /// 进销售订单配送成本
        /// </summary>
        public decimal? DeliveryCost
        {
            get => _deliveryCost;
            set => SetProperty(ref _deliveryCost, value);
        }

        /// <summary>
        /// 成本折扣
        /// </summary>
        public decimal CostDiscountAmount
        {
            get => _costDiscountAmount;
            set => SetProperty(ref _costDiscountAmount, value);
        }

        public string OrderCreator
        {
            get => _orderCreator;
            set => SetProperty(ref _orderCreator, value);
        }

        public DateTime OrderTime
        {
            get => _orderTime;
            set => SetProperty(ref _orderTime, value);
        }

        public decimal OrderAmount
        {
            get => _orderAmount;
            set => SetProperty(ref _orderAmount, value);
        }
        public long CompBranchId { get; set; }
        public string ReceivedQRCodePath
        {
            get => _receivedQRCodePath;
            set => SetProperty(ref _receivedQRCodePath, value);
        }
        public string ReceivedQRCodeName { get; set; }
        public bool IsLocal { get; set; }
        public string SuccessMessage
        {
            get => _successMessage;
            set => SetProperty(ref _successMessage, value);
        }

        /// <summary>
        /// Nothing caches this; each read asks FunctionalAuthHelper again for the print function
        /// right.
        /// </summary>
        public bool IsPrintGranted=>FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Print);

        /// <summary>
        /// The QR code is queried again on every run. If that leaves no path, a toast is shown and
        /// no page opens.
        /// </summary>
        public ICommand ViewRecivedQRCodeCommand => new AsyncCommand(async () =>
        {
            await QueryReceivedBarCodeAsync(CompBranchId);
            if (string.IsNullOrEmpty(ReceivedQRCodePath))
            {
                DialogService.Toast("暂无收款码，请联系管理员设置");
                return;
            }
            await NavigationHelper.PushPageAsync(() => new QRCodeReceivedPage(ReceivedQRCodePath, ReceivedQRCodeName));
        });

        public ICommand CloseCommand => new Xamarin.Forms.Command(async () =>
        {
            await NavigationHelper.PopPageAsync();
        });

        public ICommand ViewDetailCommand => new Xamarin.Forms.Command(async () =>
        {
            // In landscape the detail page is pushed with two extra flags. In portrait,
            // RemovePageToRoot runs after the push, so it acts on a stack that already holds the
            // detail page.
            if (DeviceHelper.isLandscape())
            {
                await NavigationHelper.PushPageAsync(CreateDetailPage, true, true);
            }
            else
            {
                await NavigationHelper.PushPageAsync(CreateDetailPage);
                NavigationHelper.RemovePageToRoot(int.MaxValue, 1);
            }
        });

        public ICommand PrintCommand => new AsyncCommand(async () =>
        {
            // The id is resolved for the SedoOrder module before printing, and the same id is
            // later written to the print log.
            var id = await Id.GetLatestIdAsync(OfflineModule.SedoOrder);
            var dialog = DialogService.Loading("正在获取打印数据");
            try
            {
                // Print data are queried for that id, turned into printer bytes under a title, and
                // posted to the printer.
                var bytes = await (await OrderService.QueryPrintDatasAsync(id)).GeneratePrintDataAsync("提单");
                PrinterHelper.Instance.PostPrint(bytes);
            }
            catch (Exception ex)
            {

                // Errors while fetching or printing are shown as a toast; the loading dialog is
                // then hidden and no print log is written.
                DialogService.Toast(GetMessageForHttpException(ex));
                dialog.Hide();
                return;
            }
            dialog.Hide();
            // The log is written only when fetching and printing threw nothing.
            await OrderService.CreatePrintLogAsync(new Data.Request.Bills.BillPrintLogDto
            {
                Ids = new List<long>() { id }
            });
        });

        /// <summary>
        /// A bill saved on the device has no number until its upload has kept the server's answer;
        /// the number is read then, by the id the bill has since.
        /// </summary>
        public void ReadNumberAfterUpload() => SyncLite.Instance.AddEvent<UploadStep>(OnUploadStep);

        private void OnUploadStep(UploadStep step)
        {
            // Steps from other modules and the Start action are ignored, so any later step of the
            // bill upload triggers the read.
            if (step.UploadModule != UploadModule.Sedo || step.UploadAction == UploadAction.Start) return;
            // The upload reports under the event lock; the bill is read from the UI thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Removing the handler first stops further upload steps from queuing another read.
                SyncLite.Instance.RemoveEvent<UploadStep>(OnUploadStep);
                // OrderNumber becomes null when no detail is found for Id.
                OrderNumber = (await OrderService.GetSedoDetailAsync(Id))?.OrderNum;
            });
        }

        private async Task QueryReceivedBarCodeAsync(long branchId)
        {
            var receivedQRCodeDto = await _service.QueryReceivedQRCodeAsync(branchId).IgnoreExceptionAsync();
            // When the query gives null, ReceivedQRCodePath and ReceivedQRCodeName keep their
            // earlier values.
            if (receivedQRCodeDto == null)
            {
                return;
            }

            // A local file from GetPath is used when it exists on disk; otherwise the DTO's
            // FullCollectionCodePath is used.
            var path = receivedQRCodeDto.GetPath();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                ReceivedQRCodePath = receivedQRCodeDto.FullCollectionCodePath;
            }
            else
            {
                ReceivedQRCodePath = path;
            }
            ReceivedQRCodeName = receivedQRCodeDto.Name;
        }

        private Page CreateDetailPage()
        {
            // Id is converted explicitly to long and passed to the detail page together with
            // IsLocal.
            return new SedoDetailPage(IsLocal,(long) Id);
        }
    }
}
