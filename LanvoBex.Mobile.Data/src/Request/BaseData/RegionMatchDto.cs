namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 区划匹配对象
    /// </summary>
    public class RegionMatchDto
    {
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string District { get; set; }
        /// <summary>
        /// 镇
        /// </summary>
        public string Town { get; set; }
        /// <summary>
        /// 村
        /// </summary>
        public string Village { get; set; }
        /// <summary>
        /// 匹配等级
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 包含上级
        /// </summary>
        public bool IncludeSuperior { get; set; }
    }
}
