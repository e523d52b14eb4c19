namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 库存合计
    /// </summary>
    public class ProductStockSummaryDto
    {
        public decimal TotalQuantity { get; set; }

        public decimal TotalWeight { get; set; }
    }
}
