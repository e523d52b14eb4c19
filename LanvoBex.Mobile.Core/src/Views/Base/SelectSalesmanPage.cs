using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Data.Models.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// List of the salesmen of an account (searchable, paged); tapping one hands it to the callback
    /// and closes the page.
    /// </summary>
    public class SelectSalesmanPage : ToolbarPage
    {
        private readonly SelectSalesmanViewModel _viewModel;

        public SelectSalesmanPage(long accountHeaderId, long selectedEmployeeId, Action<SalesmanDto> selectCallback)
        {
            Title = "选择业务员";
            _viewModel = new SelectSalesmanViewModel(accountHeaderId, new List<long> { selectedEmployeeId })
            {
                SelectCallback = selectCallback
            };
            BindingContext = _viewModel;

            var searchEntry = new SearchEntry { Placeholder = "搜索业务员", Margin = new Thickness(16, 8) };
            searchEntry.SetBinding(SearchEntry.TextProperty, nameof(SelectSalesmanViewModel.SearchText), BindingMode.TwoWay);
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, nameof(SelectSalesmanViewModel.SearchCommand));
            searchEntry.TextCleared += (sender, args) => _viewModel.TextClearCommand.Execute(null);

            var listView = new LoadMoreListView
            {
                IsPullToRefreshEnabled = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(SelectSalesmanModel.Name));
                    cell.SetBinding(TextCell.DetailProperty, nameof(SelectSalesmanModel.Code));
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(SelectSalesmanViewModel.Salesmans));
            listView.SetBinding(ListView.IsRefreshingProperty, nameof(SelectSalesmanViewModel.IsRefreshing));
            listView.SetBinding(ListView.RefreshCommandProperty, nameof(SelectSalesmanViewModel.RefreshCommand));
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, nameof(SelectSalesmanViewModel.LoadMoreEnable));
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, nameof(SelectSalesmanViewModel.LoadMoreStatus), BindingMode.TwoWay);
            listView.ItemTapped += (sender, args) => _viewModel.ItemClickCommand.Execute(args);

            SubContent = new StackLayout { Spacing = 0, Children = { searchEntry, listView } };
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            _viewModel.Refresh();
        }
    }
}
