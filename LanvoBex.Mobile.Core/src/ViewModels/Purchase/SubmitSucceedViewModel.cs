/*
 * Backs the screen shown after an order is submitted. It displays the order's summary fields and
 * offers commands to view the branch's payment QR code, open the order detail, print the order and
 * close. The order service is chosen from IsLocal on first use, so IsLocal must be set before
 * printing. Id and CompBranchId must be set before the detail and QR-code commands run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class SubmitSucceedViewModel : ViewModelBase
    {
        string _orderNumber;
        string _orderType;
        string _orderCreator;
        DateTime _orderTime = DateTime.Now;
        decimal _orderAmount;
        string _receivedQrCodePath;
        private readonly IBaseDataService _service;
        private ISaleOrderService _orderService;

        /// <summary>
        /// The service is created on first access and then cached, so changing IsLocal afterwards
        /// does not change which service is used.
        /// </summary>
        private ISaleOrderService OrderService => _orderService ?? (_orderService = IsLocal ? new LocalSaleOrderService() : (ISaleOrderService)new SaleOrderService());

        string _successMessage = "下单";

        public SubmitSucceedViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        /// <summary>
        /// 销售订单id
        /// </summary>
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
            get => _receivedQrCodePath;
            set => SetProperty(ref _receivedQrCodePath, value);
        }

        /// <summary>
        /// 收款码名称
        /// </summary>
        public string ReceivedQRCodeName { get; set; }

        public bool IsLocal { get; set; }

        public string SuccessMessage
        {
            get => _successMessage;
            set => SetProperty(ref _successMessage, value);
        }

        /// <summary>
        /// The permission is looked up on every read rather than captured at construction.
        /// </summary>
        public bool IsPrintGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Order.Function.Print);

        #region Command

        /// <summary>
        /// Each read of this property creates a new command object, as do the other command
        /// properties below.
        /// </summary>
        public ICommand ViewRecivedQRCodeCommand =>
            new AsyncCommand(async () =>
            {
                // The QR code is fetched again on every tap. If the fetch yields nothing, the path
                // keeps its previous value, and an empty path shows the toast instead of opening
                // the page.
                await QueryReceivedBarCodeAsync(CompBranchId);

                if (String.IsNullOrEmpty(ReceivedQRCodePath))
                {
                    DialogService.Toast(
                        "暂无收款码，请联系管理员设置", ToastPosition.Bottom);
                    return;
                }

                await NavigationHelper.PushPageAsync(() => new QRCodeReceivedPage(ReceivedQRCodePath, ReceivedQRCodeName));
            });

        public ICommand CloseCommand => new Command(async () =>
        {
            if (DeviceHelper.isLandscape())
            {
                //双屏横屏模式
                await NavigationHelper.PopPageAsync();
            }
            else
            {
                await NavigationHelper.PopPageAsync();
            }
        });

        public ICommand ViewDetailCommand => new Command(
            async () =>
            {
                Page Xfx()
                {
                    var order = new OrderDetailPage(IsLocal, Id);
                    return order;
                }

                // Both branches push the same detail page and differ only in the last flag. In
                // portrait mode, the stack is then trimmed with RemovePageToRoot.
                if (DeviceHelper.isLandscape())
                {
                    // 在根页面堆栈中

                    await NavigationHelper.PushPageAsync(Xfx, true, true);
                }
                else
                {
                    await NavigationHelper.PushPageAsync(Xfx, true, false);
                    NavigationHelper.RemovePageToRoot(int.MaxValue, 1);
                }
            });

        public ICommand PrintCommand => new Command(async () =>
        {
            // The id is resolved before the loading dialog appears, and the same resolved id is
            // used both to fetch print data and to write the print log.
            var id = await ((ID)Id).GetLatestIdAsync(Data.Enums.OfflineModule.SaleOrder);
            var dialog = DialogService.Loading("正在获取打印数据");
            try
            {
                var saleOrderPrintInfo = await OrderService.QueryPrintDatasAsync(id);
                var printData = await saleOrderPrintInfo.GeneratePrintDataAsync("销售订单");
                PrinterHelper.Instance.PostPrint(printData);
            }
            catch (Exception e)
            {
                // A failure while fetching or generating print data ends the command here, so no
                // print log is written.
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
                dialog.Hide();
                return;
            }

            // After a successful print the loading dialog is hidden and the print log is written.
            dialog.Hide();
            // An exception from this call is shown as a toast.
            try
            {
                await OrderService.CreatePrintLogAsync(new BillPrintLogDto { Ids = new List<long> { id } });
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e), ToastPosition.Bottom);
            }
        });

        #endregion

        async Task QueryReceivedBarCodeAsync(long branchId)

        {
            // A failed query is ignored, and a null result leaves both QR-code properties
            // unchanged.
            var result = await _service.QueryReceivedQRCodeAsync(branchId).IgnoreExceptionAsync(true);
            if (result == null) return;
            var fileName = result.GetPath();
            // The path from GetPath is used when it names an existing file; otherwise
            // FullCollectionCodePath is used. For example, an empty GetPath result or a missing
            // file yields FullCollectionCodePath.
            if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                ReceivedQRCodePath = result.FullCollectionCodePath;
            else
                ReceivedQRCodePath = fileName;

            ReceivedQRCodeName = result.Name;
        }
    }
}
