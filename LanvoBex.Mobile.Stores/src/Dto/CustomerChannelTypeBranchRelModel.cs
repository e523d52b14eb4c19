namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 业务条线相关渠道类型负责结构
    /// </summary>
    public class CustomerChannelTypeBranchRelModel
    {
        /// <summary>
        /// 业务条线ID
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 条线编码
        /// </summary>
        public string BussLineCode { get; set; }
        /// <summary>
        /// 条线名称
        /// </summary>
        public string BussLineName { get; set; }
        /// <summary>
        /// 主数据代码
        /// </summary>
        public long MdpId { get; set; }
        /// <summary>
        /// 渠道类型ID
        /// </summary>
        public long CustomerChannelTypeId { get; set; }
        /// <summary>
        /// 渠道类型名称
        /// </summary>
        public string CustomerChannelTypeName { get; set; }
        /// <summary>
        /// 渠道类型编码
        /// </summary>
        public string CustomerChannelTypeCode { get; set; }
    }
}
