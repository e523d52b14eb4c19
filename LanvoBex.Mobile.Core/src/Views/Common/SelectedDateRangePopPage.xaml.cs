/*
 * Shows a date-range picker as a popup, bound to its own view model, and passes the chosen start
 * and end dates to an optional callback when the view model reports it has closed. Every way out
 * of the page goes through Dismiss: the view-model close, a background tap and the back button.
 * Dismiss runs closeAction and then pops the popup.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common.RangeCalendar;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectedDateRangePopPage : PopupPage
    {
        private readonly SelectedDateRangeViewModel _viewModel = new SelectedDateRangeViewModel();
        private Action<DateTime, DateTime> _resultAction;
        public Action closeAction {get; set;}
        public SelectedDateRangePopPage(Action<DateTime,DateTime> resultCallback = null)
        {
            InitializeComponent();
            BindingContext = _viewModel;
            // If no date was chosen, both dates become today. If only one was chosen, the missing
            // one becomes DateTime.MinValue; for example, a start date with no end date yields an
            // end of MinValue. Either way both values are filled, so .Value below cannot throw.
            _viewModel.ClosedCallBack = (result) =>
            {
                if (result.SelectedStartDate == null && result.SelectedEndDate == null)
                {
                    result.SelectedStartDate = result.SelectedEndDate = DateTime.Today;
                }
                else
                {
                    result.SelectedStartDate ??= DateTime.MinValue;
                    result.SelectedEndDate ??= DateTime.MinValue;
                }
                
                resultCallback?.Invoke(result.SelectedStartDate.Value, result.SelectedEndDate.Value);
                // Runs after the callback, so callers get the dates before closeAction runs and
                // the popup is removed.
                Dismiss(null);
            };
        }
        /// <summary>
        /// Reads and writes the view model's value directly; the page keeps no copy.
        /// </summary>
        public System.DateTime MinimumDate 
        {
            get { return _viewModel.MinimumDate;}set
            {
                this._viewModel.MinimumDate = value;
            }
        }
        public async void Dismiss(Object result)
        {
            this.closeAction?.Invoke();
            await NavigationHelper.PopPopupAsync(true);
        }



        private void LayoutPopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            this.Dismiss(null);
        }
        protected override bool OnBackgroundClicked()
        {
            this.Dismiss(null);
            // Returning false means the base class does no closing of its own; Dismiss does the
            // pop.
            return false;
        }
        protected override bool OnBackButtonPressed()
        {
            this.Dismiss(null);
            // True marks the back press as handled, so the platform's default back action does not
            // run as well as Dismiss.
            return true;
        }

        private void ContentSizeChanged(object sender, EventArgs e)
        {
            if (sender is not Layout layout)
                return;
            // Caps the layout at 500 units only once its measured height goes past that;
            // ForceLayout applies the new request at once.
            if (layout.Height > 500)
            {
                layout.HeightRequest = 500;
                layout.ForceLayout();
            }
        }
    }
}
