// Stand-in for AndroidX.Biometric.BiometricPrompt: the system's biometric dialog. Authenticate shows it (printed as
// "[biometric] ..." and as a dialog on the text screen) and the user's answer comes from the host's input: the
// finger recognized (succeeded), not recognized (failed: the dialog stays; after 5 failures in a row the sensor
// locks out), the negative button, or back (cancelled by the user). The callback runs on the executor given.
using System;
using Android.App;
using AndroidX.Fragment.App;
using Java.Util.Concurrent;

namespace AndroidX.Biometric
{
    public class BiometricPrompt : Java.Lang.Object
    {
        public const int ErrorHwUnavailable = 1;
        public const int ErrorCanceled = 5;
        public const int ErrorLockout = 7;
        public const int ErrorLockoutPermanent = 9;
        public const int ErrorUserCanceled = 10;
        public const int ErrorNoBiometrics = 11;
        public const int ErrorHwNotPresent = 12;
        public const int ErrorNegativeButton = 13;

        private const int MaxFailedAttempts = 5;

        private readonly FragmentActivity _activity;
        private readonly IExecutor _executor;
        private readonly AuthenticationCallback _callback;
        private AlertDialog _dialog;

        public BiometricPrompt(FragmentActivity activity, IExecutor executor, AuthenticationCallback callback)
        {
            _activity = activity;
            _executor = executor;
            _callback = callback;
        }

        public void Authenticate(PromptInfo info)
        {
            var failures = 0;
            var dialog = new AlertDialog
            {
                Title = info.Title,
                Message = "Touch the fingerprint sensor",
                Items = new[] { "fingerprint recognized", "fingerprint not recognized" },
                NegativeText = info.NegativeButtonText
            };
            dialog.ItemChosen = index =>
            {
                if (index == 0)
                {
                    Run(() => _callback.OnAuthenticationSucceeded(new AuthenticationResult(AuthenticationResult.AuthenticationTypeBiometric)));
                    return;
                }
                failures++;
                if (failures >= MaxFailedAttempts)
                {
                    Run(() => _callback.OnAuthenticationError(ErrorLockout, new Java.Lang.String("Too many attempts. Try again later.")));
                    return;
                }
                Run(() => _callback.OnAuthenticationFailed());
                dialog.Show();
            };
            dialog.NegativeClicked = () => Run(() => _callback.OnAuthenticationError(ErrorNegativeButton, new Java.Lang.String(info.NegativeButtonText ?? "")));
            dialog.Cancelled = () => Run(() => _callback.OnAuthenticationError(ErrorUserCanceled, new Java.Lang.String("Fingerprint operation canceled by user.")));
            _dialog = dialog;
            Console.WriteLine("[biometric] " + info.Title);
            dialog.Show();
        }

        /// <summary>Closes the dialog; the callback hears ErrorCanceled.</summary>
        public void CancelAuthentication()
        {
            var dialog = _dialog;
            if (dialog == null || !dialog.IsShowing) return;
            dialog.Dismiss();
            Run(() => _callback.OnAuthenticationError(ErrorCanceled, new Java.Lang.String("Fingerprint operation canceled.")));
        }

        private void Run(Action action) => _executor.Execute(new Java.Lang.Runnable(action));

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationError(int errorCode, Java.Lang.ICharSequence errString)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }

            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }
        }

        public class AuthenticationResult : Java.Lang.Object
        {
            public const int AuthenticationTypeDeviceCredential = 1;
            public const int AuthenticationTypeBiometric = 2;

            internal AuthenticationResult(int authenticationType)
            {
                AuthenticationType = authenticationType;
            }

            public int AuthenticationType { get; }
        }

        public class PromptInfo : Java.Lang.Object
        {
            private PromptInfo()
            {
            }

            public string Title { get; private set; }

            public string NegativeButtonText { get; private set; }

            public int AllowedAuthenticators { get; private set; }

            public bool IsConfirmationRequired { get; private set; }

            public bool IsDeviceCredentialAllowed { get; private set; }

            public class Builder : Java.Lang.Object
            {
                private readonly PromptInfo _info = new PromptInfo();

                public Builder SetTitle(string title)
                {
                    _info.Title = title;
                    return this;
                }

                public Builder SetNegativeButtonText(string negativeButtonText)
                {
                    _info.NegativeButtonText = negativeButtonText;
                    return this;
                }

                public Builder SetAllowedAuthenticators(int allowedAuthenticators)
                {
                    _info.AllowedAuthenticators = allowedAuthenticators;
                    return this;
                }

                public Builder SetConfirmationRequired(bool confirmationRequired)
                {
                    _info.IsConfirmationRequired = confirmationRequired;
                    return this;
                }

                public Builder SetDeviceCredentialAllowed(bool deviceCredentialAllowed)
                {
                    _info.IsDeviceCredentialAllowed = deviceCredentialAllowed;
                    return this;
                }

                public PromptInfo Build() => _info;
            }
        }
    }
}
