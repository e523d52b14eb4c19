namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 库存流水：一行单据明细对库存余额的变动
    /// </summary>
    public class SedoStockWater
    {
        public long BillId { get; set; }

        public int StatusId { get; set; }

        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long DistributorContractId { get; set; }

        public long WareHouseId { get; set; }

        public long ProdId { get; set; }

        public decimal ChangeQty { get; set; }
    }
}
