/*
 * Inventory figure for one product in one warehouse, keyed by ProductId and WarehouseId.
 */
namespace LanvoBex.Mobile.Data.Web.Res
{
    public class ProductWebInvertoryDto
    {
        public long ProductId { get; set; }

        public long WarehouseId { get; set; }

        /// <summary>
        /// 里面包含库存下限的产品基本单位的数量
        /// </summary>
        public decimal InventoryMinQty { get; set; }
    }
}
