/*
 * Holds the quantity entered for one unit of a product batch, keeps that number and its display
 * text in step, converts it to minimum and base units, and checks that all units together stay
 * within the batch stock. Qty and QtyText feed each other. Setting the number rewrites the text,
 * and the text is parsed back, so the stored number always matches what is shown. CheckOverflow
 * reads the other entries in the batch's SpecialList and, on overflow, lowers Qty to what remains.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Droid.Extension;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class BatchSpecial : ViewModelBase
    {
        private ProductBatch _batch;
        private bool _isOverflowStock;
        private decimal _qty;
        private string _qtyText;

        /// <summary>
        /// The unit factors are computed once here from the cart unit and stored as plain values,
        /// so later changes to that unit do not reach this object.
        /// </summary>
        internal BatchSpecial(CartItemUnit unit, ProductBatch batch)
        {
            BaseUnitFactor = unit.ToBasicFactor();
            MinUnitFactor = unit.ComputeMinUnitFactor();
            UnitId = unit.UnitId;
            UnitName = unit.UnitName;
            UnitType = unit.UnitType;
            _batch = batch;
        }

        public long UnitId { get; }
        public string UnitName { get; }
        public UnitTypeEnum UnitType { get; }
        public decimal BaseUnitFactor { get; }
        public decimal MinUnitFactor { get; }
        public bool IsOverFlowStock
        {
            get { return _isOverflowStock; }
            set { SetProperty(ref _isOverflowStock, value); }
        }
        public decimal Qty
        {
            get { return _qty; }
            set
            {
                _qty = value;
                QtyText = value.StockTrim(true).ToString(CultureInfo.CurrentCulture);
            }
        }
        public string QtyText
        {
            get { return _qtyText; }
            set
            {
                SetProperty(ref _qtyText, value);
                // The text is parsed with the current culture, which matches the formatting in
                // Qty. Text that does not parse, such as an empty box, counts as zero.
                if (!decimal.TryParse(value, out decimal qty))
                {
                    qty = 0m;
                }
                if (qty == _qty) return;
                _qty = qty;
            }
        }
        public decimal MinQty
        {
            get { return Qty * MinUnitFactor; }
        }
        public decimal BaseQty
        {
            get { return Qty / BaseUnitFactor; }
        }
        public bool CheckOverflow()
        {
            if (_batch.IsDefault) return false;
            var specialList = _batch.SpecialList.Where(special => special.UnitId != UnitId).ToList();
            var sum = specialList.Any() ? specialList.Sum(d => d.MinQty) : 0m;
            // StockQty is compared directly with the sum of MinQty values. Example: MinUnitFactor
            // 12, other units 30, Qty 7 gives 30 + 84 = 114, which exceeds a StockQty of 100, so
            // Qty becomes (100 - 30) / 12 before StockTrim.
            if (sum + MinQty > _batch.StockQty)
            {
                IsOverFlowStock = true;
                DialogService.Toast($"批次总量不能超过库存{_batch.BaseStockQty}{_batch.BaseStockUnitName}");
                Qty = ((_batch.StockQty - sum) / MinUnitFactor).StockTrim();

                return true;
            }

            IsOverFlowStock = false;
            return false;
        }

        public ICommand PlusCommand
        {
            get { return new Xamarin.Forms.Command(() => Qty++); }
        }

        public ICommand MinusCommand
        {
            get
            {
                return new Xamarin.Forms.Command(() =>
                {
                    Qty--;
                    if (Qty < 0) Qty = 0;
                });
            }
        }
    }
}
