/*
 * Implements the core biometric interface on Android with AndroidX Biometric. Support is checked
 * by BiometricManager against strong or weak biometrics, and authentication shows a
 * BiometricPrompt on a host activity that is held weakly. AuthenticateAsync returns as soon as the
 * prompt is shown. The outcome arrives later through OnAuthenticateCallback, which maps Android
 * error codes to AuthErrorCode and invokes the caller's action on the main executor.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using LanvoBex.Mobile.Core.LocalAuthentication;
using System;
using Android.Content;
using AndroidX.Biometric;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;

namespace LanvoBex.Mobile.Droid.Authentication
{
    public class BiometricAuth : IBiometricAuth
    {
        private BiometricManager _biometricManager;
        /// <summary>
        /// Weak so this object does not keep the activity alive; after collection AuthenticateAsync
        /// throws NotSupportedException.
        /// </summary>
        private WeakReference<FragmentActivity> _activityRef;

        public BiometricAuth(FragmentActivity activity)
        {
            _biometricManager = BiometricManager.From(Application.Context);
            _activityRef = new WeakReference<FragmentActivity>(activity);
        }

        public BiometricState IsSupport => IsSupportF();

        /// <summary>
        /// Always empty and always reports Touch, whatever sensor the device has.
        /// </summary>
        public string DomainState => "";

        public BiometricType Type => BiometricType.Touch;

        private BiometricState IsSupportF()
        {
            // Missing or unavailable hardware maps to HardwareError, no enrolment maps to NoEnrolled,
            // and any other code maps to OtherError.
            return _biometricManager.CanAuthenticate(BiometricManager.Authenticators.BiometricStrong |
                                                     BiometricManager.Authenticators.BiometricWeak) switch
            {
                BiometricManager.BiometricSuccess => BiometricState.Normal,
                BiometricManager.BiometricErrorNoHardware or BiometricManager.BiometricErrorHwUnavailable =>
                    BiometricState.HardwareError,
                BiometricManager.BiometricErrorNoneEnrolled => BiometricState.NoEnrolled,
                _ => BiometricState.OtherError
            };
        }

        public void AuthenticateAsync(string title, string cancelText, string fallbackButtonText = null,
            Action<AuthResult> resultAction = null)
        {
            if (!_activityRef.TryGetTarget(out var context))
            {
                throw new NotSupportedException("the host activity is null");
            }


            // Callbacks run on the application's main-thread executor.
            var biometricPrompt = new BiometricPrompt(context, ContextCompat.GetMainExecutor(Application.Context),
            new OnAuthenticateCallback(resultAction));
            // Confirmation is off, so passive biometrics finish without an extra tap;
            // fallbackButtonText only decides whether device credentials are allowed and is never
            // shown as text.
            var promptInfo = new BiometricPrompt.PromptInfo.Builder().SetTitle(title)
                .SetNegativeButtonText(cancelText)
                .SetAllowedAuthenticators(BiometricManager.Authenticators.BiometricStrong |
                                          BiometricManager.Authenticators.BiometricWeak)
                .SetConfirmationRequired(false)
                .SetDeviceCredentialAllowed(!string.IsNullOrEmpty(fallbackButtonText))
                .Build();
            biometricPrompt.Authenticate(promptInfo);
        }
    }

    internal class OnAuthenticateCallback : BiometricPrompt.AuthenticationCallback
    {
        private Action<AuthResult> _resultAction;

        internal OnAuthenticateCallback(Action<AuthResult> resultAction)
        {
            _resultAction = resultAction;
        }

        public override void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
        {
            // A user cancel and the negative button both map to the same code; a system-initiated
            // cancel maps to ErrorAppCanceled.
            var errorCodeEnum = errorCode switch
            {
                BiometricPrompt.ErrorUserCanceled => AuthErrorCode.ErrorUserPressCancelButton,
                BiometricPrompt.ErrorNegativeButton => AuthErrorCode.ErrorUserPressCancelButton,
                BiometricPrompt.ErrorLockout or BiometricPrompt.ErrorLockoutPermanent => AuthErrorCode.ErrorLockout,
                BiometricPrompt.ErrorCanceled => AuthErrorCode.ErrorAppCanceled,
                _ => AuthErrorCode.ErrorOther
            };
            _resultAction?.Invoke(new AuthResult(false, errorCodeEnum, errString.ToString()));
        }

        /// <summary>
        /// Android reports each rejected attempt here while the prompt stays open, so resultAction
        /// can receive several failures before a final success or error.
        /// </summary>
        public override void OnAuthenticationFailed()
        {
            _resultAction?.Invoke(new AuthResult(false, AuthErrorCode.ErrorAuthFailed, "验证失败！"));
        }

        public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result)
        {
            _resultAction?.Invoke(new AuthResult(true, AuthErrorCode.Success, ""));
        }
    }
}
