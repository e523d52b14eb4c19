/*
 * Tells whether a stock transfer counts as returning goods, judged by the type codes of its source
 * and destination warehouses.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class StockTransferWarehouseExtension
    {

        public static bool IsReturnGoods(this StockTransferInfoDto dto)
        {
            // True only when the source code equals the van-sales code and the destination code
            // does not.
            return (string.Equals(dto.SrcWareHouseTypeCode, WarehouseTypeEnum.VanSales.GetStringValue()) && !string.Equals(dto.DestWareHouseTypeCode, WarehouseTypeEnum.VanSales.GetStringValue()));
        }
    }
}
