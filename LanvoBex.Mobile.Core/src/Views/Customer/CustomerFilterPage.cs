using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Popup listing the customer types; a tap reports the tapped type.
    /// </summary>
    public class CustomerFilterPage : PopupPage
    {
        private readonly CustTypePickViewModel _viewModel = new CustTypePickViewModel();

        public event System.EventHandler<EventArg<CustTypePickItemModel>> SelectionChanged;

        public CustomerFilterPage()
        {
            BindingContext = _viewModel;
            CloseWhenBackgroundIsClicked = true;

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(CustTypePickItemModel.Name));
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(CustTypePickViewModel.Items));
            listView.ItemTapped += (sender, args) =>
                SelectionChanged?.Invoke(this, new EventArg<CustTypePickItemModel>(args.Item as CustTypePickItemModel));

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 420,
                Children = { new Label { Text = "客户类型", FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(0, 12) }, listView }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_viewModel.Items.Count == 0)
            {
                _viewModel.Initialize();
            }
        }
    }
}
