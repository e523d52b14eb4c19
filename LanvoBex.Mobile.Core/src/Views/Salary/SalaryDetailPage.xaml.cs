/*
 * Code-behind for a salary detail page with two filter taps, each opening a popup below the
 * toolbar, offset by the filter bar and divider heights, whose choice is passed to the view model.
 * A flag records that a popup is open so the next tap closes it first.
 */
using System;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Salary;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalaryDetailPage : ToolbarPage
    {
        /// <summary>
        /// Set to true after a filter popup is shown and reset only by AssertFilterSingle once it
        /// pops that popup.
        /// </summary>
        private bool _isFilterOpen;

        public SalaryDetailPage()
        {
            InitializeComponent();
        }

        private async void SalaryTypeFilter_Tapped(object sender, EventArgs e)
        {
            AssertFilterSingle();
            var page = new SalaryTypeFilterPage(salarType =>
            {
                // Both items of the chosen tuple go to the view model.
                viewModel.StartChangeSalaryType(salarType.Item1, salarType.Item2);
            }, viewModel.SalaryType);
            await this.ShowAsDownAsync(Toolbar, page, true, filterView.Height + FilterBottomDivider.Height);
            _isFilterOpen = true;

        }

        private async void DateTypeFilter_Tapped(object sender, EventArgs e)
        {
            AssertFilterSingle();
            var page = new PickMonthOrDatePopPage(viewModel.ShowType, viewModel.SelectDate, result =>
            {
                // Starts a new query for the picked date and display mode.
                viewModel.StartQueryAsync(result.SelectedDate, result.ShowType);
            })
            {
                ContainsStatusBarHeight = false
            };

            await this.ShowAsDownAsync(Toolbar, page, true, filterView.Height + FilterBottomDivider.Height);
            _isFilterOpen = true;

        }

        /// <summary>
        /// Declared async void, so callers carry on without waiting for the pop to finish.
        /// </summary>
        async void AssertFilterSingle()
        {
            if (_isFilterOpen)
            {
                await NavigationHelper.PopPopupAsync(true);
                _isFilterOpen = false;
            }
        }

    }
}
