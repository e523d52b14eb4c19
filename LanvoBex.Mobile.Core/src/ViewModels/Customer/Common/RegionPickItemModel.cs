using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    /// <summary>
    /// One region in the picker list. Level matches the keys in RegionPickViewModel's selection
    /// map.
    /// </summary>
    public class RegionPickItemModel : DataPickItemModel
    {
        /// <summary>
        /// 行政区全称编码
        /// </summary>
        public string FullId { get; set; }

        /// <summary>
        /// 行政区全称
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 父id
        /// </summary>
        public long ParentId { get; set; }
    }
}
