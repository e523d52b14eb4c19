using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Common
{
    /// <summary>
    /// Popup picking a customer system (客户体系) with a search box; a tap reports the system.
    /// </summary>
    public class CustomerSystemPickPage : DataPickPage
    {
        private readonly CustomerSystemPickViewModel _viewmodel = new CustomerSystemPickViewModel();

        public CustomerSystemPickPage()
        {
            BindingContext = _viewmodel;
            CloseWhenBackgroundIsClicked = true;
            _viewmodel.SelectCallback = data => OnSelected(new DataPickResult(data.Id, data.Name, data.Code));

            var title = new Label { Text = "选择客户体系", FontSize = 16, Padding = new Thickness(16, 12) };
            var searchEntry = new SearchEntry { Margin = new Thickness(16, 0), Placeholder = "搜索客户体系" };
            searchEntry.SetBinding(SearchEntry.TextProperty, nameof(CustomerSystemPickViewModel.Keyword), BindingMode.TwoWay);
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, nameof(CustomerSystemPickViewModel.SearchCommand));

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(DataPickItemModel.Name));
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(CustomerSystemPickViewModel.Items));
            listView.ItemTapped += (sender, args) => _viewmodel.SelectCommand.Execute(args);

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 480,
                Children = { title, searchEntry, listView }
            };
        }

        public override DataPickBaseViewModel Viewmodel => _viewmodel;

        /// <summary>
        /// Narrows the systems offered to the business line, branch, source system and customer
        /// type of the customer being edited; zero and empty values set no filter.
        /// </summary>
        public void SetValue(long bussLineId, long branchId, string sourceSysType, long custTypeId)
        {
            _viewmodel.BussLineId = bussLineId;
            _viewmodel.BranchId = branchId;
            _viewmodel.SourceSysType = sourceSysType;
            _viewmodel.CustTypeId = custTypeId;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewmodel.SelectedId = SelectedId;
            _viewmodel.Initialize();
        }
    }
}
