using LanvoBex.Mobile.Data.Models;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 商品线
    /// </summary>
    [Table("product_line")]
    public partial class ProductLineEntity : BaseEntity<long>
    {
        /// <summary>
        /// 类型名
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// Nullable, so a product line can leave this flag unset. This differs from the
        /// non-nullable IsWelnoto on ProductEntity.
        /// </summary>
        public bool? IsWelnoto { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// MDP Id
        /// </summary>
        public long MdpId { get; set; }
    }
}
