namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// Result of a video capture. Duration is documented in seconds, and FirstFramePath is filled
    /// only when a cover frame was produced.
    /// </summary>
    public class TakeVideoResDto
    {
        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 文件长度
        /// </summary>
        public long FileLength { get; set; }

        /// <summary>
        /// 时长（秒）
        /// </summary>
        public long Duration { get; set; }

        /// <summary>
        /// 封面路径
        /// </summary>
        public string FirstFramePath { get; set; }
    }
}
