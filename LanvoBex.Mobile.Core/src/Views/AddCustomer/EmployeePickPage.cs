using System.Collections.Generic;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.AddCustomer
{
    /// <summary>
    /// Popup picking a salesman of the branch BranchId (searchable, paged): the pick is reported
    /// through Selected as id, name and code, with the remark in Extends["Remark"].
    /// </summary>
    public class EmployeePickPage : DataPickPage
    {
        private SelectSalesmanViewModel _viewModel;
        private readonly ContentView _content = new ContentView { BackgroundColor = Color.White, VerticalOptions = LayoutOptions.EndAndExpand, HeightRequest = 480 };

        public EmployeePickPage()
        {
            Content = _content;
        }

        public long BranchId { get; set; }

        public override DataPickBaseViewModel Viewmodel => null;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_viewModel != null)
            {
                return;
            }
            _viewModel = new SelectSalesmanViewModel(BranchId, new List<long> { SelectedId })
            {
                SelectCallback = salesman => OnSelected(new DataPickResult(salesman.Id, salesman.Name, salesman.Code,
                    new Dictionary<string, object> { ["Remark"] = salesman.Remark }))
            };
            BindingContext = _viewModel;
            var searchEntry = new SearchEntry { Placeholder = "搜索业务员", Margin = new Thickness(16, 8) };
            searchEntry.SetBinding(SearchEntry.TextProperty, nameof(SelectSalesmanViewModel.SearchText), BindingMode.TwoWay);
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, nameof(SelectSalesmanViewModel.SearchCommand));
            var listView = new LoadMoreListView
            {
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
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, nameof(SelectSalesmanViewModel.LoadMoreEnable));
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, nameof(SelectSalesmanViewModel.LoadMoreStatus), BindingMode.TwoWay);
            listView.ItemTapped += (sender, args) => _viewModel.SelectCallback((args.Item as SelectSalesmanModel)?.Salesman);
            _content.Content = new StackLayout { Spacing = 0, Children = { new Label { Text = "选择业务员", FontSize = 16, Padding = new Thickness(16, 12) }, searchEntry, listView } };
            _viewModel.Refresh();
        }
    }
}
