/*
 * Filters active types by channel type code Ids; IsValid starts true unless a caller sets it
 * false.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.VisitActive
{
    public class ActiveTypeQueryCondition
    {
        /// <summary>
        /// 渠道类型编码Ids
        /// </summary>
        public List<string> ChannelTypeIds { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; } = true;
    }
}
