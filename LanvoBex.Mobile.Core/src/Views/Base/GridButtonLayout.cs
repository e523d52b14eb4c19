using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Shows its items (IGridButtonItem with a Text) as buttons that wrap into rows; Add items and,
    /// when IsAddButtonEnable is set, an add button come first. A long press on an item runs
    /// ItemLongPressedCommand with the item when IsLongClickRemoveEnable is set.
    /// </summary>
    public class GridButtonLayout : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GridButtonLayout), null,
                propertyChanged: (bindable, oldValue, newValue) => ((GridButtonLayout)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));

        public static readonly BindableProperty IsLongClickRemoveEnableProperty =
            BindableProperty.Create(nameof(IsLongClickRemoveEnable), typeof(bool), typeof(GridButtonLayout), false);

        public static readonly BindableProperty IsAddButtonEnableProperty =
            BindableProperty.Create(nameof(IsAddButtonEnable), typeof(bool), typeof(GridButtonLayout), false,
                propertyChanged: (bindable, oldValue, newValue) => ((GridButtonLayout)bindable).Rebuild());

        public static readonly BindableProperty ItemLongPressedCommandProperty =
            BindableProperty.Create(nameof(ItemLongPressedCommand), typeof(ICommand), typeof(GridButtonLayout), null);

        /// <summary>A press held this long counts as a long press.</summary>
        private static readonly TimeSpan LongPressTime = TimeSpan.FromMilliseconds(500);

        private readonly WrapLayout _layout = new WrapLayout { ColumnSpacing = 8, RowSpacing = 8 };

        public event EventHandler AddButtonClicked;

        public GridButtonLayout()
        {
            Content = _layout;
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public bool IsLongClickRemoveEnable
        {
            get => (bool)GetValue(IsLongClickRemoveEnableProperty);
            set => SetValue(IsLongClickRemoveEnableProperty, value);
        }

        public bool IsAddButtonEnable
        {
            get => (bool)GetValue(IsAddButtonEnableProperty);
            set => SetValue(IsAddButtonEnableProperty, value);
        }

        public ICommand ItemLongPressedCommand
        {
            get => (ICommand)GetValue(ItemLongPressedCommandProperty);
            set => SetValue(ItemLongPressedCommandProperty, value);
        }

        private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnCollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += OnCollectionChanged;
            }
            Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        private void Rebuild()
        {
            _layout.Children.Clear();
            if (IsAddButtonEnable)
            {
                var addButton = CreateButton();
                addButton.Text = "+";
                addButton.Clicked += (sender, args) => AddButtonClicked?.Invoke(this, EventArgs.Empty);
                _layout.Children.Add(addButton);
            }
            var items = ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            foreach (var item in items.OrderBy(i => i is IGridButtonItem b && b.GetItemType == GridButtonItemType.Add ? 0 : 1))
            {
                var button = CreateButton();
                button.BindingContext = item;
                button.SetBinding(Button.TextProperty, "Text");
                var pressed = new Stopwatch();
                button.Pressed += (sender, args) => pressed.Restart();
                button.Released += (sender, args) =>
                {
                    pressed.Stop();
                    if (pressed.Elapsed >= LongPressTime && IsLongClickRemoveEnable && ItemLongPressedCommand?.CanExecute(item) == true)
                    {
                        ItemLongPressedCommand.Execute(item);
                    }
                };
                _layout.Children.Add(button);
            }
        }

        private static Button CreateButton()
        {
            return new Button
            {
                FontSize = 14,
                HeightRequest = 32,
                Padding = new Thickness(12, 0),
                CornerRadius = 4,
                BackgroundColor = Color.FromHex("#F6F6F8"),
                TextColor = Color.FromHex("#333333")
            };
        }
    }
}
