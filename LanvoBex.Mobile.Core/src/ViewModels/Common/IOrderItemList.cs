/*
 * Contract for an order item list with a settable title and item type.
 */
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public interface IOrderItemList
    {
        string Title { get; set; }

        OrderItemType PurchaseItemType { get; set; }
    }
}
