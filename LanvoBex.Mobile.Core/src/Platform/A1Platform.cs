/*
 * Holds the factory for the biometric authenticator that platform code registers.
 */
using System;
using LanvoBex.Mobile.Core.LocalAuthentication;

namespace LanvoBex.Mobile.Core.Platform
{
    public static class A1Platform
    {
        private static Func<IBiometricAuth> _biometricAuthFunc;

        public static void Register(Func<IBiometricAuth> biometricAuth)
        {
            _biometricAuthFunc = biometricAuth;
        }

        /// <summary>
        /// Calls the factory on each read. Throws NullReferenceException if nothing was registered
        /// or the factory returned null.
        /// </summary>
        public static IBiometricAuth BiometricAuth =>
            _biometricAuthFunc?.Invoke() ?? throw new NullReferenceException();
    }
}
