/*
 * Tabs of a customer list, with None at zero followed by six customer categories.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Customer.Fb
{
    public enum CustomerListTab
    {
        None = 0,

        CustomerClient = 1,

        CustomerKv = 2,

        HighSeasCustomer = 3,

        CustomerPotinal = 4,

        SubsidiaryCustomer = 5,

        DalviTorTerminal = 6
    }
}
