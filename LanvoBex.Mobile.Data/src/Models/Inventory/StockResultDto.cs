namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 产品可用库存
    /// </summary>
    public class StockResultDto
    {
        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long ProductId { get; set; }

        public long WarehouseId { get; set; }

        public decimal UsableQty { get; set; }
    }
}
