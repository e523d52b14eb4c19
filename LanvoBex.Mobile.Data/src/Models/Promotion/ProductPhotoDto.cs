using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Promotion
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public class ProductPhotoDto
    {
        public long Id { get; set; }
        /// <summary>
        /// 积分活动类型
        /// 1:小主品积分;2:小功能品;3:小冲量品;4:小战斗品
        /// </summary>
        public int ProdType { get; set; }
        /// <summary>
        /// 图片类型
        /// 1：封面
        /// 2：商品图片
        /// 3：内容介绍图
        /// </summary>
        public PhotoType ImageType { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string PhotoPath { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string PhotoPathUrl { get; set; }
    }
}
