using LanvoBex.Mobile.Core.ViewModels.Common;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// 返回一个选中的孩子下标（这个下标是这个节点中他所有孩子的下标，不是兄弟节点中所有孩子的下标）
    /// 返回可以遍历的孩子节点
    /// </summary>
    public interface RegionCascadeNode
    {
        /// <summary>
        /// 该路线节点选中的孩子节点的下标
        /// </summary>
        public int SelectChildrenIndex { get; set; }

        /// <summary>
        /// 该路线节点的可遍历的孩子节点。
        /// </summary>
        public IEnumerable<RegionTextNode> Children { get; }
    }
}
