using LanvoBex.Mobile.Data.Models.SaleSedoDetailModel.Request;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 最近购买商品表
    /// </summary>
    [Table("sale_recent_sedo_prod")]
    public class RecentSedoProdEntity : BaseEntity<long>
    {
        /// <summary>
        /// 客戶ID
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public long BillId { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProdId { get; set; }
    }
}
