namespace LanvoBex.Mobile.Core.DataSync.Toolkit
{
    /// <summary>
    /// Branch is 0, so an unset download type means branch data.
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// 下载与该分公司相关的数据
        /// </summary>
        Branch,

        /// <summary>
        /// 下载与改城市相关的信息
        /// </summary>
        City
    }
}
