namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no media type.
    /// </summary>
    public enum PhotoType
    {
        /// <summary>
        /// 图片
        /// </summary>
        Image =1,
        /// <summary>
        /// 视频
        /// </summary>
        Video =2
    }
}
