/*
 * Delivery list rows: an existing delivery entry or the add button.
 */
namespace LanvoBex.Mobile.Core.Models.AddCustomer
{
    public enum DeliveryInfoItemType
    {
        DeliveryInfo,
        AddDelivery
    }
}
