/*
 * Loads one order's details for a detail page and exposes commands to view its status history and
 * process state, print it, recall it and open its delivery page. The constructor picks a remote or
 * local order service from the isLocal flag and starts LoadAsync without awaiting it, so every
 * bound property starts at its default and fills in once the load finishes. LoadAsync resolves the
 * latest id, fetches the detail, fills missing product images from local product records, then
 * derives the display flags and AllowRecall. Recall and the delivery check go straight to the
 * remote API whichever service was chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.PersonOrder
{
    public class SedoDetailViewModel : ViewModelBase
    {
        private SedoDetailResult _orderDetailResult;
        /// <summary>
        /// Remote API client used for recall and the delivery check, even when the view model was
        /// built for local data.
        /// </summary>
        private readonly ISedoOrderApi _sedoOrderApi = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        private readonly ISedoOrderService _service;

        private bool _isLocal;
        /// <summary>
        /// Kept as passed in; LoadAsync resolves the latest id into a local variable only, so
        /// commands use this value or resolve it again themselves.
        /// </summary>
        private readonly ID _orderId;
        private decimal _totalBaseQuantity;

        public decimal TotalBaseQuantity
        {
            get => _totalBaseQuantity;
            set => SetProperty(ref _totalBaseQuantity, value);
        }

        public SedoDetailViewModel(bool isLocal, ID orderId)
        {
            _isLocal = isLocal;
            _orderId = orderId;
            // True selects LocalSedoOrderService, false the remote SedoOrderService; detail and
            // print data come from this choice.
            _service = !isLocal ? new SedoOrderService() : new LocalSedoOrderService();
            // Fire-and-forget: LoadAsync catches its own exceptions and reports them as toasts.
            _ = LoadAsync(orderId);
        }

        public SedoDetailResult OrderDetailResult
        {
            get => _orderDetailResult;
            set => SetProperty(ref _orderDetailResult, value);
        }

        /// <summary>
        /// Re-evaluated on every read rather than cached.
        /// </summary>
        public bool IsPrintGranted => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.Print);

        private bool _allowRecall;
        public bool AllowRecall
        {
            get => _allowRecall;
            set => SetProperty(ref _allowRecall, value);
        }

        private string _statusText;
        public string StatusText
        {
            set => SetProperty(ref _statusText, value);
            get => _statusText;
        }

        private bool _showCollectionAmount;
        public bool ShowCollectionAmount
        {
            get => _showCollectionAmount;
            set => SetProperty(ref _showCollectionAmount, value);
        }

        private bool _hasDeliveryInfo;
        public bool HasDeliveryInfo
        {
            get => _hasDeliveryInfo;
            set => SetProperty(ref _hasDeliveryInfo, value);
        }

        private bool _isShowPayStaus;
        public bool IsShowPayStaus
        {
            get => _isShowPayStaus;
            set => SetProperty(ref _isShowPayStaus, value);
        }

        private bool _isShowPayTimeOrPayMenthod;
        public bool IsShowPayTimeOrPayMenthod
        {
            get => _isShowPayTimeOrPayMenthod;
            set => SetProperty(ref _isShowPayTimeOrPayMenthod, value);
        }

        private string _payStatusName;
        public string PayStatusName
        {
            get => _payStatusName;
            set => SetProperty(ref _payStatusName, value);
        }

        /// <summary>
        /// Every read of the property builds a new AsyncCommand; null records are dropped before
        /// wrapping.
        /// </summary>
        public ICommand GotoStatusPageCommand => new AsyncCommand(async () =>
        {
            if (OrderDetailResult?.StatusChangeRecords == null) return;
            var records = OrderDetailResult.StatusChangeRecords
                .Where(t => t != null)
                .Select(r => new BillStatusRecordViewModel(r))
                .ToList();
            await NavigationHelper.PushPageAsync(() => new BillStatusNodePage(OrderDetailResult.OrderNum, records));
            return;
        });

        public ICommand LookProcessStateCommand =>
            new AsyncCommand(async () =>
            {
                // The command does nothing until the load has finished.
                if (OrderDetailResult == null) return;
                await NavigationHelper.PushPageAsync(() => new SedoFlowStatusPage((long)_orderId
                    , OrderDetailResult.DeliverAddress, OrderDetailResult.Contact, OrderDetailResult.ContactPhone, OrderDetailResult.DeliverType));
            });

        public ICommand PrintCommand => new AsyncCommand(async () =>
        {
            if (OrderDetailResult == null)
            {
                return;
            }

            // Resolves the latest id the same way LoadAsync does before fetching print data.
            var id = await _orderId.GetLatestIdAsync(OfflineModule.SedoOrder);

            var dialog = DialogService.Loading("正在获取打印数据");

            try
            {
                var data = await _service.QueryPrintDatasAsync(id);
                var bytes = await data.GeneratePrintDataAsync("提单");
                PrinterHelper.Instance.PostPrint(bytes);
            }
            catch (Exception exception)
            {
                DialogService.Toast(GetMessageForHttpException(exception));
            }

            // Runs after both success and a caught failure; the print-log call below sits outside
            // the try, so it runs either way and any exception it throws is not caught here.
            dialog.Hide();

            await _service.CreatePrintLogAsync(new BillPrintLogDto { Ids = new List<long> { id } });
        });

        public ICommand RecallCommand => new AsyncCommand(async () =>
        {
            // AllowRecall stays false until LoadAsync has set it, so this also blocks recall
            // before loading ends.
            if (!AllowRecall) return;
            if (!await NavigationHelper.ShowConfirmAsync("提示", "您确定要反审核此单据吗？", true))
                return;

            DialogService.ShowLoading("正在提交，请稍候...");

            // The second delegate receives an exception and shows its prompt message; the loading
            // dialog is hidden afterwards in either case.
            await Proxy.GuardAsync(async () =>
            {
                var response = await _sedoOrderApi.RecallAsync(new SedoCancelAuditRequest()
                {
                    BillTypeSubId = OrderDetailResult.BillTypeSubId,
                    Id = (long)_orderId
                });
                await response.EnsureSuccessStatusCodeAsync();
                // A successful HTTP status with a false body still counts as failure; throwing
                // sends it to the failure handler.
                if (!response.Content)
                {
                    throw new CaltaRo1Exception("操作失败");
                }

                // Updates the page in place instead of reloading, and the event carries the order
                // id and customer id for other listeners.
                StatusText = "新建";
                AllowRecall = false;
                EventBus.Current.SendSedoOrderChanged(this, new OrderChangedEventArgs((long)_orderId, OrderDetailResult.CustId));
            }, async exception =>
            {
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
            DialogService.HideLoading();
        });

        public ICommand GotoDeliveryPageCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync(() => new SedoDeliveryPage((long)_orderId));
        });

        private async Task LoadAsync(ID sedoId)
        {

            DialogService.ShowLoading();
            // Ten-second limit passed to the id lookup, the local lookups and the delivery check,
            // but not to GetSedoDetailAsync.
            var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(10));
            try
            {
                var latestId = await sedoId.GetLatestIdAsync(OfflineModule.SedoOrder, cts.Token);
                sedoId = latestId;
                var result = await _service.GetSedoDetailAsync((long)sedoId);
                // Missing order: hide the loader first so the alert is visible, then navigate
                // back.
                if (result == null)
                {
                    DialogService.HideLoading();
                    await DialogService.AlertAsync("单据不存在");
                    GobackCommand.Execute(null);
                    return;
                }
                // Deferred query over products with no image URL; it is evaluated once by Any and
                // again when passed to GetAsync.
                var prodIds = result.Products.Where(t => string.IsNullOrEmpty(t.ImageFullUrl)).Select(t => t.ProdId);
                if (prodIds.Any())
                {
                    var prodInfos = await _localDataService.GetAsync<ProductEntity>(prodIds, cts.Token);
                    foreach (var product in prodInfos)
                    {
                        // Several lines can share one product id, and each matching line gets the
                        // same photo URL.
                        var matchResult = result.Products.Where(t => t.ProdId == product.Id)?.ToArray();
                        if (matchResult?.Any() == true)
                        {
                            foreach (var model in matchResult)
                            {
                                model.ImageFullUrl = product.PhotoPathUrl;
                            }
                        }
                    }
                }
                OrderDetailResult = result;
                StatusText = OrderDetailResult.StatusText;
                // Only Settled maps to the first label; every other status, including Reject,
                // shows the second.
                PayStatusName = OrderDetailResult.PayStatus == PayStatusEnum.Settled ? "已付款" : "待付款";
                // Shown for shop orders unless paid cash on delivery.
                IsShowPayStaus = OrderDetailResult.IsShop && OrderDetailResult.PayMethod != PayMethodEnum.COD;
                // For example, a shop order in Approving hides the pay time and method, while one
                // that is Settled shows them.
                IsShowPayTimeOrPayMenthod = OrderDetailResult.PayStatus != PayStatusEnum.Reject && OrderDetailResult.PayStatus != PayStatusEnum.Approving && OrderDetailResult.IsShop;
                TotalBaseQuantity = OrderDetailResult.TotalBaseQuantity;
                // All three must hold: the source system matches the Industry value's string, the
                // status is Shenhe, and the current user created the order.
                AllowRecall = OrderDetailResult.SourceSysTypeId == SourceSysTypeEnum.Industry.GetStringValue()
                                    && OrderDetailResult.BillStatus==BillStatusEnum.Shenhe
                                    && OrderDetailResult.CreateUserId == CurrentUserId;
                var distributor = await _localDataService.GetAsync<DistributorEntity>(OrderDetailResult.DistributorId, cts.Token);
                // A distributor not found locally leaves the collection amount hidden.
                ShowCollectionAmount = distributor?.IsOms ?? false;
                // Local orders ask the server for delivery info; remote details already carry the
                // IsDelivery flag.
                if (_isLocal)
                {
                    HasDeliveryInfo = await CheckHasDeliveryAsync((long)sedoId, cts.Token);
                }
                else
                {
                    HasDeliveryInfo = OrderDetailResult?.IsDelivery ?? false;
                }
            }
            catch (Exception exc)
            {
                DialogService.Toast(GetMessageForHttpException(exc));
            }

            // The loading dialog is hidden after both success and a caught failure; the
            // not-found path hides it before its early return.
            DialogService.HideLoading();
        }

        private async Task<bool> CheckHasDeliveryAsync(long sedoId, 
            System.Threading.CancellationToken cancellationToken = default)
        {
            // Without internet access the answer is false rather than an error, and any exception
            // below also yields false.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet) return false;

            try
            {
                var resposne = await _sedoOrderApi.CheckHasDeliveryAsync(sedoId, cancellationToken);
                return resposne.HandleResponse<bool>();
            }
            catch
            {
                return false;
            }
        }
    }
}
