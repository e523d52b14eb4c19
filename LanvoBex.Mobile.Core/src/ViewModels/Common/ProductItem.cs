/*
 * Pairs a product model with an ItemType, stored as TemplateItemType. Both are set once in the
 * constructor and cannot change afterwards.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class ProductItem
    {
        public ProductItem(BaseProductItemModel item, ItemType itemType)
        {
            Product = item;
            TemplateItemType = itemType;
        }

        public BaseProductItemModel Product { get; }
        public ItemType TemplateItemType { get; }
    }
}
