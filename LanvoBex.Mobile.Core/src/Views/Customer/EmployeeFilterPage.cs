using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    /// <summary>
    /// Popup listing the employee types; taps tick or untick a type and 确定 reports the ticked ones.
    /// </summary>
    public class EmployeeFilterPage : PopupPage
    {
        private readonly EmployeeTypePickViewModel _viewModel = new EmployeeTypePickViewModel();

        public event System.EventHandler<EventArg<IEnumerable<EmployeeTypePickItemModel>>> SelectionChanged;

        public EmployeeFilterPage()
        {
            BindingContext = _viewModel;
            CloseWhenBackgroundIsClicked = true;

            var listView = new ListView
            {
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var check = new CheckBox { IsEnabled = false };
                    check.SetBinding(CheckBox.IsCheckedProperty, nameof(DataPickItemModel.Selected));
                    var name = new Label { VerticalOptions = LayoutOptions.Center };
                    name.SetBinding(Label.TextProperty, nameof(DataPickItemModel.Name));
                    return new ViewCell { View = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(16, 0), Children = { check, name } } };
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, nameof(EmployeeTypePickViewModel.Items));
            listView.ItemTapped += (sender, args) =>
            {
                if (args.Item is EmployeeTypePickItemModel item)
                {
                    item.Selected = !item.Selected;
                }
            };

            var commitButton = new Button { Text = "确定", TextColor = Color.White, BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"] };
            commitButton.Clicked += (sender, args) =>
                SelectionChanged?.Invoke(this, new EventArg<IEnumerable<EmployeeTypePickItemModel>>(_viewModel.Items.Where(t => t.Selected).ToList()));

            Content = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 420,
                Children = { new Label { Text = "职员类型", FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(0, 12) }, listView, commitButton }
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
