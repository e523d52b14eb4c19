namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// Summary row for an extended product line. Count starts at 0, so a line with no matched
    /// products still reports 0 rather than needing a null check.
    /// </summary>
    public class ProductExtLine
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long ExtProdLineId { get; set; } = 0;
        /// <summary>
        /// 编码
        /// </summary>
        public string ExtProdLineCode { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string ExtProdLineName { get; set; }
        /// <summary>
        /// 分类ID
        /// </summary>
        public long? ProdCategoryId { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string ProdCategory { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int Count { get; set; } = 0;

    }
}
