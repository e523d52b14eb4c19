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
        // The name the Core code reads the reward entries under (the upload services report them as 1).
        Wage = RedCollect,
    }
}
