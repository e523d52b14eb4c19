/*
 * Holds one line of a sale order for display, with its text summary and amount computed from Units
 * on each read. The warehouse and remark setters re-announce Description, but changes to Units
 * raise nothing until the owner calls Update. Remove and modify commands hand this item to
 * callbacks set by the owner.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public class SaleOrderItemViewModel : NotificationObject
    {
        private string _warehouseName;
        private string _remark;

        public string ProductName { get; set; }

        public string ProductCode { get; set; }

        public string ProductPhotoPath { get; set; }

        public string WarehouseName
        {
            get => _warehouseName;
            set
            {
                _warehouseName = value;
                RaisePropertyChanged(nameof(WarehouseName), nameof(Description));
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

        public long? ChannelTypeId { get; set; }

        public string Description
        {
            get
            {
                // With no units, the description is empty, without even the warehouse name.
                if (Units == null || Units.Count == 0)
                {
                    return string.Empty;
                }

                var sb = new StringBuilder();

                foreach (var t in Units)
                {
                    // Units with zero or negative price or quantity are left out; for example, a
                    // unit priced 5 with quantity 2 adds a segment, while one priced 0 adds none.
                    if (t.Price <= 0 || t.Quantity <= 0)
                    {
                        continue;
                    }

                    sb.Append($"￥{SystemParamHelper.Instance.ConvertToString(t.Price)} x {t.Quantity}{t.UnitName} | ");
                }

                sb.Append(WarehouseName);

                return sb.ToString();
            }
        }

        public decimal TotalAmount
        {
            get
            {
                // Only sales lines count toward the amount; gift and other types total 0.
                if (PurchaseItemType != OrderItemType.Sales)
                {
                    return 0;
                }

                if (Units == null || Units.Count == 0)
                {
                    return 0;
                }

                // Each unit adds quantity × price − discounts, e.g. 3 × 10 − 5 = 25; unlike
                // Description, non-positive units are not skipped.
                return Units.Sum(t => t.Quantity * t.Price - t.Discounts);
            }
        }

        public OrderItemType PurchaseItemType { get; set; }

        public List<OrderListItemUnitViewModel> Units { get; set; }

        public Action<SaleOrderItemViewModel> RemoveRequested { get; set; }

        public Action<SaleOrderItemViewModel> ModifyRequested { get; set; }

        /// <summary>
        /// Each read builds a new command; with no callback assigned, executing it does nothing.
        /// </summary>
        public ICommand RemoveCommand => new Command(() => { RemoveRequested?.Invoke(this); });

        public ICommand ModifyCommand => new Command(() => { ModifyRequested?.Invoke(this); });

        /// <summary>
        /// Units is a plain list, so edits to it or its items notify no one; owners call this
        /// afterwards to refresh the computed description and amount.
        /// </summary>
        internal void Update()
        {
            RaisePropertyChanged(nameof(Description), nameof(TotalAmount));
        }
    }
}
