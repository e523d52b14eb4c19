namespace LanvoBex.Mobile.Data.Models.Inventory
{
    /// <summary>
    /// 产品库存行
    /// </summary>
    public class ProductStockResultDto
    {
        public int UnitType { get; set; }

        public long Id { get; set; }

        public long ProdId { get; set; }

        public string ProdName { get; set; }

        public string SimpleName { get; set; }

        public string MinBarCode { get; set; }

        public int SedoCount { get; set; }

        public decimal UsableTruchQty { get; set; }

        public decimal RealityTruchQty { get; set; }

        public decimal UsableQtyWgt { get; set; }

        public decimal RealityTruchWgt { get; set; }
    }
}
