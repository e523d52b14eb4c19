using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// One row of a competitor product list. It carries names only, no reference ids. IsRiceType
    /// treats any non-empty rice category name as a rice product and is never written to JSON.
    /// </summary>
    public class CompetionListItemDto
    {
        /// <summary>
        /// 竞品id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 竞品名称(品名)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 竞品产品线名称
        /// </summary>
        public string CompetitiveProductLineName { get; set; }

        /// <summary>
        /// 竞品厂家名称
        /// </summary>
        public string CompetitiveFactoryName { get; set; }

        /// <summary>
        /// 竞品品牌名称
        /// </summary>
        public string CompetitiveBrandName { get; set; }

        /// <summary>
        /// 米品类名称
        /// </summary>
        public string CompetitiveRiceCategoryName { get; set; }

        /// <summary>
        /// 规格名
        /// </summary>
        public string CompetitiveSpecName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 是否是米型产品
        /// </summary>
        [JsonIgnore]
        public bool IsRiceType => !string.IsNullOrEmpty(this.CompetitiveRiceCategoryName);
    }
}
