using System;
using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class PickerIndexChangedArgs : EventArgs
    {
        public PickerIndexChangedArgs(PickerView pickerView, int oldIndex, int newIndex)
        {
            PickerView = pickerView;
            OldIndex = oldIndex;
            NewIndex = newIndex;
        }

        public PickerView PickerView { get; }

        public int OldIndex { get; }

        public int NewIndex { get; }
    }

    /// <summary>
    /// One column of a cascading picker: shows the Text of its items (IPicker) and reports the
    /// selected index; a line of BorderHeight in BorderColor sits under it.
    /// </summary>
    public class PickerView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(PickerView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PickerView)bindable).UpdateItems((IEnumerable)newValue));

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(PickerView), -1, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((PickerView)bindable).OnSelectedIndexChanged((int)oldValue, (int)newValue));

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(PickerView), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((PickerView)bindable)._border.Color = (Color)newValue);

        public static readonly BindableProperty BorderHeightProperty =
            BindableProperty.Create(nameof(BorderHeight), typeof(double), typeof(PickerView), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((PickerView)bindable)._border.HeightRequest = (double)newValue);

        private readonly Picker _picker;
        private readonly BoxView _border;
        private bool _updatingItems;

        public event EventHandler<PickerIndexChangedArgs> IndexChanged;

        public PickerView()
        {
            _picker = new Picker();
            _picker.SelectedIndexChanged += (sender, args) =>
            {
                if (!_updatingItems) SelectedIndex = _picker.SelectedIndex;
            };
            _border = new BoxView { HeightRequest = 0 };
            Content = new StackLayout { Spacing = 0, Children = { _picker, _border } };
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderHeight
        {
            get => (double)GetValue(BorderHeightProperty);
            set => SetValue(BorderHeightProperty, value);
        }

        private void UpdateItems(IEnumerable items)
        {
            var list = items?.Cast<object>().ToList();
            _updatingItems = true;
            try
            {
                // Items that are no IPicker (plain texts) show themselves.
                _picker.ItemDisplayBinding = list?.FirstOrDefault() is IPicker ? new Binding(nameof(IPicker.Text)) : null;
                _picker.ItemsSource = list;
                if (list != null && list.Count > 0)
                {
                    var index = SelectedIndex < 0 || SelectedIndex >= list.Count ? 0 : SelectedIndex;
                    _picker.SelectedIndex = index;
                    SelectedIndex = index;
                }
            }
            finally
            {
                _updatingItems = false;
            }
        }

        private void OnSelectedIndexChanged(int oldIndex, int newIndex)
        {
            if (_picker.SelectedIndex != newIndex)
            {
                _picker.SelectedIndex = newIndex;
            }
            if (!_updatingItems && newIndex >= 0 && oldIndex != newIndex)
            {
                IndexChanged?.Invoke(this, new PickerIndexChangedArgs(this, oldIndex, newIndex));
            }
        }
    }
}
