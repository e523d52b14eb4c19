/*
 * Reads a warehouse's type from its TypeCode string, either as a van-sales check or as a parsed
 * enum value.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class WarehouseExtension
    {
        public static bool IsVanSale(this WareHouseDto wareHouseDto)
        {
            // Ordinal, case-sensitive comparison. A null TypeCode returns false unless the
            // van-sales string value is also null.
            return string.Equals(wareHouseDto.TypeCode, WarehouseTypeEnum.VanSales.GetStringValue());
        }

        public static WarehouseTypeEnum GetWarehouseType(this WareHouseDto wareHouseDto)
        {
            // Parses by member name or numeric text. On failure, including a null code, the result
            // is the enum's zero value.
            System.Enum.TryParse(wareHouseDto.TypeCode, out WarehouseTypeEnum warehouseTypeEnum);
            return warehouseTypeEnum;
        }
    }
}
