using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// 选择图片
    /// </summary>
    public class ChooseFileResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public ErrorCode Code { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
    }
}
