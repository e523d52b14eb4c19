namespace LanvoBex.Mobile.Data.Models.Product
{
    /// <summary>
    /// 商品选择返回DTO
    /// </summary>
    public class PickProductDto
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 商品SAP编码
        /// </summary>
        public string SapCode { get; set; }

        /// <summary>
        /// 商品最小条码码
        /// </summary>
        public string MinBarCode { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string PhotoUrl { get; set; }
    }
}
