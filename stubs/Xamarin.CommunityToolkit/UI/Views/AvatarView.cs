// Stand-in for Xamarin.CommunityToolkit (UI.Views): AvatarView, a small rounded badge showing Text on Color.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class AvatarView : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(AvatarView), string.Empty);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AvatarView), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(AvatarView), -1d);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(AvatarView), Color.Default);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(AvatarView), Color.Default);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(AvatarView), -1d);

        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(AvatarView), 38d, propertyChanged: (b, o, n) => ((AvatarView)b).ApplySize());

        public AvatarView()
        {
            var label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this, converter: new FontSizeFallback()));

            var frame = new Frame { Padding = 0, HasShadow = false, Content = label };
            frame.SetBinding(BackgroundColorProperty, new Binding(nameof(Color), source: this));
            frame.SetBinding(Frame.BorderColorProperty, new Binding(nameof(BorderColor), source: this));
            frame.SetBinding(Frame.CornerRadiusProperty, new Binding(nameof(CornerRadius), source: this, converter: new CornerRadiusFallback(this)));
            Content = frame;
            ApplySize();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        void ApplySize()
        {
            WidthRequest = Size;
            HeightRequest = Size;
        }

        // No FontSize given: the text takes about a third of the avatar's size.
        class FontSizeFallback : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
                value is double size && size > 0 ? size : Device.GetNamedSize(NamedSize.Default, typeof(Label));

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
        }

        // No CornerRadius given: the avatar is a circle.
        class CornerRadiusFallback : IValueConverter
        {
            readonly AvatarView _owner;

            public CornerRadiusFallback(AvatarView owner) => _owner = owner;

            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
                (float)(value is double radius && radius >= 0 ? radius : _owner.Size / 2);

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => value;
        }
    }
}
