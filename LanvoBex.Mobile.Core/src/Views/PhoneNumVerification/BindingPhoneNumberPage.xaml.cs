/*
 * Runs a phone-binding page: the view model is put in binding mode, the send button shows the
 * countdown, and submit passes the number and code to an optional login view model.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhoneNumVerification
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindingPhoneNumberPage : Controls.ToolbarPage
    {
        public BindingPhoneNumberPage(LoginViewModel loginViewModel = null)
        {
            InitializeComponent();

            viewModel.SubitType = SubitType.Binding;

            viewModel.CountDownCompleted += (sender, arg) =>
            {
                // At zero the button shows its request label again; otherwise it shows the seconds
                // left.
                if (viewModel.CountDownSeconds == 0)
                {
                    SendButton.Text = "获取验证码";
                }
                else
                {
                    SendButton.Text = Convert.ToString(viewModel.CountDownSeconds); ;
                }
            };

            viewModel.SubitButtonClicked += (sender, arg) =>
            {
                // If no login view model was passed in, submitting does nothing here.
                loginViewModel?.LoginAsync(true , viewModel.PhoneNum, viewModel.VerificationCode, false);
            };
        }
    }
}
