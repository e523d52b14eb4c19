using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Common;

namespace LanvoBex.Mobile.Core
{
    /// <summary>
    /// Share settings; IsShareTextMessage picks a plain-text share instead of one built from the
    /// url, title and thumbnail.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 填写该字段为纯文本对象IShareMessage message = new WXTextObject()
        /// </summary>
        public bool IsShareTextMessage { get; set; }

        /// <summary>
        /// url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 资源二进制，比如图片。
        /// </summary>
        public byte[] ThumbnailData { get; set; }

        /// <summary>
        /// 分享方式
        /// </summary>
        public ShareType ShareType { get; set; }

        /// <summary>
        /// 分享内部类型
        /// </summary>
        public ShareObjectType ObjectType { get; set; }

        /// <summary>
        /// 小程序分享对象
        /// </summary>
        public MiniProgramDto MiniProgramDto { get; set; }
    }
}
