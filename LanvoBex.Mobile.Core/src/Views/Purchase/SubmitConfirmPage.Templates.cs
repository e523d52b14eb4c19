using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class SubmitConfirmPage
    {
        private DataTemplate _productTemplate;

        /// <summary>
        /// The row of one order line, built by ProductItemTemplate; the XAML lists bind to it.
        /// </summary>
        public DataTemplate ProductTemplate => _productTemplate ??= new DataTemplate(new ProductItemTemplate(this).LoadDataTemplate);

        private sealed partial class ProductItemTemplate
        {
            private readonly object[] parentValues;

            internal ProductItemTemplate(SubmitConfirmPage page)
            {
                // Resources are looked up on the page first.
                parentValues = new object[] { page };
            }
        }
    }
}
