namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Photo belonging to the collection record named by CompetitiveCollectId. Both the stored file
    /// name and the loadable URL are kept.
    /// </summary>
    public class CompetionProductImage
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 竞品采集主表Id
        /// </summary>
        public long CompetitiveCollectId { get; set; }

        /// <summary>
        /// 图片文件名
        /// </summary>
        public string PhotoPath { get; set; }

        /// <summary>
        /// 图片Url地址
        /// </summary>
        public string PhotoPathUrl { get; set; }
    }
}
