namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// 文件下载状态
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// 空闲
        /// </summary>
        Idle = 0,
        /// <summary>
        /// 等待
        /// </summary>
        Waiting = 1,
        /// <summary>
        /// 准备
        /// </summary>
        Preparing = 2,
        /// <summary>
        /// 下载中
        /// </summary>
        Downloading = 3,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause = 4,
        /// <summary>
        /// 完成
        /// </summary>
        Completed = 5,
        Paused = Pause,
        Canceled = 6,
        // Names the Core code uses.
        NotStarted = Idle,
        Finished = Completed,
        PartialFail = Completed,
        ErrorWhenIgnore = Completed,
        Cancel = Canceled,
    }
}
