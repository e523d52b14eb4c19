/*
 * Opens a filter popup whose view model comes from the XAML binding context and passes the
 * caller's commit and cancel callbacks to it. The back button and background taps can both run the
 * view model's cancel command.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Helpers;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientCustomerVisitActiveFilterPage
    {
        ClientCustomerVisitActiveFilterViewModel _viewModel;
        public ClientCustomerVisitActiveFilterPage(Action<ClientCustomerVisitActiveFilterParam> commitCallback, Action cancelCallback)
        {
            InitializeComponent();

            // The cast assumes InitializeComponent set BindingContext to this view model type. Any
            // other type throws InvalidCastException.
            _viewModel = (ClientCustomerVisitActiveFilterViewModel)BindingContext;
            _viewModel.CommitCallback = commitCallback;
            _viewModel.CancelCallback = cancelCallback;
        }

        protected override bool OnBackButtonPressed()
        {
            var result = base.OnBackButtonPressed();
            // Cancel runs whatever the base returns.
            _viewModel.CancelCommand?.Execute(null);

            return result;
        }

        protected override bool OnBackgroundClicked()
        {
            var result = base.OnBackgroundClicked();
            // Cancel runs only when the base reports the tap as handled.
            if (result)
            {
                _viewModel.CancelCommand?.Execute(null);
            }

            return result;
        }

        private async void LayoutPopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            OnBackgroundClicked();
            // The popup is popped whatever OnBackgroundClicked returned.
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}
