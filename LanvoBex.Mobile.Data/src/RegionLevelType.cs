namespace LanvoBex.Mobile.Data
{
    /// <summary>
    /// 大区管理单位类型
    /// </summary>
    public enum RegionLevelType
    {
        /// <summary>
        /// Levels run from 0 at Country to 5 at Village; a larger value means a finer level.
        /// </summary>
        Country = 0,
        Province = 1,
        City = 2,
        District = 3,
        Town = 4,
        Village = 5,
        // Names the Core code uses.
        County = District,
    }
}
