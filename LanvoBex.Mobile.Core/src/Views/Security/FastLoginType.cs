namespace LanvoBex.Mobile.Core.Views.Security
{
    /// <summary>
    /// 快速登录类型
    /// </summary>
    public enum FastLoginType
    {
        /// <summary>
        /// 正常登录
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 手势快速登录
        /// </summary>
        Gesture = 1,
        /// <summary>
        /// 指纹快速登录
        /// </summary>
        BiometricTouch = 2,
        /// <summary>
        /// 人脸快速登录
        /// </summary>
        BiometricFace = 3,
        /// <summary>
        /// 指纹和人脸快速登录
        /// </summary>
        BiometricUnity = 4,
    }
}
