using System.Collections;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// One entry of a BottomSheetListPopup: the object it stands for and the text shown.
    /// </summary>
    public class SheetItemObj
    {
        public SheetItemObj(object original, string text)
        {
            Original = original;
            Text = text;
        }

        public object Original { get; }

        public string Text { get; }

        /// <summary>
        /// The entry already picked.
        /// </summary>
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Bottom sheet listing SheetItemObj entries with an optional search box and paging; tapping an
    /// entry closes the sheet with the entry's Original as the result.
    /// </summary>
    public class BottomSheetListPopup : FilterPopup
    {

        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(BottomSheetListPopup), null);

        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create(nameof(SearchText), typeof(string), typeof(BottomSheetListPopup), null, BindingMode.TwoWay);

        public static readonly BindableProperty IsSearchEnabledProperty =
            BindableProperty.Create(nameof(IsSearchEnabled), typeof(bool), typeof(BottomSheetListPopup), false);

        public static readonly BindableProperty SearchCommandProperty =
            BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(BottomSheetListPopup));

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(BottomSheetListPopup));

        public static readonly BindableProperty LoadMoreEnabledProperty =
            BindableProperty.Create(nameof(LoadMoreEnabled), typeof(bool), typeof(BottomSheetListPopup), false);

        public static readonly BindableProperty LoadMoreStatusProperty =
            BindableProperty.Create(nameof(LoadMoreStatus), typeof(LoadMoreStatus), typeof(BottomSheetListPopup), LoadMoreStatus.IDLE, BindingMode.TwoWay);

        public BottomSheetListPopup()
        {
            var titleLabel = new Label { FontSize = 16, HorizontalTextAlignment = TextAlignment.Center, Padding = new Thickness(0, 12) };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            var searchEntry = new SearchEntry { Margin = new Thickness(16, 0) };
            searchEntry.SetBinding(SearchEntry.PlaceholderProperty, new Binding(nameof(PlaceHolder), source: this));
            searchEntry.SetBinding(SearchEntry.TextProperty, new Binding(nameof(SearchText), BindingMode.TwoWay, source: this));
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, new Binding(nameof(SearchCommand), source: this));
            searchEntry.SetBinding(IsVisibleProperty, new Binding(nameof(IsSearchEnabled), source: this));

            var listView = new LoadMoreListView
            {
                HeightRequest = 360,
                SelectionMode = ListViewSelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var cell = new TextCell();
                    cell.SetBinding(TextCell.TextProperty, nameof(SheetItemObj.Text));
                    return cell;
                })
            };
            listView.SetBinding(ListView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: this));
            listView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, new Binding(nameof(LoadMoreEnabled), source: this));
            listView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, new Binding(nameof(LoadMoreStatus), BindingMode.TwoWay, source: this));
            listView.ItemTapped += (sender, args) => Dismiss((args.Item as SheetItemObj)?.Original ?? args.Item);

            Container = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.End,
                Spacing = 8,
                Children = { titleLabel, searchEntry, listView }
            };
        }

        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public bool IsSearchEnabled
        {
            get => (bool)GetValue(IsSearchEnabledProperty);
            set => SetValue(IsSearchEnabledProperty, value);
        }

        public ICommand SearchCommand
        {
            get => (ICommand)GetValue(SearchCommandProperty);
            set => SetValue(SearchCommandProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool LoadMoreEnabled
        {
            get => (bool)GetValue(LoadMoreEnabledProperty);
            set => SetValue(LoadMoreEnabledProperty, value);
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => (LoadMoreStatus)GetValue(LoadMoreStatusProperty);
            set => SetValue(LoadMoreStatusProperty, value);
        }
    }
}
