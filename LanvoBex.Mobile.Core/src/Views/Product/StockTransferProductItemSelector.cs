/*
 * Picks row templates for stock transfer product lists using the same rules as
 * ProductItemTemplateSelector. The only difference is that detail rows use
 * VanTransferPoductSpecialView.
 */
using Xamarin.Forms;

using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.Product
{
    public class StockTransferProductItemSelector : DataTemplateSelector
    {
        public DataTemplate ProductItemTemplate { get; } = new DataTemplate(() => { return new ProductItemView { Padding = new Thickness(8, 16, 8, 4) }; });
        public DataTemplate ProductItemDetailTemplate { get; } = new DataTemplate(() => { return new VanTransferPoductSpecialView { Padding = new Thickness(8, 0, 8, 4) }; });
        public DataTemplate DividerTemplate { get; } = new DataTemplate(() => { return new DividerLayout { Padding = new Thickness(8, 12, 8, 0) }; });

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ProductItem productItem)
            {
                // Detail and Divider are checked first, and every other ItemType value falls
                // through to the plain row template.
                if (productItem.TemplateItemType == ItemType.Detail) return ProductItemDetailTemplate;

                if (productItem.TemplateItemType == ItemType.Divider) return DividerTemplate;

                return ProductItemTemplate;
            }
            // An object that is not a ProductItem returns null, so no template is chosen for it.
            return null;
        }
    }
}
