using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售品相
    /// </summary>
    [Table("customer_sale_prod_line")]
    public class CustomerSaleProdLineEntity : BaseEntity<long>
    {
        /// <summary>
        /// 本次这个表由handleData中删除完就生成，没有远程Id
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 一级品类
        /// </summary>
        public string ExtProdlineName  { get; set; }

        /// <summary>
        /// 产品标签排重
        /// </summary>
        public int ProdlineLable { get; set; }
    }
}
