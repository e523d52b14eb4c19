// Stand-in for Xamarin.CommunityToolkit (UI.Views): TabView, TabViewItem, TabSelectionChangedEventArgs, TabBadgeView.
// TabView lays out an optional strip of tab buttons (one per item's Text) above the items; only the item at
// SelectedIndex is visible. Changing the selection raises SelectionChanged.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), -1, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        public static readonly BindableProperty IsTabStripVisibleProperty =
            BindableProperty.Create(nameof(IsTabStripVisible), typeof(bool), typeof(TabView), true, propertyChanged: (b, o, n) => ((TabView)b)._strip.IsVisible = (bool)n);

        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabView), true);

        readonly StackLayout _strip = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
        readonly Grid _itemsHost = new Grid();

        public TabView()
        {
            TabItems = new ObservableCollection<TabViewItem>();
            TabItems.CollectionChanged += OnTabItemsChanged;

            var root = new Grid { RowSpacing = 0 };
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            root.Children.Add(_strip, 0, 0);
            root.Children.Add(_itemsHost, 0, 1);
            Content = root;
        }

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<TabViewItem> TabItems { get; }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public bool IsTabStripVisible
        {
            get => (bool)GetValue(IsTabStripVisibleProperty);
            set => SetValue(IsTabStripVisibleProperty, value);
        }

        public bool IsSwipeEnabled
        {
            get => (bool)GetValue(IsSwipeEnabledProperty);
            set => SetValue(IsSwipeEnabledProperty, value);
        }

        void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _strip.Children.Clear();
            _itemsHost.Children.Clear();
            for (var index = 0; index < TabItems.Count; index++)
            {
                var item = TabItems[index];
                var position = index;
                var button = new Button { BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.FillAndExpand };
                button.SetBinding(Button.TextProperty, new Binding(nameof(TabViewItem.Text), source: item));
                button.Clicked += (s, args) => SelectedIndex = position;
                _strip.Children.Add(button);
                _itemsHost.Children.Add(item);
            }

            if (SelectedIndex < 0 && TabItems.Count > 0)
                SelectedIndex = 0;
            else
                UpdateSelection();
        }

        static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var tabView = (TabView)bindable;
            tabView.UpdateSelection();
            tabView.SelectionChanged?.Invoke(tabView, new TabSelectionChangedEventArgs { OldPosition = (int)oldValue, NewPosition = (int)newValue });
        }

        void UpdateSelection()
        {
            for (var index = 0; index < TabItems.Count; index++)
            {
                var selected = index == SelectedIndex;
                TabItems[index].IsVisible = selected;
                if (_strip.Children.Count > index)
                    ((Button)_strip.Children[index]).FontAttributes = selected ? FontAttributes.Bold : FontAttributes.None;
            }
        }
    }

    public class TabViewItem : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TabViewItem), string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }

    public class TabSelectionChangedEventArgs : EventArgs
    {
        public int NewPosition { get; set; }

        public int OldPosition { get; set; }
    }

    // The badge a tab can show; the project's own tab animations take it as their target.
    public class TabBadgeView : ContentView
    {
    }
}
