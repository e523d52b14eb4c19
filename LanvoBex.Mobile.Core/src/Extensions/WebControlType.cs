/*
 * Selects which web control page to show: customer, order or home.
 */
namespace LanvoBex.Mobile.Core.Extensions
{
    public enum WebControlType
    {
        Customer,
        Order,
        Home,
    }
}
