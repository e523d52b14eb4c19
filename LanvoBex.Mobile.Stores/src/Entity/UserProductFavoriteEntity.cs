using LanvoBex.Mobile.Data.Models;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 用户商品收藏
    /// </summary>
    [Table("user_product_favorite")]
    public partial class UserProductFavoriteEntity: BaseEntity<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        [Indexed(Name = "favorite_CompanyId")]
        public long CompanyId { get; set; }

        /// <summary>
        /// 业务员Id
        /// </summary>
        [Indexed(Name = "favorite_UserId")]
        public long UserId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        [Indexed(Name = "favorite_ProdId")]
        public long ProdId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
