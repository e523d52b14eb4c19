using System.Collections;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Sheet at the bottom of a popup: a title, one row per item of ItemsSource (drawn with
    /// ItemTemplate) and a cancel button, which runs CancelCommand or, without one, closes the
    /// popup.
    /// </summary>
    public class BottomSheetView : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(BottomSheetView), null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (BottomSheetView)bindable;
                    view._titleLabel.Text = (string)newValue;
                    view._titleLabel.IsVisible = !string.IsNullOrEmpty((string)newValue);
                });

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BottomSheetView), null,
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(((BottomSheetView)bindable)._items, (IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(BottomSheetView), null,
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemTemplate(((BottomSheetView)bindable)._items, (DataTemplate)newValue));

        public static readonly BindableProperty CancelCommandProperty =
            BindableProperty.Create(nameof(CancelCommand), typeof(ICommand), typeof(BottomSheetView), null);

        private readonly Label _titleLabel;
        private readonly StackLayout _items;

        public BottomSheetView()
        {
            VerticalOptions = LayoutOptions.End;
            _titleLabel = new Label
            {
                FontSize = 16,
                TextColor = Color.FromHex("#999999"),
                HorizontalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(16, 12),
                IsVisible = false
            };
            _items = new StackLayout { Spacing = 0 };
            var cancelButton = new Button
            {
                Text = "取消",
                TextColor = Color.FromHex("#333333"),
                BackgroundColor = Color.White,
                HeightRequest = 48
            };
            cancelButton.Clicked += async (sender, args) =>
            {
                if (CancelCommand != null)
                {
                    CancelCommand.Execute(null);
                    return;
                }
                await NavigationHelper.PopPopupAsync();
            };
            Content = new StackLayout
            {
                Spacing = 0,
                BackgroundColor = Color.White,
                Children =
                {
                    _titleLabel,
                    new ScrollView { Content = _items, VerticalOptions = LayoutOptions.FillAndExpand },
                    new BoxView { HeightRequest = 8, Color = Color.FromHex("#F6F6F8") },
                    cancelButton
                }
            };
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public ICommand CancelCommand
        {
            get => (ICommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }
    }
}
