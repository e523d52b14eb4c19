namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    /// <summary>
    /// The loader of the order product row (ConsumerGoodsCustomerDetailPage.ProductItemTemplate.cs): the elements whose resources it looks up.
    /// </summary>
    public partial class ConsumerGoodsCustomerDetailPage
    {
        private sealed partial class ProductItemTemplate
        {
            internal object[] parentValues;
            internal ConsumerGoodsCustomerDetailPage root;
        }
    }
}
