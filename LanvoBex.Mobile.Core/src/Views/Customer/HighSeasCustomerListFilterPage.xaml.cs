/*
 * Shows a popup for filtering the high-seas customer list. The constructor passes the current
 * selection and the filter callback to the view model that the XAML binds, and keeps the cancel
 * callback for the ways the popup is dismissed.
 */
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using Rg.Plugins.Popup.Animations;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighSeasCustomerListFilterPage : Controls.LayoutPopupPage
    {

        #region [ContructorOverrider]
        public HighSeasCustomerListFilterPage(HighSeasFilterParam selectParam = null, Action<HighSeasFilterParam> FilterCallback = null, Action cancelCallback = null)
        {
            InitializeComponent();
            this.Animation = new HighSeasFilterPopupAnimation(this);
            // The XAML must bind a HighSeasCustomerListFilterViewModel; otherwise vm is null and
            // the next line throws.
            var vm = (this.BindingContext as HighSeasCustomerListFilterViewModel);
            vm.ExtraParam = selectParam;
            vm.FilterStarted = FilterCallback;
            this.CancelCallback = cancelCallback;
        }

        private Action CancelCallback { get; }

        internal View BgView => this.bgView;
        internal View Layer => layout;

        private  async void BoxBackgroundClicked(object sender, EventArgs e)
        {
            CancelCallback?.Invoke();
            // The cancel callback runs before the popup is removed.
            await PopupNavigation.Instance.RemovePageAsync(this);
        }

        protected override bool OnBackButtonPressed()
        {
            this.CancelCallback?.Invoke();
            // Returning false leaves the press unhandled, so default back handling still goes
            // ahead after cancelling.
            return false;
        }

        private void CustomerClientFilterPage_BackgroundClicked(object sender, EventArgs e)
        {
            // Cancel only when the base handler reports the background click dismisses the popup.
            if (base.OnBackgroundClicked())
                this.CancelCallback?.Invoke();
        }
        #endregion
    }
}
