using LanvoBex.Mobile.Core.ViewModels.Offline;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Offline
{
    /// <summary>
    /// The photo upload queue (ResourceUploadListViewModel) as a popup over the data upload page:
    /// every photo not uploaded yet with its state and error, "retry" for the failed ones.
    /// </summary>
    public class ResourceUploadListPage : PopupPage
    {
        private readonly ResourceUploadListViewModel _viewModel = new ResourceUploadListViewModel();

        public ResourceUploadListPage()
        {
            BindingContext = _viewModel;

            var list = new ListView
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var name = new Label { FontSize = 14, TextColor = Color.Black };
                    name.SetBinding(Label.TextProperty, nameof(ResourceUploadItemViewModel.Name));
                    var state = new Label { FontSize = 12, TextColor = Color.Gray };
                    state.SetBinding(Label.TextProperty, nameof(ResourceUploadItemViewModel.StateText));
                    var error = new Label { FontSize = 12, TextColor = Color.Red };
                    error.SetBinding(Label.TextProperty, nameof(ResourceUploadItemViewModel.Error));
                    return new ViewCell { View = new StackLayout { Padding = new Thickness(16, 8), Children = { name, state, error } } };
                })
            };
            list.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ResourceUploadListViewModel.Items));

            var requeue = new Button { Text = "重新上传" };
            requeue.SetBinding(Button.CommandProperty, nameof(ResourceUploadListViewModel.RequeueCommand));
            var close = new Button { Text = "关闭" };
            close.SetBinding(Button.CommandProperty, nameof(ResourceUploadListViewModel.GobackCommand));

            Content = new Frame
            {
                Margin = new Thickness(24, 80),
                CornerRadius = 8,
                BackgroundColor = Color.White,
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label { Text = "待上传图片", FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black },
                        list,
                        new StackLayout { Orientation = StackOrientation.Horizontal, Children = { requeue, close } }
                    }
                }
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_viewModel.Items.Count == 0)
            {
                await _viewModel.Initialize();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Unsubscribe();
        }
    }
}
