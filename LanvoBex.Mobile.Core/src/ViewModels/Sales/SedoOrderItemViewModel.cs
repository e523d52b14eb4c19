/*
 * Holds one line of an order being confirmed before it is submitted: its product, units,
 * warehouse, bind type and item type, plus the summary text and total the line shows. Gift and
 * special-price flags are asked of ProductFullGiftHelper using the company, distributor and
 * customer in Config. IsNormalBillType is read live from the parent SubmitConfirmViewModel. Units
 * is a plain list, so the owner must call Update, RaiseOnCustomerChanged or OnBillTypeChanged
 * after a change for the bound view to refresh. Changing ExtItemType copies it into the attached
 * CartItem and asks the parent to save the cart draft.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.ViewModels.Sales
{

    public class SedoOrderItemViewModel : NotificationObject
    {
        private SubmitConfirmViewModel _parent;
        private string _warehouseName;
        private string _remark;
        private SedoProductBindType _bindType;
        private string _purchaseOrderNumber;
        private bool _isGroupDivider;
        private CartItem _cartItem;
        private OrderItemType _extItemType;

        /// <summary>
        /// ExtItemType is set before _parent while CartItem is still null, so its setter only
        /// raises a change; it neither writes to a cart item nor touches the parent draft.
        /// </summary>
        public SedoOrderItemViewModel(SubmitConfirmViewModel parent,long productId, OrderItemType orderItemType,OrderTypeEnum orderType,long fullGiftId, BillConfig config)
        {
            ProductId = productId;
            PurchaseItemType = orderItemType;
            OrderType =orderType;
            FullGiftId = fullGiftId;
            Config = config;
            ExtItemType = orderItemType;
            _parent = parent;
        }

        public BillConfig Config { get; set; }
        public long FullGiftId { get; set; }
        public OrderTypeEnum OrderType { get; }

        public bool IsFullGift
        {
            get
            {
                // A purchase line is a gift when the helper says so for this customer. A line
                // whose item type has the integer value int.MaxValue counts as a gift whatever the
                // helper says.
                return (PurchaseItemType == OrderItemType.Purchase &&
                                ProductFullGiftHelper.Instance.IsGift(Config.CompanyId, Config.DistributorId, Config.CustomerId, ProductId))
                       ||
                       ((int)PurchaseItemType==int.MaxValue);
            }
        }

        public bool IsSpecialPrice
        {
            get
            {
                return OrderType == OrderTypeEnum.SpecialPrice &&
                       ProductFullGiftHelper.Instance.IsSpecialPrice(Config.CompanyId, Config.DistributorId, Config.CustomerId, ProductId);
            }
        }

        /// <summary>
        /// Both flags read Config.CustomerId and nothing caches them, so raising them makes
        /// bindings query the helper again for the new customer.
        /// </summary>
        public void RaiseOnCustomerChanged()
        {
            RaisePropertyChanged(nameof(IsFullGift), nameof(IsSpecialPrice));
        }

        /// <summary>
        /// Deletion is blocked for the int.MaxValue item type and for any bind type outside
        /// NotBound, Bound and OperationBound.
        /// </summary>
        public bool IsDeleteEnabled => !((int) PurchaseItemType == int.MaxValue) && (BindType == SedoProductBindType.NotBound || BindType == SedoProductBindType.Bound||BindType==SedoProductBindType.OperationBound);

        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string ProductPhotoPath { get; set; }
        public long? ChannelTypeId { get; set; }

        public SedoProductBindType BindType
        {
            get => _bindType;
            set
            {
                SetProperty(ref _bindType, value);
                RaisePropertyChanged(nameof(IsNotBoundType));
            }
        }

        public bool IsNotBoundType => !BindType.IsIn(SedoProductBindType.PostBound);
        public bool IsNormalBillType=>_parent.IsNormalBillType;

        public bool IsChangeItemTypeEnabled => IsNotBoundType && IsNormalBillType && PurchaseItemType == OrderItemType.Purchase;

        /// <summary>
        /// IsNormalBillType has no field of its own and reads the parent on each access, so the
        /// parent calls this after its bill type changes.
        /// </summary>
        internal void OnBillTypeChanged()
        {
            RaisePropertyChanged(nameof(IsNormalBillType),nameof(IsChangeItemTypeEnabled));
        }

        public string WarehouseName
        {
            get => _warehouseName;
            set
            {
                _warehouseName = value; 
                RaisePropertyChanged(nameof(WarehouseName),nameof(Description));
            }
        }
        public string Remark
        {
            get => _remark;
            set
            {
                _remark = value; 
                RaisePropertyChanged(nameof(Remark), nameof(Description));
            }
        }

        public long ProductId { get; set; }
        public long WarehouseId { get; set; }

       

        public string Description
        {
            get
            {
                if (Units == null || Units.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new System.Text.StringBuilder();
                foreach (var orderListItemUnitViewModel in Units)
                {
                    // Units with a zero or negative quantity, or a negative price, are left out. A
                    // zero price shows only quantity and unit. For example, units (2, box, price
                    // 0) and (3, piece, price 5) in warehouse W give "2box | ￥5 x 3piece | W",
                    // with the 5 formatted by SystemParamHelper.
                    if (orderListItemUnitViewModel.Quantity <= decimal.Zero ||
                        orderListItemUnitViewModel.Price < decimal.Zero) continue;
                    if (orderListItemUnitViewModel.Price == decimal.Zero)
                    {
                        sb.Append(
                            $"{orderListItemUnitViewModel.Quantity}{orderListItemUnitViewModel.UnitName} | ");
                    }
                    else
                    {
                        sb.Append(
                            $"￥{SystemParamHelper.Instance.ConvertToString(orderListItemUnitViewModel.Price)} x {orderListItemUnitViewModel.Quantity}{orderListItemUnitViewModel.UnitName} | ");
                    }
                }

                sb.Append(WarehouseName);
                return sb.ToString();
            }
        }

        public decimal TotalAmount
        {
            get
            {
                // Only purchase lines add to the total; other item types count as zero. Each unit
                // adds quantity times price minus its discounts, so 3 at 5 with a discount of 1
                // gives 14.
                if (PurchaseItemType != OrderItemType.Purchase )
                {
                    return decimal.Zero;
                }
                if (Units == null || Units.Count == 0)
                {
                    return decimal.Zero;
                }

                return Units.Sum(t => t.Quantity * t.Price - t.Discounts);
            }
        }

        public string PurchaseOrderNumber
        {
            get => _purchaseOrderNumber;
            set => SetProperty(ref _purchaseOrderNumber, value);
        }

        public OrderItemType PurchaseItemType { get; }

        /// <summary>
        /// Assigning or editing this list raises no change, so Update must be called for
        /// Description and TotalAmount to refresh.
        /// </summary>
        public List<OrderListItemUnitViewModel> Units { get; set; }

        public bool IsGroupDivider
        {
            get => _isGroupDivider;
            set => SetProperty(ref _isGroupDivider, value);
        }

        public CartItem CartItem
        {
            get => _cartItem;
            set
            {
                _cartItem = value;
                // The cart item's ExtItemType is preferred, then its ItemType, then the line's own
                // item type. If the cart item already holds that value, the setter below neither
                // writes back nor saves the draft.
                ExtItemType = value?.ExtItemType ?? value?.ItemType ?? PurchaseItemType;
            }
        }

        public OrderItemType ExtItemType
        {
            get => _extItemType;
            set
            {
                _extItemType = value;
                RaisePropertyChanged(nameof(ExtItemTypeName));
                // Only a real change is copied into the cart item, and the parent's draft save is
                // started without being awaited here.
                if (CartItem != null && CartItem.ExtItemType != value)
                {
                    CartItem.ExtItemType = value;
                    _parent?.UpdateCartItemsDraftAsync();
                }
            }
        }


        public string ExtItemTypeName => _extItemType.GetDescription();

        internal Action<SedoOrderItemViewModel> RemoveRequested { get; set; }

        /// <summary>
        /// A new command is built on each read. It does nothing while the owner has not set
        /// RemoveRequested, and ModifyCommand behaves the same way.
        /// </summary>
        public ICommand RemoveCommand => new Xamarin.Forms.Command(()=>RemoveRequested?.Invoke(this));

        internal Action<SedoOrderItemViewModel> ModifyRequested { get; set; }

        public ICommand ModifyCommand => new Xamarin.Forms.Command(()=>ModifyRequested?.Invoke(this));

        internal void Update()
        {
            RaisePropertyChanged(nameof(Description),nameof(TotalAmount));
        }
    }
}
