namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// 选择视频文件返回Dto
    /// </summary>
    public class PickVideoResDto
    {
        /// <summary>
        /// 视频文件路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 视频大小（字节）
        /// </summary>
        public long FileLength { get; set; }
        /// <summary>
        /// 视频时长（秒）
        /// </summary>
        public long Duration { get; set; }
        /// <summary>
        /// 视频首帧图片路径
        /// </summary>
        public string FirstFramePath { get; set; }
    }
}
