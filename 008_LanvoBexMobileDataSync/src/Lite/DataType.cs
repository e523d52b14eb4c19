namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// 拾取
        /// </summary>
        RedCollect = 1,
        // Names the Core code uses.
        Wage = 2,
    }
}
