using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Visit
{
	/// <summary>
	/// 签到信息查询条件
	/// </summary>
	public class SignInfoQueryCondition
	{
        /// <summary>
        /// Null leaves the business line unfiltered.
        /// </summary>
        public BusinessLineEnum? BusinessLine { get; set; }

        /// <summary>
        /// B端客户渠道类型
        /// </summary>
        public CpChannelType? CpChannelType { get; set; }

        /// <summary>
        /// 是否正在拜访中
        /// </summary>
        public bool Visiting { get; set; }
    }
}
