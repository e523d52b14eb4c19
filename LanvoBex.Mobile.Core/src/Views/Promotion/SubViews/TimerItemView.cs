using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Promotion.SubViews
{
    /// <summary>
    /// One time slot of the promotion pages: its title over an hh:mm:ss countdown. Tapping it runs
    /// TimeSelectedCommand with CommandParameter; the selected slot takes SelectedColor text on a
    /// SelectedBgColor background.
    /// </summary>
    public class TimerItemView : ContentView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TimerItemView), false, propertyChanged: OnLookChanged);
        public static readonly BindableProperty HourProperty = BindableProperty.Create(nameof(Hour), typeof(string), typeof(TimerItemView), "00");
        public static readonly BindableProperty MinuteProperty = BindableProperty.Create(nameof(Minute), typeof(string), typeof(TimerItemView), "00");
        public static readonly BindableProperty SecondProperty = BindableProperty.Create(nameof(Second), typeof(string), typeof(TimerItemView), "00");
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TimerItemView), null);
        public static readonly BindableProperty TimeSelectedCommandProperty = BindableProperty.Create(nameof(TimeSelectedCommand), typeof(ICommand), typeof(TimerItemView), null);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TimerItemView), null);
        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(TimerItemView), Color.White, propertyChanged: OnLookChanged);
        public static readonly BindableProperty SelectedBgColorProperty = BindableProperty.Create(nameof(SelectedBgColor), typeof(Color), typeof(TimerItemView), Color.Red, propertyChanged: OnLookChanged);

        private readonly Label _titleLabel = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center };
        private readonly Label _timeLabel = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center };
        private readonly Frame _frame;

        public TimerItemView()
        {
            _titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            _timeLabel.SetBinding(Label.TextProperty, new MultiBinding
            {
                Bindings =
                {
                    new Binding(nameof(Hour), source: this),
                    new Binding(nameof(Minute), source: this),
                    new Binding(nameof(Second), source: this),
                },
                StringFormat = "{0}:{1}:{2}"
            });

            _frame = new Frame
            {
                Padding = new Thickness(8, 4),
                CornerRadius = 4,
                HasShadow = false,
                Content = new StackLayout { Spacing = 2, Children = { _titleLabel, _timeLabel } }
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                if (TimeSelectedCommand?.CanExecute(CommandParameter) == true)
                    TimeSelectedCommand.Execute(CommandParameter);
            };
            _frame.GestureRecognizers.Add(tap);
            Content = _frame;
            UpdateLook();
        }

        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public string Hour { get => (string)GetValue(HourProperty); set => SetValue(HourProperty, value); }
        public string Minute { get => (string)GetValue(MinuteProperty); set => SetValue(MinuteProperty, value); }
        public string Second { get => (string)GetValue(SecondProperty); set => SetValue(SecondProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public ICommand TimeSelectedCommand { get => (ICommand)GetValue(TimeSelectedCommandProperty); set => SetValue(TimeSelectedCommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Color SelectedColor { get => (Color)GetValue(SelectedColorProperty); set => SetValue(SelectedColorProperty, value); }
        public Color SelectedBgColor { get => (Color)GetValue(SelectedBgColorProperty); set => SetValue(SelectedBgColorProperty, value); }

        private static void OnLookChanged(BindableObject bindable, object oldValue, object newValue)
            => ((TimerItemView)bindable).UpdateLook();

        private void UpdateLook()
        {
            if (_frame == null) return;
            _frame.BackgroundColor = IsSelected ? SelectedBgColor : Color.Transparent;
            _titleLabel.TextColor = _timeLabel.TextColor = IsSelected ? SelectedColor : Color.FromHex("#333333");
        }
    }
}
