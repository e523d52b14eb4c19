namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// Limits for recording a video. They default to 60000 (60 s) and 62914560 bytes, the same as
    /// PickVideoReqDto.
    /// </summary>
    public class TakeVideoReqDto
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
