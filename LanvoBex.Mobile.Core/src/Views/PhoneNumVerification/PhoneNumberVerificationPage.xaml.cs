/*
 * Seeds the page's view model with a phone number and verification mode, then mirrors its
 * countdown onto the send button and forwards submissions to login.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhoneNumVerification
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhoneNumberVerificationPage : ToolbarPage
    {
        public PhoneNumberVerificationPage(Action backCallback = null, string phoneNumber = "", LoginViewModel loginViewModel = null)
        {
            InitializeComponent();
            viewModel.PhoneNum = phoneNumber;
            viewModel.SubitType = SubitType.Verification;

            viewModel.CountDownCompleted += (sender, arg) =>
            {
                // Zero means the countdown ended, so the button gets its idle label back;
                // otherwise it shows the remaining seconds, e.g. 42.
                if (viewModel.CountDownSeconds == 0)
                {
                    SendButton.Text = "获取验证码";
                    return;
                }

                SendButton.Text = Convert.ToString(viewModel.CountDownSeconds);
            };

            viewModel.SubitButtonClicked += (sender, arg) =>
            {
                // Not awaited; with no loginViewModel, submitting does nothing.
                _ = loginViewModel?.LoginAsync(true, viewModel.PhoneNum, viewModel.VerificationCode);
            };
        }
    }
}
