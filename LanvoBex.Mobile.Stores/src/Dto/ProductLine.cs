namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// Summary row for a product line. SedoCount and Count are separate tallies that both default
    /// to 0, so an empty line reads as 0 of each. ProdCategoryId is nullable, meaning a line may
    /// have no category.
    /// </summary>
    public class ProductLine
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public long ProdLineId { get; set; } = 0;
        /// <summary>
        /// 编码
        /// </summary>
        public string ProdLineCode { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string ProdLineName { get; set; }
        /// <summary>
        /// 分类ID
        /// </summary>
        public long? ProdCategoryId { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string ProdCategory { get; set; }
        /// <summary>
        /// 标准货品数量
        /// </summary>
        public int SedoCount { get; set; } = 0;
        /// <summary>
        /// 商品数量
        /// </summary>
        public int Count { get; set; } = 0;
    }
}
