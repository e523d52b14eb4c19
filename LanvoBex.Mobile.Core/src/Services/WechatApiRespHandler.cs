/*
 * Callback signature that receives one WeChat API response object.
 */
using LanvoBex.Mobile.Data.Wechat;

namespace LanvoBex.Mobile.Core.Services
{
    public delegate void WechatApiRespHandler(WechatApiResp resp);
}
