/*
 * Supplies the page's item templates: each factory returns a DataTemplate whose delegate builds a
 * new vertical stack holding a ProductItemView above a DividerLayout, so each rendered item
 * carries its own divider.
 */
namespace LanvoBex.Mobile.Core.Views.Bills.VirtualOrder {
    using LanvoBex.Mobile.Common;
    using LanvoBex.Mobile.Core.ViewModels.Bills.VirtualOrder;
    using LanvoBex.Mobile.Core.Views.Base;
    using LanvoBex.Mobile.Core.Views.Bills.VirtualOrder.SubViews;
    using LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews;
    using LanvoBex.Mobile.DataSync;
    using Xamarin.CommunityToolkit.Converters;
    using Xamarin.CommunityToolkit.UI.Views;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public partial class VirtualOrderDetailPage : BasePage {
        private static DataTemplate CreateProductItemTemplate() {
            // The lambda runs each time the template creates content, so every item gets fresh
            // view instances; zero spacing keeps the divider flush under the item.
            return new DataTemplate(() => new StackLayout {
                Spacing = 0d,
                Children = {
                    new ProductItemView(),
                    new DividerLayout()
                }
            });
        }

        /// <summary>
        /// Builds the same layout as CreateProductItemTemplate, so both item kinds render alike.
        /// </summary>
        private static DataTemplate CreateGiftItemTemplate() {
            return new DataTemplate(() => new StackLayout {
                Spacing = 0d,
                Children = {
                    new ProductItemView(),
                    new DividerLayout()
                }
            });
        }
    }
}
