using SQLite;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 公司产品
    /// </summary>
    [Table("company_product")]
    public partial class CompanyProductEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        [Indexed(Name = "cproduct_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        [Indexed(Name = "cproduct_ProdId")]
        public long ProdId { get; set; }

    }
}
