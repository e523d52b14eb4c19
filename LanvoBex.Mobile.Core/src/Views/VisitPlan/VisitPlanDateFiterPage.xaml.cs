/*
 * Date-filter popup that binds a DateFilterViewModel, hands the chosen date to the caller's
 * callback and then closes itself. Background taps, the back button and a chosen result all go
 * through Dismiss, which runs closeAction before popping the popup.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitPlanDateFiterPage : LayoutPopupPage
    {
        private DateFilterViewModel _viewModel = new DateFilterViewModel();
 

        private Action<DateTime> _resultAction;

        /// <summary>
        /// 关闭回调
        /// </summary>
        public Action closeAction { get; set; }

        public VisitPlanDateFiterPage(DateTime? selectedDate = null, Action<DateTime> resultCallback = null)
        {
            Animation = new DateFilterPopupAnimation(this);
            InitializeComponent();
            BindingContext = _viewModel;

            // The caller's callback runs before the page closes, and the page closes even when no
            // callback was passed.
            _viewModel.ResultCallback = time =>
            {
                resultCallback?.Invoke(time);
                Dismiss(null);
            };
        }

        private void LayoutPopupPage_BackgroundClicked(object sender, EventArgs e)
        {
            Dismiss(null);
        }
        
        /// <summary>
        /// The new modifier hides base members with the same name, so code holding this page as its
        /// base type still sees the base versions.
        /// </summary>
        internal new View BgView => bgView;

        internal new View Layer => layout;
        
        public System.Threading.Tasks.Task ShowAsync(View anchor = null)
            => this.ShowAsDownAsync(anchor);
        
        /// <summary>
        /// Being async void, callers cannot await the close; closeAction runs before the pop
        /// starts, and result is not used.
        /// </summary>
        public async void Dismiss(object result)
        {
            closeAction?.Invoke();
            await NavigationHelper.PopPopupAsync(true);
        }

        private void Background_Tapped(object sender, EventArgs e)
        {
            Dismiss(null);
        }
 
        protected override bool OnBackgroundClicked()
        {
            Dismiss(null);
            // Returning false means the base class does no closing of its own, leaving Dismiss to
            // close the page.
            return false;
        }
 
        protected override bool OnBackButtonPressed()
        {
            Dismiss(null);
            // Returning true marks the back press as handled, so the platform does no navigation
            // of its own while Dismiss closes the popup.
            return true;
        }
    }
}
