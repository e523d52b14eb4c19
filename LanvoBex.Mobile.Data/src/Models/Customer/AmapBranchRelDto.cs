namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// Amap关联客户DTO
    /// </summary>
    public class AmapBranchRelDto
    {
        /// <summary>
        /// 高德地图语义Id
        /// </summary>
        public string AmapPoiId { get; set; }

        /// <summary>
        /// 渠道/网点ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 渠道/网点名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 绑定关联状态
        /// </summary>
        public int BranchRelStatus { get; set; }

        /// <summary>
        /// 绑定关联客户Id
        /// </summary>
        public long BranchRelCustId { get; set; }

        /// <summary>
        /// 绑定关联客户名称
        /// </summary>
        public string BranchRelCustName { get; set; }
    }
}
