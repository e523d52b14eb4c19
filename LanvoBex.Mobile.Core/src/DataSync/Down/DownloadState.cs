namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// Stages in declared order; None, value 0, is the state before any stage starts.
    /// </summary>
    public enum DownloadState
    {
        None,

        /// <summary>
        /// 获取下载地址
        /// </summary>
        FetchDownloadUrl,

        /// <summary>
        /// 下载中
        /// </summary>
        Downloading,

        /// <summary>
        /// 解压中
        /// </summary>
        Unzip,

        /// <summary>
        /// 初始化本地数据库
        /// </summary>
        InitDB,

        MoveFile,
    }
}
