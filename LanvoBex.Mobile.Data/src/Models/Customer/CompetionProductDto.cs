using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Competitor product collected for the customer in CustId. Reference ids are non-nullable
    /// longs, so an unset reference arrives as 0. The two prices may be null, but UsageAmount
    /// cannot be. LovUnitId is a string, unlike the other ids.
    /// </summary>
    public class CompetionProductDto
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 竞品品名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 竞品产品线Id
        /// </summary>
        public long CompetitiveProductlineId { get; set; }

        /// <summary>
        /// 竞品厂家Id
        /// </summary>
        public long CompetitiveFactoryId { get; set; }

        /// <summary>
        /// 竞品品牌Id
        /// </summary>
        public long CompetitiveBrandId { get; set; }

        /// <summary>
        /// 竞品米品类Id
        /// </summary>
        public long CompetitiveRiceCategoryId { get; set; }

        /// <summary>
        /// 竞品规格Id
        /// </summary>
        public long CompetitiveSpecId { get; set; }

        /// <summary>
        /// 竞品产品线名称
        /// </summary>
        public string CompetitiveProductlineName { get; set; }

        /// <summary>
        /// 竞品厂家名称
        /// </summary>
        public string CompetitiveFactoryName { get; set; }

        /// <summary>
        /// 竞品品牌名称
        /// </summary>
        public string CompetitiveBrandName { get; set; }

        /// <summary>
        /// 竞品品类名称
        /// </summary>
        public string CompetitiveRiceCategoryName { get; set; }

        /// <summary>
        /// 竞品规格名称
        /// </summary>
        public string CompetitiveSpecName { get; set; }

        /// <summary>
        /// 使用量/月
        /// </summary>
        public double UsageAmount { get; set; }

        /// <summary>
        /// 最高价/斤
        /// </summary>
        public double? HighestPrice { get; set; }

        /// <summary>
        /// 最低价/斤
        /// </summary>
        public double? LowestPrice { get; set; }

        /// <summary>
        /// 最低价计量单位Id
        /// </summary>
        public string LovUnitId { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 竞品产品图片
        /// </summary>
        public List<CompetionProductImage> Images { get; set; }
    }
}
