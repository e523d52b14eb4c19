/*
 * Fills in the account on the view model that the page's markup sets as its binding context. When
 * that view model raises its submit event, the entered domain credentials are copied into the
 * given login view model and its login is started.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Interface;
using LanvoBex.Mobile.Core.ViewModels;

using System;

using FFImageLoading.Work;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BindingDomainAccountPage : ToolbarPage
    {
        BindingDomainLoginViewModel _viewModel;
        public BindingDomainAccountPage(string account, LoginViewModel loginViewModel = null)
        {
            InitializeComponent();


            // Read after InitializeComponent so that the markup's context exists; the cast throws
            // if it is another type.
            _viewModel = (BindingDomainLoginViewModel)this.BindingContext;

            _viewModel.Account = account;

            _viewModel.SubitButtonClicked += (object sender, EventArgs ags) =>
            {
                // Without a login view model, submitting does nothing here.
                if (loginViewModel == null)
                    return;
                // Copied before LoginAsync so that the login uses the newly entered domain
                // credentials.
                loginViewModel.DomainUserName = _viewModel.DomainAccount;
                loginViewModel.DomainPassWord = _viewModel.DomainPwd;
                loginViewModel.LoginAsync(true, "", "", true);
            };
        }
    }
}
