/*
 * Contract for one line of a stock transfer: product, unit, quantity and remark, with the unit's
 * kind given as a UnitTypeEnum.
 */
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Inventory
{
    public interface IStockTransferDetailDto
    {
        long Id { get; set; }
        long ProdId { get; set; }
        /// <summary>
        /// 1：外包装单位，2：辅助单位，3：最小单位，4：重量单位
        /// </summary>
        long UnitId { get; set; }

        /// <summary>
        /// 1：外包装单位，2：辅助单位，3：最小单位
        /// </summary>
        UnitTypeEnum UnitType { get; set; }
        string UnitName { get; set; }
        /// <summary>
        /// This is a decimal, so it can hold fractional quantities.
        /// </summary>
        decimal Quantity { get; set; }
        string Remark { get; set; }
    }
}
