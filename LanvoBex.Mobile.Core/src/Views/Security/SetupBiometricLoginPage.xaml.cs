/*
 * Handles how a biometric prompt ends during setup. On success it records the sensor type on the
 * view model, shows a confirmation alert, runs the caller's callback and pops the page.
 * Cancellation pops the page.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Security;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Security
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupBiometricLoginPage : BaseBiometricPage
    {
        private Action _setupSucceed;
        public SetupBiometricLoginPage(Action setupSucceed)
        {
            _setupSucceed = setupSucceed;
            InitializeComponent();
        }

        protected override void OnDestroy()
        {
            // Clearing the callback lets the caller be released, and a success reported after
            // teardown then invokes nothing because of the null-conditional call.
            _setupSucceed = null;
            base.OnDestroy();
        }

        protected override async Task AuthenticateSucceed()
        {
            ViewModel.BiometricSet = _biometricAuth.Type;
            await DialogService.AlertAsync("恭喜，设置成功！");
            // The callback runs only after the alert is dismissed and before the page is popped.
            _setupSucceed?.Invoke();
            await NavigationHelper.PopPageAsync(true);
        }

        protected override Task AuthenticateTerminated()
        {
            return NavigationHelper.PopPageAsync(true);
        }

        protected override Task AuthenticateError(string message)
        {
            // Errors are not acted on here: the page neither alerts nor navigates.
            return Task.CompletedTask;
        }
    }
}
