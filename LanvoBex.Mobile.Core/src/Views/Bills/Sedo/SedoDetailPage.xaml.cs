/*
 * Supplies row templates for the detail page's lists, where each row shows a product view above a
 * divider and gift rows use the same layout as product rows.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels;
using LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Bills.Sedo;
using LanvoBex.Mobile.Core.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LanvoBex.Mobile.Core.Views.Bills.Sedo
{
    public partial class SedoDetailPage : ContentPage
    {
        /// <summary>
        /// Each read of this property builds a new DataTemplate.
        /// </summary>
        private DataTemplate ProductItemTemplate => new DataTemplate(() =>
        {
            // Zero spacing keeps the divider flush against the item, since children stack
            // vertically in the order they are added.
            var layout = new StackLayout { Spacing = 0 };
            layout.Children.Add(new ProductItemView());
            layout.Children.Add(new DividerLayout());
            return layout;
        });

        private DataTemplate GiftItemTemplate => new DataTemplate(() =>
        {
            var layout = new StackLayout { Spacing = 0 };
            layout.Children.Add(new ProductItemView());
            layout.Children.Add(new DividerLayout());
            return layout;
        });
    }
}
