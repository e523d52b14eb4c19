using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.TabView
{
    /// <summary>
    /// 标签页：标签栏（TabStripPlacement 决定在上或在下）加内容区，内容区只显示选中项的内容。
    /// 点击标签或（IsSwipeEnabled 时）左右滑动内容切换选中项。
    /// </summary>
    [ContentProperty(nameof(TabItems))]
    public class TabView : ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabView), -1, BindingMode.TwoWay,
                propertyChanged: (bindable, old, neo) => ((TabView)bindable).OnSelectedIndexChanged((int)old, (int)neo));

        public static readonly BindableProperty TabStripPlacementProperty =
            BindableProperty.Create(nameof(TabStripPlacement), typeof(TabStripPlacement), typeof(TabView), TabStripPlacement.Top,
                propertyChanged: (bindable, old, neo) => ((TabView)bindable).UpdateStripPlacement());

        public static readonly BindableProperty TabStripHeightProperty =
            BindableProperty.Create(nameof(TabStripHeight), typeof(double), typeof(TabView), 48d,
                propertyChanged: (bindable, old, neo) => ((TabView)bindable).UpdateStripPlacement());

        public static readonly BindableProperty TabStripBackgroundColorProperty =
            BindableProperty.Create(nameof(TabStripBackgroundColor), typeof(Color), typeof(TabView), Color.Default);

        public static readonly BindableProperty TabStripBackgroundViewProperty =
            BindableProperty.Create(nameof(TabStripBackgroundView), typeof(View), typeof(TabView),
                propertyChanged: (bindable, old, neo) => ((TabView)bindable).UpdateStripBackground((View)old, (View)neo));

        public static readonly BindableProperty TabIndicatorColorProperty =
            BindableProperty.Create(nameof(TabIndicatorColor), typeof(Color), typeof(TabView), Color.FromHex("#1B7665"));

        public static readonly BindableProperty TabIndicatorHeightProperty =
            BindableProperty.Create(nameof(TabIndicatorHeight), typeof(double), typeof(TabView), 2d);

        public static readonly BindableProperty TabIndicatorPlacementProperty =
            BindableProperty.Create(nameof(TabIndicatorPlacement), typeof(TabIndicatorPlacement), typeof(TabView), TabIndicatorPlacement.Bottom,
                propertyChanged: (bindable, old, neo) => ((TabView)bindable).UpdateIndicator());

        public static readonly BindableProperty IsSwipeEnabledProperty =
            BindableProperty.Create(nameof(IsSwipeEnabled), typeof(bool), typeof(TabView), true);

        public static readonly BindableProperty IsTabTransitionEnabledProperty =
            BindableProperty.Create(nameof(IsTabTransitionEnabled), typeof(bool), typeof(TabView), true);

        private readonly Grid _root;
        private readonly Grid _contentContainer;
        private readonly Grid _tabStrip;
        private readonly Grid _headers;
        private readonly BoxView _indicator;

        public TabView()
        {
            _contentContainer = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            var swipeLeft = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
            swipeLeft.Swiped += (sender, e) => OnContentSwiped(1);
            var swipeRight = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
            swipeRight.Swiped += (sender, e) => OnContentSwiped(-1);
            _contentContainer.GestureRecognizers.Add(swipeLeft);
            _contentContainer.GestureRecognizers.Add(swipeRight);

            _headers = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            _indicator = new BoxView();
            _indicator.SetBinding(BoxView.ColorProperty, new Binding(nameof(TabIndicatorColor), source: this));
            _indicator.SetBinding(HeightRequestProperty, new Binding(nameof(TabIndicatorHeight), source: this));
            _headers.Children.Add(_indicator);
            _tabStrip = new Grid { RowSpacing = 0, ColumnSpacing = 0, Children = { _headers } };
            _tabStrip.SetBinding(BackgroundColorProperty, new Binding(nameof(TabStripBackgroundColor), source: this));

            _root = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            _root.Children.Add(_contentContainer);
            _root.Children.Add(_tabStrip);
            Content = _root;

            TabItems.CollectionChanged += OnTabItemsChanged;
            UpdateStripPlacement();
            UpdateIndicator();
        }

        public ObservableCollection<TabViewItem> TabItems { get; } = new ObservableCollection<TabViewItem>();

        public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public TabStripPlacement TabStripPlacement
        {
            get => (TabStripPlacement)GetValue(TabStripPlacementProperty);
            set => SetValue(TabStripPlacementProperty, value);
        }

        public double TabStripHeight
        {
            get => (double)GetValue(TabStripHeightProperty);
            set => SetValue(TabStripHeightProperty, value);
        }

        public Color TabStripBackgroundColor
        {
            get => (Color)GetValue(TabStripBackgroundColorProperty);
            set => SetValue(TabStripBackgroundColorProperty, value);
        }

        /// <summary>
        /// 标签栏背后的视图（如分割线和底色）
        /// </summary>
        public View TabStripBackgroundView
        {
            get => (View)GetValue(TabStripBackgroundViewProperty);
            set => SetValue(TabStripBackgroundViewProperty, value);
        }

        public Color TabIndicatorColor
        {
            get => (Color)GetValue(TabIndicatorColorProperty);
            set => SetValue(TabIndicatorColorProperty, value);
        }

        public double TabIndicatorHeight
        {
            get => (double)GetValue(TabIndicatorHeightProperty);
            set => SetValue(TabIndicatorHeightProperty, value);
        }

        public TabIndicatorPlacement TabIndicatorPlacement
        {
            get => (TabIndicatorPlacement)GetValue(TabIndicatorPlacementProperty);
            set => SetValue(TabIndicatorPlacementProperty, value);
        }

        public bool IsSwipeEnabled
        {
            get => (bool)GetValue(IsSwipeEnabledProperty);
            set => SetValue(IsSwipeEnabledProperty, value);
        }

        public bool IsTabTransitionEnabled
        {
            get => (bool)GetValue(IsTabTransitionEnabledProperty);
            set => SetValue(IsTabTransitionEnabledProperty, value);
        }

        /// <summary>
        /// 当前选中项，没有时为 null
        /// </summary>
        public TabViewItem SelectedItem =>
            SelectedIndex >= 0 && SelectedIndex < TabItems.Count ? TabItems[SelectedIndex] : null;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var item in TabItems)
            {
                item.ApplyInheritedBindingContext(BindingContext);
            }
        }

        private void OnTabItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var item in _contentContainer.Children.ToList())
            {
                _contentContainer.Children.Remove(item);
            }

            foreach (var header in _headers.Children.Where(c => c != _indicator).ToList())
            {
                _headers.Children.Remove(header);
            }

            if (e.OldItems != null)
            {
                foreach (TabViewItem item in e.OldItems)
                {
                    item.Owner = null;
                    item.Header = null;
                }
            }

            _headers.ColumnDefinitions.Clear();
            for (int i = 0; i < TabItems.Count; i++)
            {
                var item = TabItems[i];
                item.Owner = this;
                item.ApplyInheritedBindingContext(BindingContext);
                _headers.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                item.Header = CreateHeader(item);
                _headers.Children.Add(item.Header, i, 0);
                if (item.Content != null)
                {
                    _contentContainer.Children.Add(item.Content);
                }
            }

            if (TabItems.Count == 0)
            {
                SelectedIndex = -1;
            }
            else if (SelectedIndex < 0 || SelectedIndex >= TabItems.Count)
            {
                SelectedIndex = 0;
            }

            ApplySelection(false);
        }

        internal void OnItemContentChanged(TabViewItem item, View oldContent)
        {
            if (oldContent != null)
            {
                _contentContainer.Children.Remove(oldContent);
            }

            if (item.Content != null)
            {
                _contentContainer.Children.Add(item.Content);
            }

            ApplySelection(false);
        }

        private View CreateHeader(TabViewItem item)
        {
            var icon = new Image
            {
                HeightRequest = 24,
                WidthRequest = 24,
                HorizontalOptions = LayoutOptions.Center
            };
            var label = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            var header = new StackLayout
            {
                Spacing = 2,
                Padding = new Thickness(0, 4),
                VerticalOptions = LayoutOptions.Center,
                Children = { icon, label }
            };
            header.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => SelectedIndex = TabItems.IndexOf(item))
            });
            item.Header = header;
            UpdateHeader(item);
            return header;
        }

        internal void UpdateHeader(TabViewItem item)
        {
            if (!(item.Header is StackLayout header) || header.Children.Count < 2)
            {
                return;
            }

            var icon = (Image)header.Children[0];
            var label = (Label)header.Children[1];
            var source = item.IsSelected && item.IconSelected != null ? item.IconSelected : item.Icon;
            icon.Source = source;
            icon.IsVisible = source != null;
            label.Text = item.Text;
            label.IsVisible = !string.IsNullOrEmpty(item.Text);
            label.FontSize = item.FontSize;
            label.TextColor = item.IsSelected ? item.TextColorSelected : item.TextColor;
        }

        private void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            ApplySelection(IsTabTransitionEnabled);
            if (oldIndex != newIndex)
            {
                SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs(oldIndex, newIndex));
            }
        }

        private void OnContentSwiped(int step)
        {
            if (!IsSwipeEnabled || TabItems.Count == 0)
            {
                return;
            }

            var target = SelectedIndex + step;
            if (target >= 0 && target < TabItems.Count)
            {
                SelectedIndex = target;
            }
        }

        private async void ApplySelection(bool transition)
        {
            var selected = SelectedItem;
            for (int i = 0; i < TabItems.Count; i++)
            {
                var item = TabItems[i];
                var isSelected = item == selected;
                var changed = item.IsSelected != isSelected;
                item.IsSelected = isSelected;
                if (item.Content != null)
                {
                    item.Content.IsVisible = isSelected;
                }

                if (changed && item.TabAnimation != null && item.Header != null)
                {
                    _ = isSelected ? item.TabAnimation.OnSelected(item.Header) : item.TabAnimation.OnDeSelected(item.Header);
                }
            }

            UpdateIndicator();
            if (transition && selected?.Content != null)
            {
                selected.Content.Opacity = 0;
                await selected.Content.FadeTo(1, 150);
            }
        }

        private void UpdateIndicator()
        {
            if (_indicator == null)
            {
                return;
            }

            var index = SelectedIndex;
            _indicator.IsVisible = index >= 0 && index < TabItems.Count;
            Grid.SetColumn(_indicator, Math.Max(index, 0));
            switch (TabIndicatorPlacement)
            {
                case TabIndicatorPlacement.Top:
                    _indicator.VerticalOptions = LayoutOptions.Start;
                    break;
                case TabIndicatorPlacement.Center:
                    _indicator.VerticalOptions = LayoutOptions.Center;
                    break;
                default:
                    _indicator.VerticalOptions = LayoutOptions.End;
                    break;
            }
        }

        private void UpdateStripPlacement()
        {
            if (_root == null)
            {
                return;
            }

            _root.RowDefinitions.Clear();
            var stripAtTop = TabStripPlacement == TabStripPlacement.Top;
            var strip = new RowDefinition { Height = TabStripHeight };
            var content = new RowDefinition { Height = GridLength.Star };
            _root.RowDefinitions.Add(stripAtTop ? strip : content);
            _root.RowDefinitions.Add(stripAtTop ? content : strip);
            Grid.SetRow(_tabStrip, stripAtTop ? 0 : 1);
            Grid.SetRow(_contentContainer, stripAtTop ? 1 : 0);
        }

        private void UpdateStripBackground(View oldView, View newView)
        {
            if (oldView != null)
            {
                _tabStrip.Children.Remove(oldView);
            }

            if (newView != null)
            {
                _tabStrip.Children.Insert(0, newView);
            }
        }
    }

    /// <summary>
    /// 选中项变化：原位置与新位置
    /// </summary>
    public class TabSelectionChangedEventArgs : EventArgs
    {
        public TabSelectionChangedEventArgs(int oldPosition, int newPosition)
        {
            OldPosition = oldPosition;
            NewPosition = newPosition;
        }

        public int OldPosition { get; }

        public int NewPosition { get; }
    }
}
