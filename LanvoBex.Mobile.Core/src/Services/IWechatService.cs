/*
 * WeChat SDK contract covering install and pay-support checks, login, payment and sharing an HTML
 * page. Login, payment and sharing each report back through a response handler.
 */
using LanvoBex.Mobile.Data.Wechat;

namespace LanvoBex.Mobile.Core.Services
{
    public interface IWechatService
    {
        /// <summary>
        /// Thumbnail limits for shared pages: data length 32768, and a 100 by 100 size.
        /// </summary>
        public const int ThumbLength = 32768;

        public const int ThumbHeight = 100;

        public const int ThumbWidth = 100;

        bool AppInstalled();

        bool PaySupported();

        void Login(string state, WechatApiRespHandler loginResultHandler);

        void Pay(WechatPayParams payParams, WechatApiRespHandler payResultHandler);
        
        void ShareHtmlPage(string url, string title, string description, byte[] thumbnailData, ShareType shareType,WechatApiRespHandler shareHandler);
   }
}
