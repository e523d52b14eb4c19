using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 产品线和扩展产品线对应
    /// </summary>
    [Table("ext_prod_line_ship")]
    public partial class ExtProdLineShipEntity : BaseEntity<long>
    {
        /// <summary>
        /// 产品线Id
        /// </summary>
        public long ProdLineId { get; set; }

        /// <summary>
        /// 产品线编码
        /// </summary>
        public string ProdLineCode { get; set; }

        /// <summary>
        /// 产品线名称
        /// </summary>
        public string ProdLineName { get; set; }

        /// <summary>
        /// 扩展产品线Id
        /// </summary>
        public long ExtProdLineId { get; set; }

        /// <summary>
        /// 扩展产品线名称
        /// </summary>
        public string ExtProdLineName { get; set; }

        /// <summary>
        /// 扩展产品线编码
        /// </summary>
        public string ExtProdLineCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
