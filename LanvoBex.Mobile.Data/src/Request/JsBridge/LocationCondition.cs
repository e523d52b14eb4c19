namespace LanvoBex.Mobile.Data.Request.JsBridge
{
    /// <summary>
    /// 获取定位的条件
    /// </summary>
    public class LocationCondition
    {
        /// <summary>
        /// 是否需要高精度定位 传 true 约需 10s 高精度定位失败会尝试低精度定位
        /// </summary>
        public bool HighAccuracy { get; set; }

        /// <summary>
        /// 是否需要详细地址 暂时固定传 true
        /// </summary>
        public bool NeedAddress { get; set; } = true;
    }
}
