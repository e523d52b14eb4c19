/*
 * Code-behind for a security settings page with switches for gesture (pattern) login and biometric
 * login, plus a link to change the password. Turning either login off calls the view model
 * directly. Turning one on first opens a password-verification popup, and its callback then runs
 * the setup. The biometric row is shown only when the platform reports the biometric state as
 * Normal.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.LocalAuthentication;
using LanvoBex.Mobile.Core.Platform;
using LanvoBex.Mobile.Core.Views.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginManagePage
    {
        /// <summary>
        /// Kept after construction so enabling biometrics registers the same type that the label
        /// shows.
        /// </summary>
        private IBiometricAuth _biometricAuth;

        public LoginManagePage()
        {
            InitializeComponent();
            _biometricAuth = A1Platform.BiometricAuth;
            LayoutBiometric.IsVisible = _biometricAuth.IsSupport == BiometricState.Normal;
            LabelBiometric.Text = _biometricAuth.Type.GetTypeName();
        }

        void SwitchGestureTapped(object sender, EventArgs e)
        {
            if (ViewModel.IsGesturePasswordSet)
            {
                ViewModel.CloseGesturePasswordLogin();
            }
            else
            {
                // After verification, pushes pattern setup and hands it CheckSettings as its
                // callback.
                NavigationHelper.PushPopupAsync(new VerifyLoginPasswordPage(() => NavigationHelper.PushPageAsync(new SetupPatternLockPage(() => ViewModel.CheckSettings()))));
            }
        }

        void SwitchBiometricLoginTapped(object sender, EventArgs e)
        {
            if (ViewModel.IsBiometricLoginSet)
            {
                ViewModel.CloseBiometricLogin();
            }
            else
            {
                // The popup's callback must return a Task, so this synchronous enable returns a
                // completed one.
                NavigationHelper.PushPopupAsync(new VerifyLoginPasswordPage(() => { ViewModel.OpenBiometricLogin(_biometricAuth.Type); return System.Threading.Tasks.Task.CompletedTask; }));
            }
        }

        void SetupPasswordTapped(object sender, EventArgs e)
        {
            NavigationHelper.PushPageAsync(new ChangePasswordPage());
        }
    }
}
