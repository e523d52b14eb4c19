/*
 * Builds the ordered list of login types available from a LocalAuth's settings, minus any types
 * the caller excludes.
 */
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Security;
using LanvoBex.Mobile.Core.Views.Security;

namespace LanvoBex.Mobile.Core.Views.Security
{
    public static class LocalAuthExtension
    {
        /// <summary>
        /// 查找验证方式
        /// </summary>
        /// <returns></returns>
        public static List<FastLoginType> SupportLoginTypes(this LocalAuth localAuth, params FastLoginType[] exclude)
        {
            var list  = new List<FastLoginType>();
            // Normal is always added first, so the list is never empty unless the caller excludes
            // it.
            list.Add(FastLoginType.Normal);
            if (localAuth.IsSetGesturePassword)
                list.Add(FastLoginType.Gesture);

            // At most one biometric entry is added, matching the stored biometric type; other
            // values add none.
            switch (localAuth.IsSetBiometricLogin)
            {
                case LocalAuthentication.BiometricType.Touch:
                    list.Add(FastLoginType.BiometricTouch);
                    break;
                case LocalAuthentication.BiometricType.Face:
                    list.Add(FastLoginType.BiometricFace);
                    break;
                case LocalAuthentication.BiometricType.Unity:
                    list.Add(FastLoginType.BiometricUnity);
                    break;
                default:
                    break;
            }
            // Except keeps the remaining order. For example, with gesture and face set and Normal
            // excluded, the result is Gesture, BiometricFace. An empty params array also takes
            // this branch.
            if (exclude != null)
            {
                return list.Except(exclude).ToList();
            }
            return list;
        }

    }
}
