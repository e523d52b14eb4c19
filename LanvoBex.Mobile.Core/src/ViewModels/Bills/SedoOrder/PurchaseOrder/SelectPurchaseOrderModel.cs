/*
 * Wraps one purchase order for a selectable list, tracking whether the row is checked and whether
 * it may be chosen; only the checked state raises change notifications.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder
{
    public class SelectPurchaseOrderModel : ObservableObject
    {
        public SelectPurchaseOrderModel(PurchaseOrderDto purchaseOrderDto)
        {
            Order = purchaseOrderDto;
        }

        public PurchaseOrderDto Order { get; }
        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
        public bool IsSelectEnabled{ get; set; }
    }
}
