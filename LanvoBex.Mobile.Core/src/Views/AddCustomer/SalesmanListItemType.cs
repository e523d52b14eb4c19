/*
 * Salesman list row kinds: a salesman, or the add-salesman entry.
 */
namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    public enum SalesmanListItemType
    {
        Salesman = 0,

        AddSalesman = 1,
    }
}
