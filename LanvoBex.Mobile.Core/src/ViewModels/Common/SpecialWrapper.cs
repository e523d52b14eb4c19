/*
 * Gives the product screen editable views of a product's batches. BatchWarpeper wraps one
 * ProductBatch together with its item model and builds a SpecialWrapper for each BatchSpecial.
 * Selecting or deleting a batch keeps the item model's Batches, its cart item's batches and every
 * unit's batch list in step. SpecialWrapper repeats BatchSpecial's quantity rules but holds its
 * own quantity, and it asks the item model to recompute the total whenever that quantity changes.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class BatchWarpeper : ViewModelBase
    {
        private bool _isSelected;

        public BatchWarpeper(BaseProductItemModel itemModel, ProductBatch batch)
        {
            // ItemModel is assigned before the wrappers are built, because each SpecialWrapper
            // constructor sets Qty, and that setter calls ItemModel.UpdateTotalQuantity.
            ItemModel = itemModel;
            Batch = batch;
            SpecialList = batch.SpecialList.Select(special => new SpecialWrapper(this, special)).ToList();
        }

        public ProductBatch Batch { get; }

        public List<SpecialWrapper> SpecialList { get; } = new List<SpecialWrapper>();

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public bool IsDefault
        {
            get { return Batch.IsDefault; }
        }

        public string MinUnitName
        {
            get { return Batch.MinUnitName; }
        }

        public decimal StockQty
        {
            get { return Batch.StockQty; }
        }

        public string BatchNo
        {
            get { return Batch.BatchNo; }
        }

        public string StockUnitName
        {
            get { return Batch.StockUnitName; }
        }

        internal BaseProductItemModel ItemModel { get; }

        public ICommand DeleteCommand
        {
            get { return new Xamarin.Forms.Command(Delete); }
        }

        private readonly object _deleteLocker = new object();

        private void Delete()
        {
            // Off the main thread, the method queues itself on the main thread and returns, so the
            // list changes only ever run on the main thread.
            if (!Xamarin.Essentials.MainThread.IsMainThread)
            {
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(Delete);
                return;
            }

            var index = ItemModel.Batches.IndexOf(this);
            // A batch that was already removed is not found, so a second delete does nothing.
            if (index < 0) return;

            ItemModel.Batches.RemoveAt(index);
            // The cart item's batch list is left unchanged while FreezeCart is set.
            if (!ItemModel.FreezeCart)
            {
                ItemModel.CartItem.Batches.Remove(Batch);
            }
            if (!ItemModel.Batches.Any())
            {
                ItemModel.ResetBatches();
                return;
            }
            foreach (var unit in ItemModel.Units)
            {
                // Each unit gets its own new list of the remaining batches, not a shared one.
                unit.Batches = ItemModel.Batches.ToList();
            }

            if (IsSelected)
            {
                // The batch that moved into the deleted slot is selected, or the first batch if
                // the last one was deleted. Example: with three batches, deleting the selected
                // index 2 leaves two, so index 0 is selected.
                var selectIndex = index < ItemModel.Batches.Count ? index : 0;
                if (ItemModel.Batches.Any())
                {
                    ItemModel.Batches[selectIndex].Select();
                }
            }
            else
            {
                // Indexes shift after a removal, so the item model is activated again at the
                // selected batch's new position, or at 0 if none is selected.
                var selectIndex = ItemModel.Batches.IndexOf(item => item.IsSelected);
                if (selectIndex < 0) selectIndex = 0;
                ItemModel.ActiveForBatch(selectIndex);
            }
        }

        public ICommand SelectCommand
        {
            get { return new Xamarin.Forms.Command(Select); }
        }

        public void Select()
        {
            // Selecting the batch that is already selected returns early and does not activate it
            // again.
            if (IsSelected) return;
            IsSelected = true;
            foreach (var batch in ItemModel.Batches)
            {
                if (batch != this)
                {
                    batch.IsSelected = false;
                }
            }
            ItemModel.ActiveForBatch(ItemModel.Batches.IndexOf(this));
        }
    }

    public class SpecialWrapper : ViewModelBase
    {
        private BatchWarpeper _batch;
        private bool _isOverflowStock;
        private decimal _qty;
        private string _qtyText;

        internal SpecialWrapper(BatchWarpeper batch, BatchSpecial special)
        {
            Special = special;
            _batch = batch;

            UnitId = special.UnitId;
            UnitName = special.UnitName;
            UnitType = special.UnitType;
            BaseUnitFactor = special.BaseUnitFactor;
            MinUnitFactor = special.MinUnitFactor;
            // Assigned through the setter after _batch is set, so the text is filled and the item
            // model's total is updated during construction. Nothing in this class writes back to
            // Special.
            Qty = special.Qty;
        }

        public BatchSpecial Special { get; }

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
                var qtyText = value.StockTrim(true).ToString(CultureInfo.CurrentCulture);
                // Only a change in the formatted text updates QtyText and the total, so a value
                // that formats the same as before triggers nothing.
                if (!string.Equals(qtyText, QtyText))
                {
                    QtyText = qtyText;
                    _batch.ItemModel.UpdateTotalQuantity();
                }
            }
        }

        public string QtyText
        {
            get { return _qtyText; }
            set
            {
                SetProperty(ref _qtyText, value);
                if (!decimal.TryParse(value, out decimal qty))
                {
                    qty = 0m;
                }

                // The text wins: if the parsed value differs from the number just stored, it
                // replaces that number and the total is updated.
                if (qty == _qty) return;
                _qty = qty;
                _batch.ItemModel.UpdateTotalQuantity();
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
            // The other units' amounts are summed in minimum units and compared directly with
            // StockQty. Default batches skip this check.
            var specialList = _batch.SpecialList.Where(special => special.UnitId != UnitId).ToList();
            var sum = specialList.Any() ? specialList.Sum(d => d.MinQty) : 0m;
            if (sum + MinQty > _batch.StockQty)
            {
                IsOverFlowStock = true;
                DialogService.Toast($"批次总量不能超过库存{_batch.StockQty.StockTrim()}{_batch.StockUnitName}");
                // Example: StockQty 50, other units 20, MinUnitFactor 6 gives (50 - 20) / 6 = 5
                // before StockTrim, and the setter refreshes the total.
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
                    // Decrementing below zero is clamped back to 0, which assigns Qty a second
                    // time.
                    Qty--;
                    if (Qty < 0) Qty = 0;
                });
            }
        }
    }
}
