/*
 * Converts an order detail line's quantity into a whole count of minimum units and picks the
 * matching unit name. The quantity can be given in the product's base, minimum or auxiliary unit.
 * GetUnitName finds the unit by comparing the line's unit id with the product's three unit ids,
 * then scales the quantity. GetMinUnitQty rejects a missing or fractional result with an error
 * naming the product and unit.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EntityState = LanvoBex.Mobile.Stores.EntityState;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService 
    {

        static int GetMinUnitQty(decimal? quantity, UnitTypeEnum unitType, string desc)
        {
            if (quantity == null)
                throw new CaltaRo1Exception($"产品({desc})数量不能为空");
            else if (Math.Abs(quantity.Value % 1) > 0)
            {
                if (unitType == UnitTypeEnum.OuterPack)
                    throw new CaltaRo1Exception($"产品({desc})外包装单位的数量不能转换为整型的最小单位数量");
                else if (unitType == UnitTypeEnum.AssistUnit)
                    throw new CaltaRo1Exception($"产品({desc})辅助单位的数量不能转换为整型的最小单位数量");
                else if (unitType == UnitTypeEnum.MiniUnit)
                    throw new CaltaRo1Exception($"产品({desc})最小单位的数量必须为整型");
            }
            // An integral value converts directly, but a value outside int range makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(quantity);
        }

        static (string UnitName, int unitQty) GetUnitName(ProductEntity product, SeDoDetlCreateOrUpdateDto item)
        {
            var unitId = item.UnitId;
            var minFactor = product.MinFactor;
            var prodName = product.SimpleName.IsNull() ? product.Name : product.SimpleName;
            if (product.BaseUnitId == unitId)
            {
                var unitName = product.BaseUnit;
                // A base unit quantity is scaled by MinFactor, so 2 × 12 gives 24 minimum units.
                var unitQty = GetMinUnitQty(item.Quantity * minFactor, UnitTypeEnum.OuterPack, $"{prodName}-{unitName}");
                return (unitName, unitQty);
            }
            else if (product.MinUnitId == unitId)
            {
                var unitName = product.MinUnitName;
                var unitQty = GetMinUnitQty(item.Quantity, UnitTypeEnum.MiniUnit, $"{prodName}-{unitName}");
                return (unitName, unitQty);
            }
            else if (product.AuxUnitId == unitId)
            {
                var unitName = product.AuxUnitName;
                var auxFactor = product.AuxFactor;
                string desc = $"{item.Quantity * minFactor}/{auxFactor}";
                // An auxiliary quantity is scaled by MinFactor / AuxFactor, so 12 / 4 × 3 gives 9
                // minimum units, and desc shows the fraction in the error message.
                var unitQty = GetMinUnitQty(minFactor / auxFactor * item.Quantity, UnitTypeEnum.AssistUnit, $"{prodName}-({desc}){unitName}");
                return (unitName, unitQty);
            }
            // A unit id that matches none of the product's units yields an empty name and zero
            // quantity.
            return (string.Empty, 0);
        }
    }
}
