/*
 * Kinds of change to customer information, with explicit values from zero to seven.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public enum CustomerInfoChangeAction
    {
        Customer = 0,

        DeliveryType = 1,

        SaleType = 2,

        Contactor = 3,

        PhoneNumber = 4,

        Branch = 5,

        DeliveryAddress = 6,

        BillType = 7,
        // Names the sale and purchase screens use.
        CustomerInfo = Customer,
        /// <summary>
        /// Select and CustomerInfo are aliases of Customer, so all three share the value zero and
        /// compare equal.
        /// </summary>
        Select = Customer,
    }
}
