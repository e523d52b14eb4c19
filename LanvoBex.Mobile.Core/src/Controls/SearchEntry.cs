using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Search box: an entry with a clear and a search button, and, when SearchTypes are given, a
    /// button that switches the search type. SearchCommand runs on completion or the search button
    /// with a SearchArg; StoppedTypingCommand runs when typing pauses for StoppedTypingTimeThreshold
    /// milliseconds.
    /// </summary>
    public class SearchEntry : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SearchEntry), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable).OnTextChanged((string)oldValue, (string)newValue));

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(SearchEntry), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable)._entry.Placeholder = (string)newValue);

        public static readonly BindableProperty SearchCommandProperty =
            BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(SearchEntry));

        public static readonly BindableProperty CancelCommandProperty =
            BindableProperty.Create(nameof(CancelCommand), typeof(ICommand), typeof(SearchEntry));

        public static readonly BindableProperty StoppedTypingCommandProperty =
            BindableProperty.Create(nameof(StoppedTypingCommand), typeof(ICommand), typeof(SearchEntry));

        public static readonly BindableProperty StoppedTypingTimeThresholdProperty =
            BindableProperty.Create(nameof(StoppedTypingTimeThreshold), typeof(int), typeof(SearchEntry), 1000);

        public static readonly BindableProperty SearchTypesProperty =
            BindableProperty.Create(nameof(SearchTypes), typeof(IList<SearchType>), typeof(SearchEntry), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable).UpdateSearchTypeButton());

        public static readonly BindableProperty SearchBackgroundColorProperty =
            BindableProperty.Create(nameof(SearchBackgroundColor), typeof(Color), typeof(SearchEntry), Color.FromHex("#F5F5F5"),
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable)._frame.BackgroundColor = (Color)newValue);

        public static readonly BindableProperty SearchViewHeightProperty =
            BindableProperty.Create(nameof(SearchViewHeight), typeof(double), typeof(SearchEntry), 36d,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable)._frame.HeightRequest = (double)newValue);

        public static readonly BindableProperty SearchCornerRadiusProperty =
            BindableProperty.Create(nameof(SearchCornerRadius), typeof(float), typeof(SearchEntry), 18f,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable)._frame.CornerRadius = (float)newValue);

        public static readonly BindableProperty IsContentCenterProperty =
            BindableProperty.Create(nameof(IsContentCenter), typeof(bool), typeof(SearchEntry), false,
                propertyChanged: (bindable, oldValue, newValue) => ((SearchEntry)bindable)._entry.HorizontalTextAlignment = (bool)newValue ? TextAlignment.Center : TextAlignment.Start);

        private readonly Frame _frame;
        private readonly Entry _entry;
        private readonly Button _typeButton;
        private CancellationTokenSource _typingTokenSource;

        /// <summary>Raised when the clear button empties the text.</summary>
        public event EventHandler TextCleared;

        /// <summary>Raised when a search is asked for (the search key or button), with the text and type.</summary>
        public event EventHandler<SearchArg> Searched;

        /// <summary>Raised when the typed text changes.</summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public SearchEntry()
        {
            _entry = new Entry
            {
                BackgroundColor = Color.Transparent,
                ReturnType = ReturnType.Search,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            _entry.TextChanged += (sender, args) =>
            {
                Text = args.NewTextValue;
                TextChanged?.Invoke(this, args);
            };
            _entry.Completed += (sender, args) => ExecuteSearch();

            _typeButton = new Button { IsVisible = false, BackgroundColor = Color.Transparent, Padding = new Thickness(8, 0) };
            _typeButton.Clicked += OnTypeButtonClicked;

            var clearButton = new Button { Text = "清除", BackgroundColor = Color.Transparent, Padding = new Thickness(4, 0) };
            clearButton.SetBinding(IsVisibleProperty, new Binding(nameof(Entry.Text), source: _entry, converter: new NotEmptyConverter()));
            clearButton.Clicked += (sender, args) => Clear();

            var searchButton = new Button { Text = "搜索", BackgroundColor = Color.Transparent, Padding = new Thickness(4, 0) };
            searchButton.Clicked += (sender, args) => ExecuteSearch();

            _frame = new Frame
            {
                Padding = new Thickness(8, 0),
                HasShadow = false,
                CornerRadius = 18,
                HeightRequest = 36,
                BackgroundColor = SearchBackgroundColor,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Children = { _typeButton, _entry, clearButton, searchButton }
                }
            };
            Content = _frame;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public ICommand SearchCommand
        {
            get => (ICommand)GetValue(SearchCommandProperty);
            set => SetValue(SearchCommandProperty, value);
        }

        public ICommand CancelCommand
        {
            get => (ICommand)GetValue(CancelCommandProperty);
            set => SetValue(CancelCommandProperty, value);
        }

        public ICommand StoppedTypingCommand
        {
            get => (ICommand)GetValue(StoppedTypingCommandProperty);
            set => SetValue(StoppedTypingCommandProperty, value);
        }

        public int StoppedTypingTimeThreshold
        {
            get => (int)GetValue(StoppedTypingTimeThresholdProperty);
            set => SetValue(StoppedTypingTimeThresholdProperty, value);
        }

        public IList<SearchType> SearchTypes
        {
            get => (IList<SearchType>)GetValue(SearchTypesProperty);
            set => SetValue(SearchTypesProperty, value);
        }

        public Color SearchBackgroundColor
        {
            get => (Color)GetValue(SearchBackgroundColorProperty);
            set => SetValue(SearchBackgroundColorProperty, value);
        }

        public double SearchViewHeight
        {
            get => (double)GetValue(SearchViewHeightProperty);
            set => SetValue(SearchViewHeightProperty, value);
        }

        public float SearchCornerRadius
        {
            get => (float)GetValue(SearchCornerRadiusProperty);
            set => SetValue(SearchCornerRadiusProperty, value);
        }

        public bool IsContentCenter
        {
            get => (bool)GetValue(IsContentCenterProperty);
            set => SetValue(IsContentCenterProperty, value);
        }

        public SearchType SelectedSearchType => SearchTypes?.FirstOrDefault(type => type.IsSelected) ?? SearchTypes?.FirstOrDefault();

        public void Clear()
        {
            Text = string.Empty;
            TextCleared?.Invoke(this, EventArgs.Empty);
            if (CancelCommand?.CanExecute(null) == true)
            {
                CancelCommand.Execute(null);
            }
        }

        private void ExecuteSearch()
        {
            var arg = new SearchArg(Text, SelectedSearchType);
            if (SearchCommand?.CanExecute(arg) == true)
            {
                SearchCommand.Execute(arg);
            }
            Searched?.Invoke(this, arg);
        }

        private void OnTextChanged(string oldValue, string newValue)
        {
            if (_entry.Text != newValue)
            {
                _entry.Text = newValue;
            }
            if (StoppedTypingCommand == null || oldValue == newValue) return;

            _typingTokenSource?.Cancel();
            var tokenSource = _typingTokenSource = new CancellationTokenSource();
            Task.Delay(Math.Max(0, StoppedTypingTimeThreshold), tokenSource.Token).ContinueWith(task =>
            {
                if (task.IsCanceled) return;
                Device.BeginInvokeOnMainThread(() =>
                {
                    var arg = new SearchArg(Text, SelectedSearchType);
                    if (StoppedTypingCommand?.CanExecute(arg) == true)
                    {
                        StoppedTypingCommand.Execute(arg);
                    }
                });
            });
        }

        private void UpdateSearchTypeButton()
        {
            var selected = SelectedSearchType;
            _typeButton.IsVisible = selected != null;
            _typeButton.Text = selected?.Name;
        }

        private async void OnTypeButtonClicked(object sender, EventArgs e)
        {
            var types = SearchTypes;
            if (types == null || types.Count == 0) return;
            var page = Application.Current?.MainPage;
            if (page == null) return;
            var name = await page.DisplayActionSheet(null, "取消", null, types.Select(type => type.Name).ToArray());
            var chosen = types.FirstOrDefault(type => type.Name == name);
            if (chosen == null) return;
            foreach (var type in types)
            {
                type.IsSelected = type == chosen;
            }
            UpdateSearchTypeButton();
        }

        private class NotEmptyConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => !string.IsNullOrEmpty(value as string);

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => throw new NotSupportedException();
        }
    }
}
