/*
 * Chooses how each ProductItem in a Xamarin.Forms list is drawn. Detail rows get
 * ProductItemSpecialView, divider rows get DividerLayout, and any other item type gets the plain
 * ProductItemView. The templates are created once per selector instance and reused for every row.
 */
using Xamarin.Forms;

using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Base;

namespace LanvoBex.Mobile.Core.Views.Product
{
    public class ProductItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Thickness is left, top, right, bottom: plain rows get 16 of top space, while detail rows
        /// get 0.
        /// </summary>
        public DataTemplate ProductItemTemplate { get; } = new DataTemplate(() => { return new ProductItemView { Padding = new Thickness(8, 16, 8, 4) }; });
        public DataTemplate ProductItemDetailTemplate { get; } = new DataTemplate(() => { return new ProductItemSpecialView { Padding = new Thickness(8, 0, 8, 4) }; });
        public DataTemplate DividerTemplate { get; } = new DataTemplate(() => { return new DividerLayout { Padding = new Thickness(8, 12, 8, 0) }; });

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ProductItem productItem)
            {
                if (productItem.TemplateItemType == ItemType.Detail) return ProductItemDetailTemplate;

                if (productItem.TemplateItemType == ItemType.Divider) return DividerTemplate;

                return ProductItemTemplate;
            }
            // An item that is not a ProductItem gets no template from this selector.
            return null;
        }
    }

}
