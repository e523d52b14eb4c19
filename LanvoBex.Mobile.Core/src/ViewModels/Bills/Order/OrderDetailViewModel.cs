/*
 * Shows one sales order's detail and keeps it current. The constructor picks a local or remote
 * order service, starts `LoadAsync` and subscribes to upload steps. `LoadAsync` resolves the
 * order's latest id, fetches the detail, fills missing product photo URLs from local product
 * records, and then has `SetValues` copy the result into bindable properties. A completed order
 * upload reloads the same order. `CancelActivities` removes that subscription. The status and
 * print commands both work from the cached `_orderDetailResult`, so they do nothing until a load
 * has succeeded.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order
{
    public class OrderDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved when the view model is created; it is used only to look up local product
        /// records for missing photo URLs.
        /// </summary>
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        /// <summary>
        /// `isLocal` fixes which service handles loading, print queries and print logs for this
        /// view model's lifetime. `LoadAsync` is `async void`, so the constructor returns before
        /// any data arrives and the properties keep their defaults until `SetValues` runs.
        /// </summary>
        public OrderDetailViewModel(bool isLocal, ID orderId)
        {
            _orderId = orderId;
            _orderService = isLocal ? new LocalSaleOrderService() : new SaleOrderService();
            LoadAsync(orderId);
            SyncLite.Instance.AddEvent<UploadStep>(OnUploadStepChange);
        }

        /// <summary>
        /// Only steps whose module is `Order` and whose action is `Completed` reload. Every other
        /// step is ignored.
        /// </summary>
        private void OnUploadStepChange(UploadStep step)
        {
            if (step.UploadModule == UploadModule.Order && step.UploadAction == DataSync.Costant.UploadAction.Completed)
            {
                // Reloads from the id given to the constructor; `LoadAsync` resolves the latest id
                // from it again each time.
                LoadAsync(_orderId);
            }
        }

        public override void CancelActivities()
        {
            // Unsubscribes the upload handler added in the constructor, so a closed page's view
            // model neither stays alive nor reloads after later uploads.
            SyncLite.Instance.RemoveEvent<UploadStep>(OnUploadStepChange);
            base.CancelActivities();
        }

        /// <summary>
        /// Stays null until a load returns a detail. Both commands check it and return early while
        /// it is null.
        /// </summary>
        private SaleOrderMobileRetDto _orderDetailResult;
        private readonly ISaleOrderService _orderService;
        /// <summary>
        /// Never reassigned. Loading and printing each turn it into the current id through
        /// `GetLatestIdAsync`.
        /// </summary>
        private readonly ID _orderId;

        #region 属性

        private string statusName;
        public string StatusName
        {
            get => statusName;
            set => SetProperty(ref statusName, value);
        }

        private string billNo;
        public string BillNo
        {
            get => billNo;
            set => SetProperty(ref billNo, value);
        }

        private string custName;
        public string CustName
        {
            get => custName;
            set => SetProperty(ref custName, value);
        }

        private string billTypeSubName;
        public string BillTypeSubName
        {
            get => billTypeSubName;
            set => SetProperty(ref billTypeSubName, value);
        }

        private string saleTypeName;
        public string SaleTypeName
        {
            get => saleTypeName;
            set => SetProperty(ref saleTypeName, value);
        }

        private string createUserName;
        public string CreateUserName
        {
            get => createUserName;
            set => SetProperty(ref createUserName, value);
        }

        private string deliverName;
        public string DeliverName
        {
            get => deliverName;
            set => SetProperty(ref deliverName, value);
        }

        private DateTime doBillDate;
        public DateTime DoBillDate
        {
            get => doBillDate;
            set => SetProperty(ref doBillDate, value);
        }

        decimal totalAmount;
        public decimal TotalAmount
        {
            get => totalAmount;
            set => SetProperty(ref totalAmount, value);
        }

        string deliverAddr;
        public string DeliverAddr
        {
            get => deliverAddr;
            set => SetProperty(ref deliverAddr, value);
        }

        string deliverContact;
        public string DeliverContact
        {
            get => deliverContact;
            set
            {
                SetProperty(ref deliverContact, value);
                // `Contact` and `ContactPhone` have no setters and are parsed from
                // `DeliverContact`, so their change must be raised here.
                RaisePropertyChanged(nameof(Contact));
                RaisePropertyChanged(nameof(ContactPhone));
            }
        }

        public string Contact => DeliveryContactHelper.GetContact(DeliverContact);

        public string ContactPhone => DeliveryContactHelper.GetPhone(DeliverContact);

        List<OrderItemDetailViewModel> details;
        public List<OrderItemDetailViewModel> Details
        {
            get => details;
            set
            {
                // The filtered lists and the discount total are recomputed from `Details` on every
                // read. Raising them here refreshes their bindings.
                SetProperty(ref details, value);
                RaisePropertyChanged(nameof(NormalDetails));
                RaisePropertyChanged(nameof(GivenDetails));
                RaisePropertyChanged(nameof(TotalCostDiscountAmount));
            }
        }

        /// <summary>
        /// Null when `Details` is null, which is why `TotalCostDiscountAmount` falls back to zero.
        /// </summary>
        public List<OrderItemDetailViewModel> NormalDetails => Details?.Where(x => !x.IsGiven)?.ToList();

        public List<OrderItemDetailViewModel> GivenDetails => Details?.Where(x => x.IsGiven)?.ToList();

        decimal costDiscountAmount;
        public decimal CostDiscountAmount
        {
            get => costDiscountAmount;
            set
            {
                SetProperty(ref costDiscountAmount, value);
                RaisePropertyChanged(nameof(TotalCostDiscountAmount));
            }
        }
        /// <summary>
        /// Given lines are excluded. For example, an order discount of 5 with normal-line discounts
        /// of 2 and 3 and a given-line discount of 4 totals 5 + 2 + 3 = 10.
        /// </summary>
        public decimal TotalCostDiscountAmount => CostDiscountAmount + (NormalDetails?.Sum(x => x.DiscountAmount) ?? decimal.Zero);

        /// <summary>
        /// Raises no change notification, so a view sees only whatever value it holds when the view
        /// reads it.
        /// </summary>
        public string CostDiscountRemark { get; set; }

        string remark;
        public string Remark
        {
            get => remark;
            set => SetProperty(ref remark, value);
        }

        /// <summary>
        /// Looked up on every read rather than cached.
        /// </summary>
        public bool IsPrintGranted =>
            FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Order.Function.Print);
        #endregion

        #region 命令
        /// <summary>
        /// A new command object is built each time the property is read.
        /// </summary>
        public System.Windows.Input.ICommand GotoStatusPageCommand => new Command(async () =>
        {
            if (_orderDetailResult == null) return;
            //获取状态记录
            var records = _orderDetailResult.SaleOrderMobileLogDtos.Select(d => new BillStatusRecordViewModel(d))
                .ToList();
            // The status records come from the log entries of the last loaded result, shown under
            // the current bill number.
            await NavigationHelper.PushPageAsync<BillStatusNodePage>(() => new BillStatusNodePage(BillNo, records));
        });

        public System.Windows.Input.ICommand PrintCommand => new AsyncCommand(async () =>
        {
            if (_orderDetailResult == null) return;
            // Resolved before the loading dialog appears. The same id is used for both the print
            // query and the print log.
            long queryId = await _orderId.GetLatestIdAsync(OfflineModule.Order);
            var dialog = DialogService.Loading("正在获取打印数据");
            try
            {
                // Fetches the print data, converts it under a title, and hands it to the shared
                // printer helper.
                var data = await (await _orderService.QueryPrintDatasAsync(queryId)).GeneratePrintDataAsync("销售订单");
                PrinterHelper.Instance.PostPrint(data);
            }
            catch (Exception ex)
            {
                // The error is only shown as a toast; the lines after the catch still run.
                DialogService.Toast(base.GetMessageForHttpException(ex), ToastPosition.Top);
            }
            dialog.Hide();
            // Reached after both success and failure of the print fetch, and after the dialog is
            // hidden.
            await _orderService.CreatePrintLogAsync(new BillPrintLogDto { Ids = new List<long> { queryId } });
        });
        #endregion

        #region Private
        /// <summary>
        /// The whole load runs inside one try. The final `HideLoading` closes the spinner on every
        /// path except the not-found return, which hides it itself.
        /// </summary>
        private async void LoadAsync(ID orderId)
        {
            DialogService.ShowLoading();
            try
            {
                // The 10-second limit applies to id resolution and the local product lookup only;
                // `GetDetailAsync` gets no token.
                var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                // Reassigns only the parameter, so `_orderId` still holds the constructor's id for
                // later reloads.
                orderId = (ID)await orderId.GetLatestIdAsync(OfflineModule.Order, cancellationTokenSource.Token);
                _orderDetailResult = await _orderService.GetDetailAsync((long)orderId);
                if (_orderDetailResult == null)
                {
                    // Hidden before the alert so the alert is not covered by the spinner, and then
                    // the page goes back.
                    DialogService.HideLoading();
                    await DialogService.AlertAsync("单据不存在");
                    GobackCommand.Execute(null);
                    return;
                }

                //添加产品图片
                var productIds = _orderDetailResult.SaleOrderMobileDetlDtos.Where(t => string.IsNullOrEmpty(t.ProdPhotoFullUrl)).Select(t => t.ProdId);
                // Only lines without a photo URL are looked up. When every line already has one,
                // no local query runs.
                if (productIds.Any())
                {
                    var products = await _localDataService.GetAsync<ProductEntity>(productIds, cancellationTokenSource.Token);
                    foreach (var product in products)
                    {
                        // Matches a product to an order line by `ProdId`.
                        var detail = _orderDetailResult.SaleOrderMobileDetlDtos.FirstOrDefault(t => t.ProdId == product.Id);
                        if (detail != null)
                        {
                            detail.ProdPhotoFullUrl = product.PhotoPathUrl;
                        }
                    }
                }

                // Reached only when a detail exists, so `SetValues` can read `_orderDetailResult`
                // without a null check.
                SetValues();
            }
            catch (NullReferenceException)
            {
                // do nothing
            }
            catch (Exception ex)
            {
                // Null references are caught by the clause above and dropped silently. Every other
                // exception becomes a toast built from the HTTP-error message helper.
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Top);
            }
            DialogService.HideLoading();
        }

        /// <summary>
        /// `Details` is assigned before `CostDiscountAmount`, and each setter re-raises
        /// `TotalCostDiscountAmount`, so the total is current after both have run.
        /// </summary>
        private void SetValues()
        {
            BillNo = _orderDetailResult.BillNo;
            StatusName = _orderDetailResult.StatusName;
            CustName = _orderDetailResult.CustName;
            BillTypeSubName = _orderDetailResult.BillTypeSubName;
            SaleTypeName = _orderDetailResult.SaleTypeName;
            DeliverName = _orderDetailResult.DeliverName;
            CreateUserName = _orderDetailResult.CreateUserName;
            DoBillDate = _orderDetailResult.DoBillDate;
            TotalAmount = _orderDetailResult.TotalAmount;
            Remark = _orderDetailResult.Remark;
            // Every load builds fresh item view models and replaces the whole list rather than
            // updating the items in place.
            Details = _orderDetailResult.SaleOrderMobileDetlDtos.Select(d => new OrderItemDetailViewModel(d)).ToList();
            DeliverAddr = _orderDetailResult.DeliverAddr;
            DeliverContact = _orderDetailResult.DeliverContact;
            CostDiscountAmount = _orderDetailResult.CostDiscountAmount;
            CostDiscountRemark = _orderDetailResult.CostDiscountRemark;
        }
        #endregion
    }
}
