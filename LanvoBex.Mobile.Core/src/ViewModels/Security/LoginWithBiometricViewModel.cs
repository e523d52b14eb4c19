/*
 * Gates a biometric quick login on the terms checkbox, then runs FastLoginModel's auto-login
 * behind a loading indicator. If that login throws, a failure toast is shown and the user is sent
 * to the login page. LocalAuth exposes the model's local-authentication object for binding.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class LoginWithBiometricViewModel : ViewModelBase
    {
        private readonly FastLoginModel _loginModel;
        private bool _agreeTerms;

        public LoginWithBiometricViewModel()
        {
            _loginModel = new FastLoginModel();
        }

        public bool AgreeTerms
        {
            get => _agreeTerms;
            set => SetProperty(ref _agreeTerms, value);
        }

        public LocalAuth LocalAuth => _loginModel.LocalAuthentication;

        public async Task AutoLoginAsync(Func<Task<bool>> isBiometricAuthSuccess)
        {
            if (!AgreeTerms)
            {
                Vibration.Vibrate();
                DialogService.Toast("请先同意《用户隐私政策》");
                return;
            }

            try
            {
                DialogService.ShowLoading("正在登录...");
                // The caller's biometric check is wrapped in a lambda that ignores its argument,
                // so FastLoginModel decides whether and when to run it.
                await _loginModel.AutoLoginAsync(_ => isBiometricAuthSuccess());
            }
            catch (Exception exception)
            {
                // The duration argument evaluates to 5, the whole seconds of a five-second span.
                DialogService.Toast("登录失败，请使用账号密码登录", ToastPosition.Top, (int)TimeSpan.FromSeconds(5).TotalSeconds);
                AuthenticateFailedAsync();
            }

            // Reached after the try block finishes or after the catch, so the loading indicator is
            // hidden on both paths.
            DialogService.HideLoading();
        }

        public Task AuthenticateFailedAsync()
        {
            return _loginModel.ToLoginPageAsync();
        }
    }
}
