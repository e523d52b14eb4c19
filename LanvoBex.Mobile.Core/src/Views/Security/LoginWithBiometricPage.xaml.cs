/*
 * Runs a biometric login screen whose check and authentication flow lives in the base page, which
 * calls back into the overridden hooks here. A completed check records the detected biometric type
 * and shows the tap prompt. A failed check shows a toast and falls into the same failure path as a
 * terminated authentication. Tapping starts authentication: success starts auto-login on the main
 * thread, and an error shows its message and sets the error flag. The properties raise change
 * notifications so the bound view can follow them.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Security;
using LanvoBex.Mobile.Core.LocalAuthentication;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWithBiometricPage : BaseBiometricPage
    {
        public LoginWithBiometricPage()
        {
            InitializeComponent();
        }

        bool _isAuthError;
        string _describe;
        BiometricType _biometricType;
        protected override void OnCheckCompleted()
        {
            // Setting the property rather than the field raises a change notification, so the view
            // learns which biometric kind was detected.
            BiometricType = _biometricAuth.Type;
            ResetNormal();
        }
        protected override Task OnCheckError(string message)
        {
            // The duration argument evaluates to 3. After the toast, control goes to
            // AuthenticateTerminated, so the view model's failure handling runs.
            DialogService.Toast($"无法使用面容/指纹功能：{message},请使用密码登录", ToastPosition.Top, (int)TimeSpan.FromSeconds(3).TotalSeconds);
            return AuthenticateTerminated();
        }
        public BiometricType BiometricType
        {
            set { _biometricType = value; OnPropertyChanged(nameof(BiometricType)); }
            get { return _biometricType; }
        }
        public bool IsAuthError
        {
            set { _isAuthError = value; OnPropertyChanged(nameof(IsAuthError)); }
            get { return _isAuthError; }
        }
        public string Describe
        {
            set { _describe = value; OnPropertyChanged(nameof(Describe)); }
            get { return _describe; }
        }
        void ResetNormal()
        {
            // The prompt names the detected feature, and clearing IsAuthError takes the view out
            // of any earlier error state.
            Describe = $"点击进行{_biometricAuth.Type.GetFeatureName()}登录";
            IsAuthError = false;
        }

        private void MoreLoginOptionsClicked(object sender, EventArgs e)
        {
            // The three biometric login types are passed to SupportLoginTypes, and its result is
            // what the options prompt offers.
            OpenMoreOptionsAsync(
                ViewModel.LocalAuth.SupportLoginTypes(FastLoginType.BiometricFace, FastLoginType.BiometricTouch, FastLoginType.BiometricUnity)
            );
        }
        protected override Task AuthenticateSucceed()
        {
            // The returned task completes at once, without waiting for the auto-login that is
            // queued here.
            Device.BeginInvokeOnMainThread(() =>
            {
                ViewModel.AutoLoginAsync(() => Task.FromResult(true));
            });
            return Task.CompletedTask;
        }
        protected override Task AuthenticateTerminated()
        {
            return ViewModel.AuthenticateFailedAsync();
        }

        protected override Task AuthenticateError(string message)
        {
            // The error text replaces the prompt and stays until ResetNormal runs, which happens
            // only in OnCheckCompleted.
            Describe = message;
            IsAuthError = true;
            return Task.CompletedTask;
        }

        private void OnAuthTapped(object sender, EventArgs e)
        {
            // This call is not awaited; its outcome arrives through the overridden hooks.
            AuthenticateAsync();
        }
    }
}
