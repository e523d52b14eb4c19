using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// Popup listing the items of a multi-select view model: a tap ticks or unticks an item
    /// (ItemClickCommand) and 确定 runs SureCommand.
    /// </summary>
    public class BaseMultiSelectPage : BasePopupPage
    {
        private readonly BaseSingleSelectViewModel _baseViewModel;

        public BaseMultiSelectPage(BaseSingleSelectViewModel viewModel)
        {
            _baseViewModel = viewModel;
            BindingContext = viewModel;

            var titleLabel = new Label { FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(0, 12) };
            titleLabel.SetBinding(Label.TextProperty, "SelectTitle");

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var check = new CheckBox { IsEnabled = false };
                    check.SetBinding(CheckBox.IsCheckedProperty, nameof(SingleSelectItem.IsSelected));
                    var content = new Label { VerticalOptions = LayoutOptions.Center };
                    content.SetBinding(Label.TextProperty, nameof(SingleSelectItem.Content));
                    return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(16, 0), Children = { check, content } } };
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(BaseSingleSelectViewModel.Items));
            listView.ItemTapped += (sender, args) =>
            {
                var command = viewModel.GetType().GetProperty("ItemClickCommand")?.GetValue(viewModel) as ICommand;
                if (command?.CanExecute(args.Item) == true) command.Execute(args.Item);
            };

            var sureButton = new Button { Text = "确定", TextColor = Color.White, BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"] };
            sureButton.SetBinding(Button.CommandProperty, "SureCommand");

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 420,
                Spacing = 8,
                Children = { titleLabel, listView, sureButton }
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
