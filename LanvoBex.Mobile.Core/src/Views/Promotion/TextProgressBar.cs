using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Common
{
    /// <summary>
    /// A rounded bar filled to Progress (0 to 1) of BarWidth, with Text written over it.
    /// </summary>
    public class TextProgressBar : Grid
    {
        public static readonly BindableProperty BarWidthProperty = BindableProperty.Create(nameof(BarWidth), typeof(double), typeof(TextProgressBar), 100d, propertyChanged: OnChanged);
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(TextProgressBar), 0d, propertyChanged: OnChanged);
        public static readonly BindableProperty CornerRadioProperty = BindableProperty.Create(nameof(CornerRadio), typeof(double), typeof(TextProgressBar), 0d, propertyChanged: OnChanged);
        public static readonly BindableProperty ProgressBgColorProperty = BindableProperty.Create(nameof(ProgressBgColor), typeof(Color), typeof(TextProgressBar), Color.LightGray, propertyChanged: OnChanged);
        public static readonly BindableProperty ProgressTinColorProperty = BindableProperty.Create(nameof(ProgressTinColor), typeof(Color), typeof(TextProgressBar), Color.Orange, propertyChanged: OnChanged);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextProgressBar), null, propertyChanged: OnChanged);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(TextProgressBar), Color.White, propertyChanged: OnChanged);

        private readonly BoxView _background = new BoxView { HorizontalOptions = LayoutOptions.Start };
        private readonly BoxView _fill = new BoxView { HorizontalOptions = LayoutOptions.Start };
        private readonly Label _label = new Label { FontSize = 10, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };

        public TextProgressBar()
        {
            Children.Add(_background);
            Children.Add(_fill);
            Children.Add(_label);
            Update();
        }

        public double BarWidth { get => (double)GetValue(BarWidthProperty); set => SetValue(BarWidthProperty, value); }
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public double CornerRadio { get => (double)GetValue(CornerRadioProperty); set => SetValue(CornerRadioProperty, value); }
        public Color ProgressBgColor { get => (Color)GetValue(ProgressBgColorProperty); set => SetValue(ProgressBgColorProperty, value); }
        public Color ProgressTinColor { get => (Color)GetValue(ProgressTinColorProperty); set => SetValue(ProgressTinColorProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        private static void OnChanged(BindableObject bindable, object oldValue, object newValue) => ((TextProgressBar)bindable).Update();

        private void Update()
        {
            if (_label == null) return;
            var progress = Progress < 0 ? 0 : Progress > 1 ? 1 : Progress;
            _background.WidthRequest = BarWidth;
            _background.Color = ProgressBgColor;
            _background.CornerRadius = CornerRadio;
            _fill.WidthRequest = BarWidth * progress;
            _fill.Color = ProgressTinColor;
            _fill.CornerRadius = CornerRadio;
            _label.WidthRequest = BarWidth;
            _label.Text = Text;
            _label.TextColor = TextColor;
        }
    }
}
