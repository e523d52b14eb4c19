using LanvoBex.Mobile.Data.Enums;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// 日化样本人和对应的渠道和客户类型组合返回对象
    /// </summary>
    public class DailyChemicalEmpWebResDto
    {
        /// <summary>
        /// 业务线IDS
        /// </summary>
        public List<long> BusinessLineIds { get; set; }

        /// <summary>
        /// 渠道类型IDS
        /// </summary>
        public List<long> ChannelTypeIds { get; set; }
    }
}
