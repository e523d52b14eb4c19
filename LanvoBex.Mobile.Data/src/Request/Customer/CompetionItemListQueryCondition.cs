/*
 * Competitor item search filter. Each id array stays null unless the caller assigns it, and
 * IsValid starts true but, unlike the base competitor conditions, has a setter.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    /// <summary>
    /// 竞品列表查询条件
    /// </summary>
    public class CompetionItemListQueryCondition
    {
        /// <summary>
        /// Ids
        /// </summary>
        public long[] Ids { get; set; }

        /// <summary>
        /// 编码或名称
        /// </summary>
        public string NameCode { get; set; }

        public long[] ProductlineIds { get; set; }

        public long[] FactoryIds { get; set; }

        public long[] BrandIds { get; set; }

        public long[] RiceCategoryIds { get; set; }

        public long[] SpecIds { get; set; }

        /// <summary>
        /// A plain long, so it is 0 when not set rather than null.
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
  
}
