/*
 * Local authentication results; Success is zero, the remaining values are failure kinds, and
 * ErrorOther is the catch-all.
 */
namespace LanvoBex.Mobile.Core.LocalAuthentication
{
    public enum AuthErrorCode
    {
        Success,
        ErrorUserFallback,
        /// <summary>
        /// 用户点击取消
        /// </summary>
        ErrorUserPressCancelButton,
        ErrorLockout,
        ErrorSystemCanceled,
        ErrorNoEnrolled,
        ErrorAppCanceled,
        ErrorAuthFailed,
        ErrorOther
    }
}
