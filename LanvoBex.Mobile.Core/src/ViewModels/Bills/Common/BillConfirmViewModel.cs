using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// Base of the order confirm screens: the order's lines taken from the cart, split into
    /// billed lines and gift lines, and the submit.
    /// </summary>
    /// <typeparam name="T">The view model of one order line.</typeparam>
    public abstract class BillConfirmViewModel<T> : ViewModelBase
    {
        private long _customerId;
        private long _companyId;

        /// <summary>
        /// 销售明细
        /// </summary>
        public ObservableRangeCollection<T> BillItems { get; } = new ObservableRangeCollection<T>();

        /// <summary>
        /// 赠品明细
        /// </summary>
        public ObservableRangeCollection<T> GiftItems { get; } = new ObservableRangeCollection<T>();

        public long CustomerId
        {
            get => _customerId;
            set => SetProperty(ref _customerId, value);
        }

        public long CompanyId
        {
            get => _companyId;
            set => SetProperty(ref _companyId, value);
        }

        /// <summary>
        /// Return to the page that opened the order once it is submitted.
        /// </summary>
        public bool GobackOnCompleted { get; set; }

        /// <summary>
        /// Called with the order id after the order has been destroyed.
        /// </summary>
        public Action<long> CancelOrderCallback { get; set; }

        /// <summary>
        /// Called with the item type after a product list opened from this screen has closed.
        /// </summary>
        public Action<OrderItemType> ProductPagePoppedCallback { get; set; }

        public abstract ICommand SubmitCommand { get; }

        /// <summary>
        /// The line shown for a cart item.
        /// </summary>
        protected abstract T ConvertToOrderItem(CartItem item);

        /// <summary>
        /// The units of a cart item as shown on a line.
        /// </summary>
        protected List<OrderListItemUnitViewModel> ConvertUnitsFromCartItem(CartItem item)
        {
            return item.Units.Select(unit => new OrderListItemUnitViewModel
            {
                UnitId = unit.UnitId,
                UnitName = unit.UnitName,
                Quantity = unit.Quantity,
                Price = unit.Price,
                Discounts = unit.Discounts,
            }).ToList();
        }
    }
}
