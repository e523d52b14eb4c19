namespace LanvoBex.Mobile.Data.Request
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public abstract class QueryParameterBase
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 页数量
        /// </summary>
        public int PageSize { get; set; } = 50;

        /// <summary>
        /// 排序方式
        /// </summary>
        /// 字符串
        public string Sort { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        /// 整数
        public int Order { get; set; }
    }
}
