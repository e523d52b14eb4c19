/*
 * Loads purchase orders into a pick list and reports the one the user taps. Init starts
 * FetchListAsync, which queries the order service, wraps each result in a SelectPurchaseOrderModel
 * with its checked and enabled flags, and replaces OrderList. SelectItemCommand then keeps at most
 * one row checked and passes that row's order to ResultCallback, which the caller sets beforehand.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using static Acr.UserDialogs.UserDialogs;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder
{
    public class SelectPurchaseOrderViewModel : ViewModelBase
    {
        private ISedoOrderService _sedoOrderService;
        public Action<PurchaseOrderDto> ResultCallback { get; set; }

        public ObservableRangeCollection<SelectPurchaseOrderModel> OrderList { get; } = new ObservableRangeCollection<SelectPurchaseOrderModel>();

        public SelectPurchaseOrderViewModel()
        {
            _sedoOrderService = this.GetService<ISedoOrderService>();
        }

        private bool _isRefreshing;
        private bool _isNoneSelected;

        public bool IsNoneSelected
        {
            get => _isNoneSelected;
            set => SetProperty(ref _isNoneSelected, value);
        }
        /// <summary>
        /// Asks the functional permission helper whether the purchase order price function is
        /// granted, and does so again on every read.
        /// </summary>
        public bool IsVisitPriceEnabled => FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.BillOrder.Bill.Function.PurchaseOrderPrice);
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public void Init(PurchaseOrderArgument argument)
        {
            FetchListAsync(argument);
        }

        private async Task FetchListAsync(PurchaseOrderArgument argument)
        {
            try
            {
                // A SelectOrderId of zero or below means no order was preselected.
                IsNoneSelected = argument.SelectOrderId <= 0;
                IsRefreshing = true;
                var result = await _sedoOrderService.QueryPurchaseOrderListAsync(argument.QueryParam,RequestCancellationTokenSource.Token)
                    .ContinueWith(task =>
                    {
                        var list = task.Result;
                        if (list is null)
                        {
                            return null;
                        }
                        // A row is enabled only when the order's RemainMinQty covers the requested
                        // Qty. With Qty 5, an order with RemainMinQty 3 is shown but cannot be
                        // chosen, while one with 5 or more can.
                        return list.Select(r => new SelectPurchaseOrderModel(r)
                        {
                            IsSelected = argument.SelectOrderId == r.BillId,
                            IsSelectEnabled = r.RemainMinQty >= argument.Qty
                        }).ToList();
                    });
                // Clearing first makes each fetch replace the list rather than append to it.
                OrderList.Clear();
                OrderList.AddRange(result);
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            // Sits after the catch so the refresh indicator turns off whether the query succeeded
            // or failed.
            IsRefreshing = false;
        }

        public ICommand SelectItemCommand => new Command<SelectPurchaseOrderModel>(model =>
        {
            // Taps on disabled rows are ignored, which leaves the current selection and the
            // callback untouched.
            if (!model.IsSelectEnabled)
            {
                return;
            }
            foreach (var item in OrderList)
            {
                item.IsSelected = item == model;
            }
            ResultCallback?.Invoke(model.Order);
        });

    }
}
