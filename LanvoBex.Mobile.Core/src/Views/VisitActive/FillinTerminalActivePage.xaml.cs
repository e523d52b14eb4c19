/*
 * Lets the user fill in a terminal activity for a customer. The constructor passes the customer
 * and channel details to the view model and wraps the caller's commit callback. Tapping the
 * activity-type area opens a popup menu of the view model's types, and the chosen name is matched
 * back to a type object.
 */
using System;
using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.VisitActive;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.VisitActive;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FillinTerminalActivePage : ToolbarPage
    {
        public FillinTerminalActivePage(
            long customerId,
            string customerName,
            MajorCustomerType customerType,
            ActiveChannelType activeChannelType,
            Action commitCallback = null,
            string customerCode = null,
            string signinKey = null)
        {
            InitializeComponent();
            // The result of this call is not awaited, so the constructor returns without waiting
            // for initialization to finish.
            this.viewModel.InitAsync(
                customerId,
                customerName,
                customerType,
                activeChannelType,
                customerCode);
            this.viewModel.SigninKey = signinKey;
            // After a successful commit, the caller's callback runs first, then this page is
            // popped.
            this.viewModel.CommitSucessCallback = new Action(async () =>
            {
                commitCallback?.Invoke();
                await NavigationHelper.PopPageAsync();
            });
        }

        private void PickActiveType_Tapped(object sender, EventArgs e)
        {
            // A null list and an empty list both show a toast and open no menu.
            if (this.viewModel.ActiveTypesSource == null || !this.viewModel.ActiveTypesSource.Any())
            {
                DialogService.Toast("还未配置活动类型，请先配置");
                return;
            }

            var popMenu = new PopupMenu
            {
                ItemsSource = this.viewModel.ActiveTypesSource
            };
            popMenu.OnItemSelected += PopMenu_OnItemSelected;
            popMenu.ShowPopup(this.ActiveTypeView);
        }

        private void PopMenu_OnItemSelected(View view, string item)
        {
            // Names are compared exactly. With duplicate names the first match wins, and with no
            // match null is passed on.
            var pickedType = this.viewModel
                .ActiveTypesSource
                .Find(activeType => string.Equals(activeType.Name, item));
            this.viewModel.SetPickedActiveType(pickedType);
        }
    }
}
