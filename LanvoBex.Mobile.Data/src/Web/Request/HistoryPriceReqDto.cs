namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 历史价格查询dto
    /// </summary>
    public class HistoryPriceReqDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }
    }
}
