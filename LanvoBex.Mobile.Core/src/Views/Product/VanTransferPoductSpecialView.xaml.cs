/*
 * A content view that binds to a product: when it is given a ProductItem, it swaps in that item's
 * Product before its XAML bindings apply.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VanTransferPoductSpecialView : ContentView
    {
        public VanTransferPoductSpecialView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            if (BindingContext is ProductItem productItem)
            {
                // Setting BindingContext runs this method again with the Product, which then
                // reaches the base call. Returning here stops the base call from also running for
                // the wrapper.
                BindingContext = productItem.Product;
                return;
            }
            base.OnBindingContextChanged();
        }
    }
}
