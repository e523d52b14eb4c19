namespace LanvoBex.Mobile.Data.Shared
{
    /// <summary>
    /// Links a target record to a map point. The UnAss fields give the reason and remark when no
    /// link is made.
    /// </summary>
    public class AmapPoiAssociateDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public long TargetId { get; set; }

        /// <summary>
        /// 地图Id
        /// </summary>
        public string AmapId { get; set; }

        /// <summary>
        /// 未关联原因
        /// </summary>
        public string UnAssReason { get; set; }

        /// <summary>
        /// 未关联备注
        /// </summary>
        public string UnAssRemark { get; set; }

        /// <summary>
        /// 地图点客户dto
        /// </summary>
        public AmapPoiCustomerDto AmapPoiCustomer { get; set; }
    }
}
