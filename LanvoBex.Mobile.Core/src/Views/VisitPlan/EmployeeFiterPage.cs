/*
 * Shows a popup for picking an employee filter item: the constructor binds a new view model, loads
 * its data, and wires its pick callback to pass the item to the caller and close. The pick,
 * background and back-button handlers all close through Dismiss, which runs closeAction before
 * popping the popup.
 */
using Rg.Plugins.Popup.Interfaces.Animations;
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    public partial class EmployeeFiterPage : LayoutPopupPage
    {
        // Đóng gọi lại hành động
        public Action closeAction { get; set; }

        EmployeeFilterViewModel viewModel = new EmployeeFilterViewModel();

        public EmployeeFiterPage(Action<EmployeeFilterItem> selectedActon)
        {
            this.Animation = new FilterPopupAnimation(this);
            this.BindingContext = viewModel;
            InitializeComponent();
            viewModel.LoadDatas();

            // A null selectedActon still closes the popup after a pick.
            viewModel.ItemPickedAction = (item) =>
            {
                selectedActon?.Invoke(item);
                this.Dismiss(null);
            }; 
        }

        internal View BgView => bgView;

        internal View Layer => layout;

        private void LayoutPopupPage_BackgroundClicked(object sender, System.EventArgs e)
        {
            Dismiss(null);
        }

        public Task ShowAsync(View anchor = null)
        {
             
            return this.ShowAsDownAsync(anchor);
        }

        /// <summary>
        /// Being async void, callers cannot await the pop; closeAction runs first, before the pop
        /// starts.
        /// </summary>
        public async void Dismiss(object result)
        {
            closeAction?.Invoke();

            await NavigationHelper.PopPopupAsync(true);
        }
        private void Background_Tapped(object sender, System.EventArgs e)
        {
            this.Dismiss(null);
        }

       
        /// <summary>
        /// Returning false means the base class does no closing of its own, so closing always goes
        /// through Dismiss and closeAction.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            Dismiss(null);

            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            Dismiss(null);

            // Returning true marks the back press as handled, so Xamarin.Forms does not navigate
            // back itself.
            return true;
        }
    }
}
