namespace LanvoBex.Mobile.Core.Views.Customer.Std
{
    /// <summary>
    /// The loader of the customer summary card (Edit.CustomerCardTemplate.cs): the elements whose resources it looks up.
    /// </summary>
    public partial class Edit
    {
        private sealed partial class CustomerCardTemplate
        {
            internal object[] parentValues;
            internal Edit root;
        }
    }
}
