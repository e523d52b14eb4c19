// Stand-in for AndroidX.Biometric.BiometricManager: whether the device can authenticate the user with a biometric.
// The device's sensor is a fingerprint sensor with a finger enrolled; ANDROIDDEVICE_BIOMETRIC changes that:
// "none-enrolled" (no finger enrolled), "no-hardware" (no sensor), "unavailable" (sensor not available).
using System;
using Android.Content;

namespace AndroidX.Biometric
{
    public class BiometricManager : Java.Lang.Object
    {
        public const int BiometricSuccess = 0;
        public const int BiometricErrorHwUnavailable = 1;
        public const int BiometricErrorNoneEnrolled = 11;
        public const int BiometricErrorNoHardware = 12;

        private BiometricManager()
        {
        }

        public static BiometricManager From(Context context) => new BiometricManager();

        public int CanAuthenticate(int authenticators)
        {
            switch (Environment.GetEnvironmentVariable("ANDROIDDEVICE_BIOMETRIC"))
            {
                case "none-enrolled": return BiometricErrorNoneEnrolled;
                case "no-hardware": return BiometricErrorNoHardware;
                case "unavailable": return BiometricErrorHwUnavailable;
                default: return BiometricSuccess;
            }
        }

        public static class Authenticators
        {
            public const int BiometricStrong = 15;
            public const int BiometricWeak = 255;
            public const int DeviceCredential = 32768;
        }
    }
}
