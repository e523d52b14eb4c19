/*
 * Kinds of change to an item: price, quantity, price type, price items, or price and quantity
 * state.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public enum ChangeType
    {
        Price = 0,
        Quantity = 1,
        PriceType = 2,
        PriceItems = 3,
        PriceQuantityState = 4,
    }
}
