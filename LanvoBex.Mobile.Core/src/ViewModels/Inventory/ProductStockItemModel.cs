/*
 * Holds one product's stock figures for binding to a view. The four quantity and weight values are
 * nullable and raise change notifications through SetProperty, while Id, Code and Name are plain
 * auto-properties that raise no notification when set.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class ProductStockItemModel : NotificationObject
    {
        private decimal? _totalQuantity;
        private decimal? _availableQuantity;
        private decimal? _totalWeight;
        private decimal? _availableWeight;
        
        /// <summary>
        /// Identity fields are set once when the item is built, so a later change to them does not
        /// refresh bound views.
        /// </summary>
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Total and available figures are kept apart for both quantity and weight, and each setter
        /// stores its own backing field through SetProperty.
        /// </summary>
        public decimal? TotalQuantity
        {
            get => _totalQuantity;
            set => SetProperty(ref _totalQuantity, value);
        }

        public decimal? AvailableQuantity
        {
            get => _availableQuantity;
            set => SetProperty(ref _availableQuantity, value);
        }

        public decimal? TotalWeight
        {
            get => _totalWeight;
            set => SetProperty(ref _totalWeight, value);
        }

        public decimal? AvailableWeight
        {
            get => _availableWeight;
            set => SetProperty(ref _availableWeight, value);
        }
    }
} 
