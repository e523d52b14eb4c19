namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Zero is AMap, so an unset source reads as map data.
    /// </summary>
    public enum MisControlSourceType
    {
        /// <summary>
        /// 高德数据
        /// </summary>
        AMap = 0,

        /// <summary>
        /// Welnoto = 1 has no description.
        /// </summary>
        Welnoto = 1
    }
}
