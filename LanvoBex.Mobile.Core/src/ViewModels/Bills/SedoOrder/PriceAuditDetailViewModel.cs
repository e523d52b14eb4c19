/*
 * Shows one price-approval order in a popup: header fields and status flags read from the assigned
 * Order, a product list filled in pages, and approve or reject actions. Assigning Order raises
 * change notifications for every display property named in _properties, so the bindings refresh
 * together. LoadCommand appends products ten at a time from Order.Products, sorted by descending
 * Id. Both approval commands open an AlertApprovalPage. Its commit callback calls
 * CommitApprovalAsync, which submits the decision through the ISedoOrderApi client and then closes
 * the popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Linq;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class PriceAuditDetailViewModel : ViewModelBase
    {
        private PriceAuditItemModel _order;

        #region 显示属性

        public int Status => Order?.Status ?? 0;

        public string CustomerName => Order?.CustomerName;

        public string BillNo => Order?.BillNo;

        public DateTime BillDate => Order?.BillDate ?? DateTime.Today;

        public string Justification => Order?.Justification;

        public int AuditorCount => Order?.AuditorCount ?? 0;

        public int ApprovedCount => Order?.ApprovedCount ?? 0;

        public decimal TotalDiscount => Order?.TotalDiscount ?? decimal.Zero;

        public decimal? TotalGrossRate => Order?.TotalGrossRate;

        public bool ShowProcessButton => Status.In(2, 3, 0);

        public bool ShowCustomerButton => Status.In(1);

        public bool ShowOperateButton => Status.In(1);

        public bool IsAccepted => Status == 2;

        public bool IsRejected => Status == 3;

        public bool IsCanceled => Status <= 0;

        internal PriceAuditItemModel Order
        {
            get => _order;
            set
            {
                _order = value;
                // Every read-only property computed from Order must appear in _properties, or its
                // binding keeps showing the old order's value after Order is replaced.
                RaisePropertyChanged(_properties);
            }
        }

        private static readonly string[] _properties = new[]
        {
            nameof(Status),
            nameof(CustomerName),
            nameof(BillNo),
            nameof(BillDate),
            nameof(Justification),
            nameof(AuditorCount),
            nameof(ApprovedCount),
            nameof(TotalDiscount),
            nameof(TotalGrossRate),
            nameof(ShowCustomerButton),
            nameof(ShowOperateButton),
            nameof(ShowProcessButton),
            nameof(IsAccepted),
            nameof(IsCanceled),
            nameof(IsRejected)
        };

        #endregion

        public ObservableRangeCollection<PriceAuditProductModel> Items { get; } = new ObservableRangeCollection<PriceAuditProductModel>();

        public override ICommand GobackCommand => new AsyncCommand(async () => await NavigationHelper.PopPopupAsync());

        #region 交互事件

        /// <summary>
        /// Order and its Products must be assigned before this runs, because each page is read from
        /// Order.Products.
        /// </summary>
        public ICommand LoadCommand => new Command<object>((args) =>
        {
            // Loading continues when args is not ItemVisibilityEventArgs, as with a direct or
            // initial call, or when the item appearing is the last one loaded. Example: with 10
            // items, ItemIndex 9 loads the next page, while ItemIndex 5 returns.
            var argCur = !(args is ItemVisibilityEventArgs visibilityArgs) || visibilityArgs.ItemIndex == (Items.Count - 1);
            if (!argCur) return;
            // Skipping Items.Count makes each call resume where the last ended. With 25 products,
            // calls add 10, 10, then 5, and later calls add nothing.
            var angPage = Order.Products.OrderByDescending(t => t.Id).Skip(Items.Count).Take(10);
            Items.AddRange(angPage, NotifyCollectionChangedAction.Add);
        });

        /// <summary>
        /// 接受
        /// </summary>
        public ICommand ShowApproveCommand => new AsyncCommand(async () =>
        {
            var submitAlert = new AlertApprovalPage("审批意见", "原因", ApprovalAlertType.Agree);
            submitAlert.CommitCallback = () =>
            {
                // Approval submits without checking the reason text, unlike rejection.
                CommitApprovalAsync(Order.Id, submitAlert);
            };
            await submitAlert.ShowAsync();
        });

        /// <summary>
        /// 拒绝
        /// </summary>
        public ICommand ShowRejectCommand => new AsyncCommand(async () =>
        {
            var submitAlert = new AlertApprovalPage("审批意见", "原因", ApprovalAlertType.Refused);
            submitAlert.CommitCallback = () =>
            {
                // A reject needs a reason. When it is empty, a toast is shown and the popup stays
                // open without submitting.
                if (string.IsNullOrEmpty(submitAlert.EditContent))
                {
                    DialogService.Toast("请填写原因");
                    return;
                }
                CommitApprovalAsync(Order.Id, submitAlert);
            };
            await submitAlert.ShowAsync();
        });

        #endregion

        readonly ISedoOrderApi _api;

        public PriceAuditDetailViewModel()
        {
            _api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        }

        /// <summary>
        /// Runs as async void from the popup callback, so the callback returns before the request
        /// finishes. ActionResult carries the numeric value of the popup's ApprovalType.
        /// </summary>
        private async void CommitApprovalAsync(long sedoId, AlertApprovalPage alertPage)
        {
            DialogService.ShowLoading();

            await Proxy.GuardAsync(async () =>
            {
                var ret = ApiResponseHelper.HandleResponse(await _api.SubmitPriceApproval(new ApprovalSubmitCondition
                {
                    SedoId = sedoId,
                    Content = alertPage.EditContent,
                    ActionResult = (long)alertPage.ApprovalType
                }));
                // The loading indicator is hidden before the success alert is awaited. The popup
                // closes after any response, even when HandleResponse returns false.
                DialogService.HideLoading();
                if (ret)
                {
                    await DialogService.AlertAsync("提交成功");
                }

                await alertPage.HideAsync();
            }, async (exception) =>
            {
                // On an exception the popup is left open, so the user can try again after the
                // toast.
                DialogService.HideLoading();
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
        }

    }
}
