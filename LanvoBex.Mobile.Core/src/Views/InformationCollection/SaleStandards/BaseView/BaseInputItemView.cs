using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.BaseView
{
    /// <summary>
    /// One input row of a sales-standard form: an optional title, then the tip (marked * when
    /// MustInput), an entry bound two-way to Content and its unit texts. The entry turns red while
    /// InputValid is false; DecimalLength (when 0 or more) limits the decimals typed.
    /// </summary>
    public class BaseInputItemView : StackLayout
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(BaseInputItemView), null);
        public static readonly BindableProperty TipProperty = BindableProperty.Create(nameof(Tip), typeof(string), typeof(BaseInputItemView), null);
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(string), typeof(BaseInputItemView), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceHolderProperty = BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(BaseInputItemView), null);
        public static readonly BindableProperty UnitTextProperty = BindableProperty.Create(nameof(UnitText), typeof(string), typeof(BaseInputItemView), null);
        public static readonly BindableProperty LeftUnitTextProperty = BindableProperty.Create(nameof(LeftUnitText), typeof(string), typeof(BaseInputItemView), null);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(BaseInputItemView), Keyboard.Default);
        public static readonly BindableProperty DecimalLengthProperty = BindableProperty.Create(nameof(DecimalLength), typeof(int), typeof(BaseInputItemView), -1);
        public static readonly BindableProperty InputValidProperty = BindableProperty.Create(nameof(InputValid), typeof(bool), typeof(BaseInputItemView), true);
        public static readonly BindableProperty MustInputProperty = BindableProperty.Create(nameof(MustInput), typeof(bool), typeof(BaseInputItemView), false);

        public BaseInputItemView()
        {
            Spacing = 8;
            var title = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            title.SetBinding(IsVisibleProperty, new Binding(nameof(Title), source: this, converter: new NotEmptyConverter()));

            var must = new Label { Text = "*", TextColor = Color.Red, VerticalOptions = LayoutOptions.Center };
            must.SetBinding(IsVisibleProperty, new Binding(nameof(MustInput), source: this));
            var tip = new Label { FontSize = 14, TextColor = Color.FromHex("#666666"), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
            tip.SetBinding(Label.TextProperty, new Binding(nameof(Tip), source: this));
            var leftUnit = new Label { FontSize = 14, VerticalOptions = LayoutOptions.Center };
            leftUnit.SetBinding(Label.TextProperty, new Binding(nameof(LeftUnitText), source: this));
            var entry = new Entry { FontSize = 14, WidthRequest = 120, HorizontalTextAlignment = TextAlignment.End };
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Content), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(PlaceHolder), source: this));
            entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
            entry.SetBinding(Entry.TextColorProperty, new Binding(nameof(InputValid), source: this, converter: new ValidColorConverter()));
            entry.TextChanged += (sender, args) =>
            {
                // More decimals than DecimalLength allows are not taken.
                var text = args.NewTextValue;
                var dot = text?.IndexOf('.') ?? -1;
                if (DecimalLength >= 0 && dot >= 0 && text.Length - dot - 1 > DecimalLength)
                {
                    entry.Text = args.OldTextValue;
                }
            };
            var unit = new Label { FontSize = 14, VerticalOptions = LayoutOptions.Center };
            unit.SetBinding(Label.TextProperty, new Binding(nameof(UnitText), source: this));

            Children.Add(title);
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { must, tip, leftUnit, entry, unit } });
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Tip { get => (string)GetValue(TipProperty); set => SetValue(TipProperty, value); }
        public string Content { get => (string)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public string PlaceHolder { get => (string)GetValue(PlaceHolderProperty); set => SetValue(PlaceHolderProperty, value); }
        public string UnitText { get => (string)GetValue(UnitTextProperty); set => SetValue(UnitTextProperty, value); }
        public string LeftUnitText { get => (string)GetValue(LeftUnitTextProperty); set => SetValue(LeftUnitTextProperty, value); }
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public int DecimalLength { get => (int)GetValue(DecimalLengthProperty); set => SetValue(DecimalLengthProperty, value); }
        public bool InputValid { get => (bool)GetValue(InputValidProperty); set => SetValue(InputValidProperty, value); }
        public bool MustInput { get => (bool)GetValue(MustInputProperty); set => SetValue(MustInputProperty, value); }

        private class NotEmptyConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => !string.IsNullOrEmpty(value as string);
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
        }

        private class ValidColorConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is false ? Color.Red : Color.Black;
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
        }
    }
}
