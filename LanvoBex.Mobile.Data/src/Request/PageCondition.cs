namespace LanvoBex.Mobile.Data.Request
{
    /// <summary>
    /// 分页条件
    /// </summary>
    public class PageCondition
    {
        /// <summary>
        ///  页码
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }
    }
}
