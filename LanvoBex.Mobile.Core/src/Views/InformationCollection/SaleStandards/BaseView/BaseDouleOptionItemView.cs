using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.InformationCollection.SaleStandards.BaseView
{
    /// <summary>
    /// A question with two answers (e.g. 是/否): the title (marked * when MustInput) and two option
    /// buttons; the checked one is shown in the primary colour, and a tap runs its command unless
    /// that option is not editable.
    /// </summary>
    public class BaseDouleOptionItemView : Grid
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty MustInputProperty = BindableProperty.Create(nameof(MustInput), typeof(bool), typeof(BaseDouleOptionItemView), false);
        public static readonly BindableProperty FirstTextProperty = BindableProperty.Create(nameof(FirstText), typeof(string), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty SecondTextProperty = BindableProperty.Create(nameof(SecondText), typeof(string), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty FirstCheckedProperty = BindableProperty.Create(nameof(FirstChecked), typeof(bool), typeof(BaseDouleOptionItemView), false,
            propertyChanged: (b, o, n) => ((BaseDouleOptionItemView)b).UpdateChecked());
        public static readonly BindableProperty SecondCheckedProperty = BindableProperty.Create(nameof(SecondChecked), typeof(bool), typeof(BaseDouleOptionItemView), false,
            propertyChanged: (b, o, n) => ((BaseDouleOptionItemView)b).UpdateChecked());
        public static readonly BindableProperty FirstButtonCommandProperty = BindableProperty.Create(nameof(FirstButtonCommand), typeof(ICommand), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty SecondButtonCommandProperty = BindableProperty.Create(nameof(SecondButtonCommand), typeof(ICommand), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty FirstButtonCommandParameterProperty = BindableProperty.Create(nameof(FirstButtonCommandParameter), typeof(object), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty SecondButtonCommandParameterProperty = BindableProperty.Create(nameof(SecondButtonCommandParameter), typeof(object), typeof(BaseDouleOptionItemView), null);
        public static readonly BindableProperty FirstNotEditableProperty = BindableProperty.Create(nameof(FirstNotEditable), typeof(bool), typeof(BaseDouleOptionItemView), false);
        public static readonly BindableProperty SecondNotEditableProperty = BindableProperty.Create(nameof(SecondNotEditable), typeof(bool), typeof(BaseDouleOptionItemView), false);

        private readonly Button _first;
        private readonly Button _second;

        public BaseDouleOptionItemView()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var must = new Label { Text = "*", TextColor = Color.Red, VerticalOptions = LayoutOptions.Center };
            must.SetBinding(IsVisibleProperty, new Binding(nameof(MustInput), source: this));
            var title = new Label { FontSize = 14, TextColor = Color.FromHex("#666666"), VerticalOptions = LayoutOptions.Center };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2, Children = { must, title } }, 0, 0);

            _first = CreateOption(nameof(FirstText));
            _first.Clicked += (sender, args) => Run(FirstNotEditable, FirstButtonCommand, FirstButtonCommandParameter);
            Children.Add(_first, 1, 0);
            _second = CreateOption(nameof(SecondText));
            _second.Clicked += (sender, args) => Run(SecondNotEditable, SecondButtonCommand, SecondButtonCommandParameter);
            Children.Add(_second, 2, 0);
            UpdateChecked();
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public bool MustInput { get => (bool)GetValue(MustInputProperty); set => SetValue(MustInputProperty, value); }
        public string FirstText { get => (string)GetValue(FirstTextProperty); set => SetValue(FirstTextProperty, value); }
        public string SecondText { get => (string)GetValue(SecondTextProperty); set => SetValue(SecondTextProperty, value); }
        public bool FirstChecked { get => (bool)GetValue(FirstCheckedProperty); set => SetValue(FirstCheckedProperty, value); }
        public bool SecondChecked { get => (bool)GetValue(SecondCheckedProperty); set => SetValue(SecondCheckedProperty, value); }
        public ICommand FirstButtonCommand { get => (ICommand)GetValue(FirstButtonCommandProperty); set => SetValue(FirstButtonCommandProperty, value); }
        public ICommand SecondButtonCommand { get => (ICommand)GetValue(SecondButtonCommandProperty); set => SetValue(SecondButtonCommandProperty, value); }
        public object FirstButtonCommandParameter { get => GetValue(FirstButtonCommandParameterProperty); set => SetValue(FirstButtonCommandParameterProperty, value); }
        public object SecondButtonCommandParameter { get => GetValue(SecondButtonCommandParameterProperty); set => SetValue(SecondButtonCommandParameterProperty, value); }
        public bool FirstNotEditable { get => (bool)GetValue(FirstNotEditableProperty); set => SetValue(FirstNotEditableProperty, value); }
        public bool SecondNotEditable { get => (bool)GetValue(SecondNotEditableProperty); set => SetValue(SecondNotEditableProperty, value); }

        private Button CreateOption(string textPath)
        {
            var button = new Button { FontSize = 14, HeightRequest = 32, WidthRequest = 64, Padding = new Thickness(0), CornerRadius = 4 };
            button.SetBinding(Button.TextProperty, new Binding(textPath, source: this));
            return button;
        }

        private static void Run(bool notEditable, ICommand command, object parameter)
        {
            if (!notEditable && command?.CanExecute(parameter) == true)
            {
                command.Execute(parameter);
            }
        }

        private void UpdateChecked()
        {
            if (_first == null || _second == null)
            {
                return;
            }
            var primary = Application.Current?.Resources.TryGetValue("PrimaryColor", out var color) == true ? (Color)color : Color.Green;
            _first.BackgroundColor = FirstChecked ? primary : Color.FromHex("#F6F6F8");
            _first.TextColor = FirstChecked ? Color.White : Color.FromHex("#333333");
            _second.BackgroundColor = SecondChecked ? primary : Color.FromHex("#F6F6F8");
            _second.TextColor = SecondChecked ? Color.White : Color.FromHex("#333333");
        }
    }
}
