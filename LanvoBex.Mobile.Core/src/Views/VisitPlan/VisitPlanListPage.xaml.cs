/*
 * Shows visit plans with a map and two drop-down filters, one for employee and one for date. The
 * constructor takes the view model from the XAML binding context and routes loaded points to the
 * map region. It builds each filter page once, with a selection callback that writes the choice
 * into the view model and reruns the search, and a close callback that clears the matching open
 * flag. Click handlers read those flags to decide whether to show a filter under boomLine or pop
 * it.
 */
#nullable disable
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    public partial class VisitPlanListPage : ContentPage
    {
        VisitPlanDateFiterPage _dateFiterPage;
        EmployeeFiterPage _employeeFiterPage;
        VisitPlanListViewModel _viewModel;

        public VisitPlanListPage()
        {
            InitializeComponent();
            // The view model comes from the binding context created by the XAML, so this must
            // follow InitializeComponent.
            _viewModel = BindingContext as VisitPlanListViewModel;
            // When loading completes, the view model passes its points to the map so the visible
            // region moves to cover them.
            _viewModel.loadCompleAction = (points) => MapView.InvokeChangeRegion(points);
            _employeeFiterPage = new EmployeeFiterPage(async (item) => {
                _viewModel.SelectedEmployeeName = item.Text;
                _viewModel.SelectedEmployeeId = item.Id;
                await _viewModel.SearchRequestAsync();
            });

            _employeeFiterPage.closeAction = new Action(() => {
                _viewModel.IsEmployeeOpen = false;
            });
            _dateFiterPage = new VisitPlanDateFiterPage(null, async (item) => {
                _viewModel.SelectedDate = item;
                // Month and day are padded to two digits, so day 5 shows as 05 before the Chinese
                // date markers.
                _viewModel.FilterDateStr = item.ToString("yyyy年MM月dd日");
                await _viewModel.SearchRequestAsync();
            });
            //closed action
            _dateFiterPage.closeAction = new Action(() => {
                _viewModel.IsDateFiterOpen = false;
            });

        }

        #region PageLifeCycle
        void OnPageLoaded(object sender, EventArgs e)
        {

        }
        #endregion

        #region Events
        async void EmployeeFilterClick(object sender, EventArgs e)
        {
            if (_viewModel == null) return;
            // A click only opens the filter; the flag is reset through closeAction, not here.
            if (!_viewModel.IsEmployeeOpen)
            {
                 OpenEmployeeFilterPageAsync();

                _viewModel.IsEmployeeOpen = true;
            }
        }
 
        async void DateFilterClick(object sender, EventArgs e)
        {
            // The flag flips first, so a click while the filter is open takes the else branch and
            // closes it.
            _viewModel.IsDateFiterOpen = !_viewModel.IsDateFiterOpen;
            if (_viewModel.IsDateFiterOpen)
            {
                OpenDateFilterPageAsync();
                // Further date clicks are blocked for 0.25 seconds; returning false makes the
                // timer run once.
                _viewModel.IsDateClickEnable = false;
                //fix navigation bar click dismiss
                Device.StartTimer(TimeSpan.FromSeconds(0.25), () =>
                {
                    _viewModel.IsDateClickEnable = true;
                    return false;
                });
            }
            else
                CloseFilterPageAsync();
        }
#endregion

        #region Business Methods
        private async System.Threading.Tasks.Task OpenEmployeeFilterPageAsync()
        {
            // The filter page drops down anchored below the boomLine element.
            await _employeeFiterPage.ShowAsDownAsync(boomLine);
        }

        private async Task CloseFilterPageAsync()
        {
            // Closing pops the top page through the shared navigation helper rather than through
            // the filter page itself.
            await NavigationHelper.PopPageAsync();

        }
        private async System.Threading.Tasks.Task OpenDateFilterPageAsync()
        {
            await _dateFiterPage.ShowAsDownAsync(boomLine);
        }

        #endregion
    }
}
