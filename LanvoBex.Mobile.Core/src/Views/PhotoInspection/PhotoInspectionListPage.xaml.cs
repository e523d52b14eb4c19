/*
 * Lists photo inspections through a view model taken from the page's binding context, and
 * initializes that view model from the page-loaded handler. The filter page is built once and
 * reused. Its apply callback stores the chosen filter on the view model, closes the modal and runs
 * a refresh. Both callbacks clear IsMoreFilterOpen so bindings can track whether the filter is
 * showing.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using LanvoBex.Mobile.Data.Enums;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoInspectionListPage : ContentPage
    {
        bool _isMoreFilterOpen;
        PhotoInspectionListViewModel _viewModel;
        PhotoInscpectionFilterPage _moreFilterPopup;

        public PhotoInspectionListPage()
        {
            InitializeComponent();
            // This is read after InitializeComponent because the XAML sets the binding context. A
            // context of another type leaves this null.
            _viewModel = this.BindingContext as PhotoInspectionListViewModel;
        }

        public bool IsMoreFilterOpen
        {
            get
            {
                return _isMoreFilterOpen;
            }
            set
            {
                _isMoreFilterOpen = value;
                OnPropertyChanged(nameof(IsMoreFilterOpen));
            }
        }

        async void MoreFilterClick(object sender, EventArgs e)
        {
            IsMoreFilterOpen = !IsMoreFilterOpen;
            if (_moreFilterPopup == null)
            {
                // Status 0 maps to Underway and any other value maps to End. The mapping is fixed
                // when the page is first built, since later clicks reuse the same page.
                _moreFilterPopup = new PhotoInscpectionFilterPage(_viewModel.Status == 0 ? ActivityStatusEnum.Underway: ActivityStatusEnum.End,
                    async (FilterParam obj) =>
                {
                    _viewModel.FilterParam = obj;
                    // The modal closes before the refresh command runs, so the list reloads with
                    // the new filter already stored.
                    await NavigationHelper.PopModalAsync();
                    _viewModel.RefreshCommand.Execute(null);
                        IsMoreFilterOpen = false;
                }, () =>
                {
                    IsMoreFilterOpen = false;
                });
            }

            IsMoreFilterOpen = true;
            await NavigationHelper.PushModalAsync(_moreFilterPopup);
        }

        async void HandlePageLoaded(object sender, EventArgs args)
        {
            await _viewModel.Initialize();
        }
    }
}
