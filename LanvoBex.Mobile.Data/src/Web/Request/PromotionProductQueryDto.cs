namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 促销品搜索Dto
    /// </summary>
    public class PromotionProductQueryDto
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long? DistributorId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long? CustomerId { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }
    }
}
