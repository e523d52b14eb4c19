namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Limits for picking a video. MaxDuration 60 * 1000 is 60000, documented as 60 s. MaxLength 60
    /// * 1024 * 1024 is 62914560 bytes.
    /// </summary>
    public class PickVideoReqDto
    {
        /// <summary>
        /// 第一帧
        /// </summary>
        public bool IsFirstFrameRequired { get; set; }

        /// <summary>
        /// 最大时长
        /// </summary>
        public long MaxDuration { get; set; } = 60 * 1000;//60s

        /// <summary>
        /// 最大文件长度
        /// </summary>
        public long MaxLength { get; set; } = 60 * 1024 * 1024;//60m
    }
}
