namespace LanvoBex.Mobile.Data.Shared
{
    /// <summary>
    /// 高德地图统一搜索请求
    /// </summary>
    public class AmapPoiSearchRequest
    {
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// 管理范围Id
        /// </summary>
        public long ScopeId { get; set; }

        /// <summary>
        /// 分部Id
        /// </summary>
        public long BranchId { get; set; }
    }
}
