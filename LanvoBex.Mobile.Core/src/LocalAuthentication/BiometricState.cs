namespace LanvoBex.Mobile.Core.LocalAuthentication
{
    public enum BiometricState
    {
        /// <summary>
        /// Normal is 0, so a default state reads as available.
        /// </summary>
        Normal,   //可用状态

        Lockout,  //错误次数达到上限

        NoEnrolled,  //未添加面容/指纹

        HardwareError,    //硬件问题

        OtherError, //其他问题
    }
}
