/*
 * One flat type carries an error code, error text and string fields from several kinds of WeChat
 * response, so a single response may fill only some of them. ErrCode can be turned into text with
 * WechatErrorCodeExtensions.GetDescription.
 */
namespace LanvoBex.Mobile.Data.Wechat
{
    public class WechatApiResp
    {
        public WechatErrorCode ErrCode { get; set; }

        public string ErrStr { get; set; }

        public string Transaction { get; set; }

        public string OpenId { get; set; }

        public string PrepayId { get; set; }

        public string ReturnKey { get; set; }

        public string ExtData { get; set; }

        public string Code { get; set; }

        public string State { get; set; }

        public string Url { get; set; }

        public string Lang { get; set; }

        public string Country { get; set; }
    }
}
