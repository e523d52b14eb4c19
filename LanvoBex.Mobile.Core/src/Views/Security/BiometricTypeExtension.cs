/*
 * Extension methods that turn a biometric type into display text, which the page uses in its
 * status and prompt messages.
 */
using LanvoBex.Mobile.Core.LocalAuthentication;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Core.Platform;

namespace LanvoBex.Mobile.Core.Views.Security
{
    public static class BiometricTypeExtension
    {
        public static string GetTypeName(this BiometricType type)
        {
            return type.GetDescription();
        }

        public static string GetFeatureName(this BiometricType type)
        {
            // Face, Touch and Unity each map to a fixed label; any other value gets a generic
            // unknown label.
            switch (type)
            {
                case BiometricType.Face:
                    return "面容";
                case BiometricType.Touch:
                    return "指纹";

                case BiometricType.Unity:
                    return "生物特征";

                default:
                    return "未知";
            }
        }
    }
}
