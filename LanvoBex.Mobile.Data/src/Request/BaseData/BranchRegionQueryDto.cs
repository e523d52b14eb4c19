namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// Regions of one branch and business line at a level under a parent.
    /// </summary>
    public class BranchRegionQueryDto
    {
        /// <summary>
        ///  分公司Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 业务线Id
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 父Id
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 是不是客户查询
        /// true 会校验将大客户加入到本地市场中
        /// </summary>
        public bool IsCustQuery { get; set; }
        /// <summary>
        /// 客户餐渠
        /// IsCustQuery=true时才有用 
        /// </summary>
        public  string CustChannelTypeCode { get; set; }
    }
}
