/*
 * Turns a WechatErrorCode into Chinese text for three known codes. Any other code falls back to
 * ToString, which gives the member name, or the number if the value is undeclared.
 */
namespace LanvoBex.Mobile.Data.Wechat
{
    public static class WechatErrorCodeExtensions
    {
        // 返回 errorCode 对应的中文描述
        public static string GetDescription(this WechatErrorCode errorCode)
        {
            return errorCode switch
            {
                WechatErrorCode.OK => "支付成功",
                WechatErrorCode.Common => "支付失败",
                WechatErrorCode.UserCancel => "用户取消",
                _ => errorCode.ToString()
            };
        }
    }
}
