using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Data.Models.BaseData
{
    /// <summary>
    /// 行政区域（省/市/区县）。FullName and FullPath hold the names and ids from the province
    /// down to this region, '/'-separated, e.g. "11/1101/110101".
    /// </summary>
    public class RegionDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public long ParentId { get; set; }

        public string FullName { get; set; }

        public string FullPath { get; set; }

        /// <summary>
        /// 首字母
        /// </summary>
        public string Letter { get; set; }

        /// <summary>
        /// 下级区域
        /// </summary>
        public List<RegionDto> Child { get; set; }

        /// <summary>
        /// The region one level up, taken from FullPath and FullName; null for a top-level region.
        /// </summary>
        public RegionDto GetParent()
        {
            var paths = FullPath?.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (paths == null || paths.Length < 2)
            {
                return null;
            }

            var names = FullName?.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
            var parentPaths = paths.Take(paths.Length - 1).ToArray();
            var parentNames = names.Take(Math.Min(names.Length, parentPaths.Length)).ToArray();
            return new RegionDto
            {
                Id = long.Parse(parentPaths[parentPaths.Length - 1]),
                Name = parentNames.Length == parentPaths.Length ? parentNames[parentNames.Length - 1] : null,
                ParentId = parentPaths.Length > 1 ? long.Parse(parentPaths[parentPaths.Length - 2]) : 0,
                FullPath = string.Join("/", parentPaths),
                FullName = string.Join("/", parentNames)
            };
        }
    }
}
