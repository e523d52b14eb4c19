using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// KA客户拜访或活动信息的公共部分
    /// </summary>
    public class VisitOrActionBase
    {
        public long CustomerId { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public List<VisitOrActivePhoto> ImageUrls { get; set; }

        /// <summary>
        /// 拜访或活动
        /// </summary>
        public virtual CustomerVisitType VisitType { get; set; }
    }
}
