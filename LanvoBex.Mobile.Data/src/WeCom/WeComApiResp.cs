/*
 * Holds a WeCom call's result as an error code and a message.
 */
namespace LanvoBex.Mobile.Data.WeCom
{
    public class WeComApiResp
    {
        public WeComErrorCode ErrorCode { get; set; }

        public string Message { get; set; }
    }
}
