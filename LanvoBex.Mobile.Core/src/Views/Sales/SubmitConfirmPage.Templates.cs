using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    public partial class SubmitConfirmPage
    {
        private DataTemplate _productTemplate;

        /// <summary>
        /// The row of one order line, built by ProductTemplateLoader; the XAML lists bind to it.
        /// </summary>
        public DataTemplate ProductTemplate => _productTemplate ??= new DataTemplate(new ProductTemplateLoader(this).LoadDataTemplate);

        private sealed partial class ProductTemplateLoader
        {
            private readonly SubmitConfirmPage root;

            internal ProductTemplateLoader(SubmitConfirmPage root)
            {
                this.root = root;
            }
        }
    }
}
