/*
 * Backs the login-settings screen. It reports whether biometric and gesture login are enabled and
 * switches them on or off through a FastLoginModel's LocalAuth. Every change is followed by
 * CheckSettings, so bound views re-read both flags from preferences.
 */
using LanvoBex.Mobile.Core.LocalAuthentication.PatternLock;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.LocalAuthentication;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class LoginManageViewModel : ViewModelBase
    {
        private FastLoginModel _loginModel = new FastLoginModel();

        public LoginManageViewModel()
        {
            // Computed once, at construction. Later preference changes do not update it.
            IsHiddenPassWordSetUI = PreferenceService.IsGroupUser && PreferenceService.IsEnableDomainLogin;
        }

        /// <summary>
        /// Any stored type other than None counts as set.
        /// </summary>
        public bool IsBiometricLoginSet => _loginModel.LocalAuthentication.IsSetBiometricLogin != BiometricType.None;

        public bool IsGesturePasswordSet => _loginModel.LocalAuthentication.IsSetGesturePassword;

        public bool IsHiddenPassWordSetUI { get; }
        public void CheckSettings()
        {
            // Both properties read preferences on every get, so raising the change notification is
            // enough to refresh the view.
            RaisePropertyChanged(nameof(IsBiometricLoginSet), nameof(IsGesturePasswordSet));
        }

        public void CloseGesturePasswordLogin()
        {
            _loginModel.LocalAuthentication.ClearGesturePassword();
            CheckSettings();
        }

        public void CloseBiometricLogin()
        {
            _loginModel.LocalAuthentication.ClearBiometricSet();
            CheckSettings();
        }
        public void OpenBiometricLogin(BiometricType biometricType)
        {
            // Stores the chosen type as given. Passing None leaves IsBiometricLoginSet false.
            _loginModel.LocalAuthentication.IsSetBiometricLogin = biometricType;
            CheckSettings();
        }
    }
}
