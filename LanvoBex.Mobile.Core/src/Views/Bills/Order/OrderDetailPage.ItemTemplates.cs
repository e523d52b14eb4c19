/*
 * Builds row templates for product and gift items; both render a product item view stacked
 * directly above a divider.
 */
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills.Order.SubViews;
using LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.Order
{
    public partial class OrderDetailPage : ContentPage
    {
        private DataTemplate CreateProductItemTemplate()
        {
            // The factory runs on each instantiation, giving every row its own views; zero spacing
            // keeps the divider flush under the item.
            return new DataTemplate(() => new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new ProductItemView(),
                    new DividerLayout()
                }
            });
        }

        private DataTemplate CreateGiftItemTemplate()
        {
            // Same layout as the product template, so gift rows render identically.
            return new DataTemplate(() => new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new ProductItemView(),
                    new DividerLayout()
                }
            });
        }
    }
}
