using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// Two-option row: the tip on the left, then an icon and a text per option. Tapping an option
    /// runs its command with its parameter; the checked flags only show state, the commands set
    /// them.
    /// </summary>
    public class DoubleOptionItemView : Grid
    {
        public static readonly BindableProperty TipProperty = BindableProperty.Create(nameof(Tip), typeof(string), typeof(DoubleOptionItemView), default(string));
        public static readonly BindableProperty MustInputProperty = BindableProperty.Create(nameof(MustInput), typeof(bool), typeof(DoubleOptionItemView), false);
        public static readonly BindableProperty FirstTextProperty = BindableProperty.Create(nameof(FirstText), typeof(string), typeof(DoubleOptionItemView), default(string));
        public static readonly BindableProperty SecondTextProperty = BindableProperty.Create(nameof(SecondText), typeof(string), typeof(DoubleOptionItemView), default(string));
        public static readonly BindableProperty FirstCheckedProperty = BindableProperty.Create(nameof(FirstChecked), typeof(bool), typeof(DoubleOptionItemView), false);
        public static readonly BindableProperty SecondCheckedProperty = BindableProperty.Create(nameof(SecondChecked), typeof(bool), typeof(DoubleOptionItemView), false);
        public static readonly BindableProperty FirstButtonCommandProperty = BindableProperty.Create(nameof(FirstButtonCommand), typeof(ICommand), typeof(DoubleOptionItemView), default(ICommand));
        public static readonly BindableProperty SecondButtonCommandProperty = BindableProperty.Create(nameof(SecondButtonCommand), typeof(ICommand), typeof(DoubleOptionItemView), default(ICommand));
        public static readonly BindableProperty FirstButtonCommandParameterProperty = BindableProperty.Create(nameof(FirstButtonCommandParameter), typeof(object), typeof(DoubleOptionItemView), default(object));
        public static readonly BindableProperty SecondButtonCommandParameterProperty = BindableProperty.Create(nameof(SecondButtonCommandParameter), typeof(object), typeof(DoubleOptionItemView), default(object));

        public DoubleOptionItemView()
        {
            ColumnSpacing = 0;
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.3, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.7, GridUnitType.Star) });
            Children.Add(InputViews.CreateTipLabel(this));
            var options = new StackLayout { Orientation = StackOrientation.Horizontal };
            AddOption(options, nameof(FirstText), nameof(FirstChecked), nameof(FirstButtonCommand), nameof(FirstButtonCommandParameter));
            AddOption(options, nameof(SecondText), nameof(SecondChecked), nameof(SecondButtonCommand), nameof(SecondButtonCommandParameter));
            SetColumn(options, 1);
            Children.Add(options);
        }

        private void AddOption(StackLayout options, string textPath, string checkedPath, string commandPath, string parameterPath)
        {
            var icon = new Image { WidthRequest = 16, HeightRequest = 16, Source = "ICON_UNCHECK" };
            var checkedTrigger = new DataTrigger(typeof(Image)) { Binding = new Binding(checkedPath, source: this), Value = true };
            checkedTrigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("ICON_CHECKED") });
            icon.Triggers.Add(checkedTrigger);
            var text = new NoFontPaddingLabel { Padding = new Thickness(8, 0, 0, 0), TextColor = Color.Black, HorizontalOptions = LayoutOptions.FillAndExpand };
            text.SetBinding(Label.TextProperty, new Binding(textPath, source: this));
            foreach (View view in new View[] { icon, text })
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: this));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(parameterPath, source: this));
                view.GestureRecognizers.Add(tap);
                options.Children.Add(view);
            }
        }

        public string Tip { get => (string)GetValue(TipProperty); set => SetValue(TipProperty, value); }
        public bool MustInput { get => (bool)GetValue(MustInputProperty); set => SetValue(MustInputProperty, value); }
        public string FirstText { get => (string)GetValue(FirstTextProperty); set => SetValue(FirstTextProperty, value); }
        public string SecondText { get => (string)GetValue(SecondTextProperty); set => SetValue(SecondTextProperty, value); }
        public bool FirstChecked { get => (bool)GetValue(FirstCheckedProperty); set => SetValue(FirstCheckedProperty, value); }
        public bool SecondChecked { get => (bool)GetValue(SecondCheckedProperty); set => SetValue(SecondCheckedProperty, value); }
        public ICommand FirstButtonCommand { get => (ICommand)GetValue(FirstButtonCommandProperty); set => SetValue(FirstButtonCommandProperty, value); }
        public ICommand SecondButtonCommand { get => (ICommand)GetValue(SecondButtonCommandProperty); set => SetValue(SecondButtonCommandProperty, value); }
        public object FirstButtonCommandParameter { get => GetValue(FirstButtonCommandParameterProperty); set => SetValue(FirstButtonCommandParameterProperty, value); }
        public object SecondButtonCommandParameter { get => GetValue(SecondButtonCommandParameterProperty); set => SetValue(SecondButtonCommandParameterProperty, value); }
    }
}
