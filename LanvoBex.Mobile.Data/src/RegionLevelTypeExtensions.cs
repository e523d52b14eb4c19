/*
 * Steps a RegionLevelType one level up or down by adding or subtracting one from its numeric
 * value. Country, which has no level above it, and Village, which has no level below it, throw
 * instead.
 */
using System;

namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// 行政区划等级
    /// </summary>
    public static class RegionLevelTypeExtensions
    {
        /// <summary>
        /// 获取上一级行政级别
        /// </summary>
        public static RegionLevelType GetSuperiorLevel(this RegionLevelType level)
        {
            if (level == RegionLevelType.Country)
            {
                throw new Exception("国家没有上级行政区域");
            }

            // This works only if the levels are numbered consecutively, with broader levels having
            // lower numbers.
            var value = (int)level - 1;

            return (RegionLevelType)value;
        }

        /// <summary>
        /// 获取下一级行政级别
        /// </summary>
        public static RegionLevelType GetJuniorLevel(this RegionLevelType level)
        {
            if (level == RegionLevelType.Village)
            {
                throw new Exception("村、社区没有下级行政区域");
            }

            // Only Village is checked, so any value above Village would be cast to an undeclared
            // level.
            var value = (int)level + 1;

            return (RegionLevelType)value;
        }
    }
}
