/*
 * Biometric kinds, each with a Description attribute holding a display label; None's label is
 * Undefined.
 */
using System.ComponentModel;

namespace LanvoBex.Mobile.Core.LocalAuthentication
{
    public enum BiometricType
    {
        [Description("Undefined")]
        None,

        [Description("指纹认证")]
        Touch,

        [Description("面部识别")]
        Face,

        [Description("生物识别")]
        Unity
    }
}
