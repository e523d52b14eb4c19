namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 销售线路查询对象
    /// </summary>
    public class SalesRouteQueryDto
    {
        /// <summary>
        /// 编码名称
        /// </summary>
        public string NameOrCodeLike { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 有效性
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}
