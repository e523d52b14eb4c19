using System.Linq;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Popup listing the items of a single-select view model (with a search box when it shows
    /// one); tapping an item runs the view model's ItemClickCommand.
    /// </summary>
    public class BaseSingleSelectPage : BasePopupPage
    {
        private readonly BaseSingleSelectViewModel _baseViewModel;

        public BaseSingleSelectPage(BaseSingleSelectViewModel viewModel, bool fullScreen = false)
        {
            _baseViewModel = viewModel;
            BindingContext = viewModel;

            var titleLabel = new Label { FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(0, 12) };
            titleLabel.SetBinding(Label.TextProperty, "SelectTitle");

            var searchEntry = new SearchEntry { Margin = new Thickness(16, 0) };
            searchEntry.SetBinding(SearchEntry.PlaceholderProperty, nameof(BaseSingleSelectViewModel.SearchPlaceHolder));
            searchEntry.SetBinding(SearchEntry.TextProperty, nameof(BaseSingleSelectViewModel.SearchText), BindingMode.TwoWay);
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, nameof(BaseSingleSelectViewModel.SearchCommand));
            searchEntry.SetBinding(IsVisibleProperty, nameof(BaseSingleSelectViewModel.ShowSearchBar));

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(SingleSelectItem.Content));
                    cell.SetBinding(Cell.IsEnabledProperty, nameof(SingleSelectItem.RowEnable));
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(BaseSingleSelectViewModel.Items));
            listView.SetBinding(ListView.IsRefreshingProperty, nameof(BaseSingleSelectViewModel.IsRefreshing));
            listView.SetBinding(ListView.IsPullToRefreshEnabledProperty, nameof(BaseSingleSelectViewModel.RefreshEnable));
            listView.SetBinding(ListView.RefreshCommandProperty, nameof(BaseSingleSelectViewModel.RefreshCommand));
            listView.ItemAppearing += (sender, args) =>
            {
                if (viewModel.LoadMoreEnable && viewModel.LoadMoreStatus == Controls.LoadMoreStatus.IDLE && args.ItemIndex >= viewModel.Items.Count - 1)
                {
                    viewModel.LoadMoreCommand.Execute(null);
                }
            };
            // The pre-selected entry (IsSelected) shows as the list's selected row.
            viewModel.Items.CollectionChanged += (sender, args) => listView.SelectedItem = viewModel.Items.FirstOrDefault(i => i.IsSelected);
            listView.ItemTapped += (sender, args) =>
            {
                var command = viewModel.GetType().GetProperty("ItemClickCommand")?.GetValue(viewModel) as System.Windows.Input.ICommand;
                if (command?.CanExecute(args.Item) == true) command.Execute(args.Item);
            };

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = fullScreen ? LayoutOptions.FillAndExpand : LayoutOptions.EndAndExpand,
                HeightRequest = fullScreen ? -1 : 420,
                Spacing = 8,
                Children = { titleLabel, searchEntry, listView }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_baseViewModel.Items.Count == 0)
            {
                _baseViewModel.InitItems();
            }
        }
    }
}
