namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    /// <summary>
    /// The loader of the customer row (CpCustomerListView.CustomerItemTemplate.cs): the elements whose resources it looks up.
    /// </summary>
    public partial class CpCustomerListView
    {
        private sealed partial class CustomerItemTemplate
        {
            internal object[] parentValues;
            internal CpCustomerListView root;
        }
    }
}
