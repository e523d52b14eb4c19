namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// AI智能录单 - 根据客户Id获取收货地址资料
    /// </summary>
    public class AIOrderCustomerAddressDto
    {
        /// <summary>
        /// 送货地址ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 行政区域ID
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 详细送货地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 送货联系人
        /// </summary>
        public string CustContactor { get; set; }

        /// <summary>
        /// 送货人联系电话
        /// </summary>
        public string ContactTel { get; set; }
    }
}
