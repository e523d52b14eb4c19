namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    /// <summary>
    /// The loader of the row template in CreateOrUpdateSubsidiaryCustomerPage.xaml.g.cs: the elements whose resources it looks up.
    /// </summary>
    public partial class CreateOrUpdateSubsidiaryCustomerPage
    {
        private sealed partial class DeliveryItemTemplate
        {
            internal object[] parentValues;
            internal CreateOrUpdateSubsidiaryCustomerPage root;
        }
    }
}
