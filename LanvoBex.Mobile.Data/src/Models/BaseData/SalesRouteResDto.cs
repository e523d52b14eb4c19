namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 销售线路
    /// </summary>
    public class SalesRouteResDto
    {
        public long SaleLineId { get; set; }
        public string SaleLineName { get; set; }
    }
}
