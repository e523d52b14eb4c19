using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Base
{
    /// <summary>
    /// Section title: a short bar in the primary colour before a bold text.
    /// </summary>
    public class TipTextView : ContentView
    {
        public static readonly BindableProperty TipTextProperty =
            BindableProperty.Create(nameof(TipText), typeof(string), typeof(TipTextView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((TipTextView)bindable)._label.Text = (string)newValue);

        public static readonly BindableProperty TextSizeProperty =
            BindableProperty.Create(nameof(TextSize), typeof(double), typeof(TipTextView), 14d,
                propertyChanged: (bindable, oldValue, newValue) => ((TipTextView)bindable)._label.FontSize = (double)newValue);

        public static readonly BindableProperty TipHeightProperty =
            BindableProperty.Create(nameof(TipHeight), typeof(double), typeof(TipTextView), 14d,
                propertyChanged: (bindable, oldValue, newValue) => ((TipTextView)bindable)._tip.HeightRequest = (double)newValue);

        private readonly BoxView _tip;
        private readonly Label _label;

        public TipTextView()
        {
            _tip = new BoxView { WidthRequest = 4, HeightRequest = 14, CornerRadius = 2, VerticalOptions = LayoutOptions.Center };
            if (Application.Current?.Resources.TryGetValue("PrimaryColor", out var color) == true)
            {
                _tip.Color = (Color)color;
            }
            _label = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#333333"), VerticalOptions = LayoutOptions.Center };
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 8, Children = { _tip, _label } };
        }

        public string TipText
        {
            get => (string)GetValue(TipTextProperty);
            set => SetValue(TipTextProperty, value);
        }

        public double TextSize
        {
            get => (double)GetValue(TextSizeProperty);
            set => SetValue(TextSizeProperty, value);
        }

        public double TipHeight
        {
            get => (double)GetValue(TipHeightProperty);
            set => SetValue(TipHeightProperty, value);
        }
    }
}
