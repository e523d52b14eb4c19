using System.ComponentModel;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// Share target for a WeChat share: a chat session or the friends feed; the Description text
    /// may be shown in the UI.
    /// </summary>
    public enum ShareType
    {
        /// <summary>
        /// 聊天
        /// </summary>
        [Description("聊天")]
        Session = 0,
        /// <summary>
        /// 朋友圈
        /// </summary>
        [Description("朋友圈")]
        Blog = 1,
    }
}
