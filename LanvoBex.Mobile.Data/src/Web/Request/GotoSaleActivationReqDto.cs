namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 跳转至拜访动销请求dto
    /// </summary>
    public class GotoSaleActivationReqDto
    {
        /// <summary>
        /// 标准客户编Id
        /// </summary>
        public long StdCustId { get; set; }
        /// <summary>
        /// 标准客户编码
        /// </summary>
        public string StdCustCode { get; set; }

        /// <summary>
        /// 标准客户名称
        /// </summary>
        public string StdCustName { get; set; }

        /// <summary>
        /// 是否渠道单
        /// </summary>
        public bool IsChannel { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 签到Id
        /// </summary>
        public long SignId { get; set; }
    }
}
