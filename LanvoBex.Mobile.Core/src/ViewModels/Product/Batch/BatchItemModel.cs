/*
 * Wraps one product batch record as a selectable list row. It copies the batch number, stock
 * quantity and unit name into read-only properties and keeps the record itself, so that selected
 * rows can be mapped back to the batch records.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Batch
{
    public class BatchItemModel : LanvoBex.Mobile.NotificationObject
    {
        bool _isSelected;

        public ProductBatchDto BatchDto { get; }

        internal BatchItemModel(ProductBatchDto batch)
        {
            BatchNo = batch.BatchNo;
            UnitQty = batch.StockQty;
            UnitName = batch.UnitName;

            this.BatchDto = batch;
        }

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public string BatchNo { get; }
        public decimal UnitQty { get; }
        public string UnitName { get; }

        /// <summary>
        /// Each tap flips IsSelected. SetProperty raises the change, so bound views update the
        /// row's checked state.
        /// </summary>
        public ICommand SelectCommand => new Command(() =>
        {
            IsSelected = !IsSelected;
        });
    }
}
