/*
 * Describes a removal: either every item via RemoveAll, or only the items whose product ids are
 * listed.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class RemoveArg
    {
        /// <summary>
        /// 全部移除
        /// </summary>
        public bool RemoveAll { get; set; }
        /// <summary>
        /// 指定商品移除
        /// </summary>
        public List<long> ProductIds { get; set; }
    }
}
