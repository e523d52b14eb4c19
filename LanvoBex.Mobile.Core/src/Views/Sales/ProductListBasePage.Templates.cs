using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    public partial class ProductListBasePage
    {
        private DataTemplate _secondaryCategoryTemplate;

        /// <summary>
        /// The row of a second-level category; the category list in the XAML binds to it.
        /// </summary>
        public DataTemplate SecondaryCategoryTemplate => _secondaryCategoryTemplate ??= CreateSecondaryCategoryTemplate();
    }
}
