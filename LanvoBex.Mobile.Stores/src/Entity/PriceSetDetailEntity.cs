using LanvoBex.Mobile.Data.Models;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 物价表(详情)
    /// </summary>
    [Table("price_set_detail")]
    public partial class PriceSetDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 物价Id
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品单位Id
        /// </summary>
        public long ProdUnitId { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
    }
}
