/*
 * Shows a year-and-month picker as a popup. The constructor takes the view model from the binding
 * context and gives it a callback that raises SelectionChanged with the chosen date and then
 * closes the popup. Each time the page appears, the optional date function sets the preselected
 * date.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Achivement;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Achievement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YearMonthFilterPage
    {
        private readonly YearMonthFilterViewModel viewModel;
        private readonly Func<DateTime?> _getSelectedDateFunction;
        public event EventHandler<EventArg<DateTime>> SelectionChanged;

        public YearMonthFilterPage(ButtonType buttonType = ButtonType.Filter, Func<DateTime?> func = null)
        {
            InitializeComponent();
            _getSelectedDateFunction = func;
            // This cast must come after InitializeComponent, which sets up the binding context.
            viewModel = (YearMonthFilterViewModel)BindingContext;
            viewModel.QueryCallback = async selectDate =>
            {
                SelectionChanged?.Invoke(this, new EventArg<DateTime>(selectDate));
                await NavigationHelper.PopPopupAsync(true);
            };
            // Any other button type hides both the pick button and the filter layout.
            PickButton.IsVisible = buttonType == ButtonType.Pick;
            FilterLayout.IsVisible = buttonType == ButtonType.Filter;
        }

        protected override void OnAppearing()
        {
            // With no function given, SelectDateTime becomes null, so no date is preselected.
            var selectedDateTime = _getSelectedDateFunction?.Invoke();
            viewModel.SelectDateTime = selectedDateTime;

            base.OnAppearing();
        }

        private void CancelButton_Tapped(object sender, EventArgs e)
        {
            SendBackgroundClicked();
        }
    }
}
