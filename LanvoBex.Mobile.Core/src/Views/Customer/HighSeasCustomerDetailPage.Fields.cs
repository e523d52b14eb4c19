namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// The loader of the visit-record row (HighSeasCustomerDetailPage.SignRecordTemplate.cs): the elements whose resources it
    /// looks up.
    /// </summary>
    public partial class HighSeasCustomerDetailPage
    {
        private sealed partial class SignRecordTemplate
        {
            internal object[] parentValues;
            internal HighSeasCustomerDetailPage root;
        }
    }
}
