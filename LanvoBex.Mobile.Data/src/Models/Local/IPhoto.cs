namespace LanvoBex.Mobile.Data.Models.Local
{
    /// <summary>
    /// PhotoKey can be set, while PhotoUrl is read-only.
    /// </summary>
    public interface IPhoto
    {
        /// <summary>
        /// 上传图片文件唯一标识
        /// </summary>
        string PhotoKey { get; set; }

        /// <summary>
        /// 文件URL
        /// </summary>
        string PhotoUrl { get; }

    }
}
