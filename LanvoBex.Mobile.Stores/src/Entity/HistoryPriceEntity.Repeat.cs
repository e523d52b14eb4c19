/*
 * Holds one price for a company, customer, product and unit, with the bill id and number it came
 * from, as a row of sale_history_price whose auto-incremented long Id comes from BaseEntity.
 */
using LanvoBex.Mobile.Data.Models.HistoryPriceModel;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 最近销售价格
    /// </summary>
    [Table("sale_history_price")]
    public class HistoryPriceEntity:BaseEntity<long>
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 单据Id
        /// </summary>
        public long BillId { get; set; }

        public string BillNo { get; set; }

        public long CustId { get; set; }

        public long ProdId { get; set; }

        public long UnitId { get; set; }

        public string Unit { get; set; }

        public decimal Price {  get; set; }
    }
}
