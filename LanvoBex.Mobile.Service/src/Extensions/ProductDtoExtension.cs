/*
 * Builds a product's Units list from its base, auxiliary and minimum unit fields, in that order.
 * It always replaces Units, even with an empty list.
 */
using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Service.Extensions
{
    public static class ProductDtoExtension
    {
        public static void FillUnits(this ProductDto prod)
        {
            if (prod is null) return;
            var units = new List<ProductUnitItemDto>();
            // A unit id of zero or less means that unit is absent. The base unit always gets
            // factor 1.
            if (prod.BaseUnitId > 0)
            {
                units.Add(new ProductUnitItemDto() { UnitType = UnitTypeEnum.BaseUnit, ProdId = prod.Id, UnitFactor = 1, UnitId = prod.BaseUnitId, UnitName = prod.BaseUnit });
            }
            // The auxiliary unit is left out when its factor repeats the base or minimum factor.
            // For example, AuxFactor 12 with MinFactor 12 yields only the base and minimum
            // entries.
            if (prod.AuxUnitId > 0 && prod.AuxFactor != 1M && prod.AuxFactor != prod.MinFactor)
            {
                units.Add(new ProductUnitItemDto() { UnitType = UnitTypeEnum.AuxUnit, ProdId = prod.Id, UnitFactor = prod.AuxFactor, UnitId = prod.AuxUnitId, UnitName = prod.AuxUnitName });
            }
            if (prod.MinUnitId > 0)
            {
                units.Add(new ProductUnitItemDto() { UnitType = UnitTypeEnum.MinUnit, ProdId = prod.Id, UnitFactor = prod.MinFactor, UnitId = prod.MinUnitId, UnitName = prod.MinUnitName });
            }
            prod.Units = units;
        }
    }
}
