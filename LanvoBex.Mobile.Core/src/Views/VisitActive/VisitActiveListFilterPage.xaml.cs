/*
 * Shows a filter popup whose view model, taken from the XAML binding context, holds the caller's
 * commit and cancel callbacks; background taps and the back button run its cancel command.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Core.Helpers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitActiveListFilterPage : LayoutPopupPage
    {
        VisitActiveFilterListViewModel _viewModel;

        public VisitActiveListFilterPage(Action<VisitActiveFilterParam> commitCallback, Action cancelCallback)
        {
            InitializeComponent();
            // The view model comes from the XAML, so the cast must follow InitializeComponent.
            _viewModel = (VisitActiveFilterListViewModel)this.BindingContext;
            _viewModel.CommitCallback = commitCallback;
            _viewModel.CancelCallback = cancelCallback;
        }

        protected override bool OnBackgroundClicked()
        {
            bool res = base.OnBackgroundClicked();
            // Cancel runs only when the base handler reports the tap as handled.
            if (res)
            {
                _viewModel.CancelCommand?.Execute(null);
            }
            return res;
        }

        protected override bool OnBackButtonPressed()
        {
            bool res = base.OnBackButtonPressed();
            // Unlike the background tap, cancel runs whatever the base result.
            _viewModel.CancelCommand?.Execute(null);
            return res;
        }
     
        private async void LayoutPopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            this.OnBackgroundClicked();

            // The popup is popped even when OnBackgroundClicked returned false.
            await NavigationHelper.PopPopupAsync(true);
        }
    }
}
