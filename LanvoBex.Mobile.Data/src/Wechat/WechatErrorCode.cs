namespace LanvoBex.Mobile.Data.Wechat
{
    /// <summary>
    /// Zero is success. Failures are negative, and -2 separates a user cancel from other errors.
    /// </summary>
    public enum WechatErrorCode
    {
        OK = 0,
        Common = -1,
        UserCancel = -2,
        // Names the Core code uses.
        Success = OK,
    }
}
