namespace LanvoBex.Mobile.Data.Models.Bill
{
    /// <summary>
    /// 满赠计算的单据明细
    /// </summary>
    public class FullGiftDetailDto
    {
        public string XID { get; set; }
        public long ProdId { get; set; }
        public long UnitId { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public string ItemType { get; set; }
        public int BindType { get; set; }
    }
}
