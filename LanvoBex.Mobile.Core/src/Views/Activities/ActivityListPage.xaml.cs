using System.Collections.Generic;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Core.Views.Activities.SubViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    /// <summary>
    /// The display and promotion activities of the user's shops: search by shop, filter, and open
    /// an activity's check page. An org or distributor contracts picked on the filter page narrow
    /// the list.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityListPage : ContentPage
    {
        private readonly ActivityListViewModel _viewModel;

        public ActivityListPage(long? orgId = null, List<long> distributorIds = null)
        {
            InitializeComponent();
            BindingContext = _viewModel = new ActivityListViewModel(null, orgId, distributorIds);
            _viewModel.OnFilterToggled = OnFilterToggled;
        }

        /// <summary>
        /// Opens the filter panel with the last query shown again, or closes the one this page
        /// opened; the view model takes the next toggle once this is done.
        /// </summary>
        private async void OnFilterToggled(bool isVisible)
        {
            try
            {
                if (isVisible && !_viewModel.IsFilterPageToggled)
                {
                    _viewModel.FilterViewModel.SetWithLastQuery();
                    await NavigationHelper.PushPopupAsync(new ActivityListFilterPage { BindingContext = _viewModel.FilterViewModel });
                    _viewModel.IsFilterPageToggled = true;
                }
                else if (!isVisible && _viewModel.IsFilterPageToggled)
                {
                    await NavigationHelper.PopPopupAsync();
                    _viewModel.IsFilterPageToggled = false;
                }
            }
            finally
            {
                _viewModel.PendingFilterChange = false;
            }
        }
    }
}
