/*
 * Shows a popup filter for potential customers and passes the caller's submit and cancel
 * callbacks, plus any earlier selection, to the page's view model. Background taps and the back
 * button run the view model's cancel command, and only the box background handler also removes the
 * page from the popup stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer.Potential;
using Rg.Plugins.Popup.Services;

namespace LanvoBex.Mobile.Core.Views.Potential
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PotentialCustomerFilterPage : LayoutPopupPage
    {
        public PotentialCustomerFilterPage(Action<PotentialCustomerFilterResult> filterCallback = null, Action cancelCallback = null, PotentialCustomerFilterResult alreadySelected = null)
        {
            InitializeComponent();
            Animation = new PotentialFilterPopupAnimation(this);
            viewModel.SubmitFilterCallback = filterCallback;
            viewModel.CancelCallback = cancelCallback;
            // All three constructor arguments are optional, and null values are stored on the view
            // model as they are.
            viewModel.AlreadySelect = alreadySelected;
        }

        private void CustomerKvFilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            // Cancel runs only when OnBackgroundClicked returns true, and the null-conditional
            // call does nothing if no command is set.
            if (OnBackgroundClicked())
                viewModel.CancelCommand?.Execute(null);
        }

        private async void BoxBackgroundClicked(object sender, EventArgs e)
        {
            if (OnBackgroundClicked())
            {
                viewModel.CancelCommand?.Execute(null);
                await PopupNavigation.Instance.RemovePageAsync(this);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            viewModel.CancelCommand?.Execute(null);
            // Returning false leaves the back press unhandled, so the default back behaviour still
            // runs after cancelling.
            return false;
        }

        internal View BgView => bgView;

        internal View Layer => layout;
    }
}
