/*
 * Shows a filter popup whose view model comes from the page's binding context after the XAML is
 * loaded, and hands it the caller's submit and cancel callbacks plus any prior selection.
 * Background taps and the hardware back button all run the view model's cancel command.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvFilterPage : LayoutPopupPage
    {
        private readonly CustomerKvFilterViewModel _viewModel;

        public CustomerKvFilterPage(Action<CustomerKvFilterResult> filterCallback = null,
            Action cancelCallback = null, CustomerKvFilterResult alreadySelected = null)
        {
            InitializeComponent();
            Animation = new KvFilterPopupAnimation(this);

            // The binding context is only read after InitializeComponent; if it is not a view
            // model, nothing is wired.
            _viewModel = (CustomerKvFilterViewModel)BindingContext;

            if (_viewModel != null)
            {
                // The prior selection is applied through the callback given to Load rather than
                // set directly.
                _viewModel.Load(() => _viewModel.AlreadySelect = alreadySelected);
                _viewModel.SubmitFilterCallback = filterCallback;
                _viewModel.CancelCallback = cancelCallback;
            }
        }

        private void CustomerKvFilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            if (OnBackgroundClicked())
            {
                _viewModel.CancelCommand?.Execute(null);
            }
        }

        /// <summary>
        /// Unlike the handler above, this one also removes the page from the popup stack after
        /// cancelling.
        /// </summary>
        private async void BoxBackgroundClicked(object sender, EventArgs e)
        {
            if (OnBackgroundClicked())
            {
                _viewModel.CancelCommand?.Execute(null);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            _viewModel.CancelCommand?.Execute(null);
            // Returning false leaves the back press unhandled, so default handling still follows
            // the cancel.
            return false;
        }

        internal View BgView => bgView;
        internal View Layer => layout;
    }
}
