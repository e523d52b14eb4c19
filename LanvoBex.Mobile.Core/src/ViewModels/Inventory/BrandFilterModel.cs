/*
 * Wraps a product brand in a filter button and defines equality over the brand id together with
 * the selection state.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    public class BrandFilterModel : FilterButtonModel<ProductBrandRetDto>
    {
        public BrandFilterModel(string text, ProductBrandRetDto data) : base(text, data)
        {
        }
    }

    public class BrandFilterCompare : IEqualityComparer<BrandFilterModel>
    {
        public bool Equals(BrandFilterModel x, BrandFilterModel y)
        {
            return x?.Data.ProdBrandId == y?.Data.ProdBrandId && x?.IsSelected == y?.IsSelected;
        }

        public int GetHashCode(BrandFilterModel obj)
        {
            // Adding 1 when selected keeps the hash in step with Equals, which also compares
            // IsSelected, so selected and unselected buttons for one brand usually land in
            // different buckets.
            return obj.Data.ProdBrandId.GetHashCode() + (obj.IsSelected ? 1 : 0);
        }
    }
}
