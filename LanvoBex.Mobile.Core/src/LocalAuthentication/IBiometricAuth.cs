/*
 * Platform biometric authenticator that reports support state, domain state and type, and delivers
 * the outcome through an optional callback rather than a task.
 */
using System;

namespace LanvoBex.Mobile.Core.LocalAuthentication
{
    public interface IBiometricAuth
    {
        BiometricState IsSupport { get; }

        string DomainState { get; }

        BiometricType Type { get; }

        void AuthenticateAsync(string title, string cancelText, string fallbackButtonText = null, Action<AuthResult> result = null);
    }
}
