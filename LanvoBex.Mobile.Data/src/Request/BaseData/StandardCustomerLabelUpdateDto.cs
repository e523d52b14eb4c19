/*
 * Pairs a list of standard customer ids with one label dictionary keyed by integer.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 标准客户标签更新对象
    /// </summary>
    public class StandardCustomerLabelUpdateDto
    {
        /// <summary>
        /// 写拟合客户需要传参
        /// </summary>
        public List<long> StdCustIds { get; set; }
        public Dictionary<int, string> Labels { get; set; }
    }
}
