using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// 日历：年月标题（可前后翻月）加日期网格；左右滑动翻月，上滑执行 SwipeUpCommand。
    /// 滑动命令的参数为 (年, 月, 周)
    /// </summary>
    public class Calendar : MonthDaysView
    {
        public static readonly BindableProperty SwipeLeftCommandProperty =
            BindableProperty.Create(nameof(SwipeLeftCommand), typeof(ICommand), typeof(Calendar));

        public static readonly BindableProperty SwipeRightCommandProperty =
            BindableProperty.Create(nameof(SwipeRightCommand), typeof(ICommand), typeof(Calendar));

        public static readonly BindableProperty SwipeUpCommandProperty =
            BindableProperty.Create(nameof(SwipeUpCommand), typeof(ICommand), typeof(Calendar));

        public static readonly BindableProperty HeaderFontSizeProperty =
            BindableProperty.Create(nameof(HeaderFontSize), typeof(double), typeof(Calendar), 18d);

        private readonly Label _headerLabel;

        public Calendar()
        {
            _headerLabel = new Label
            {
                TextColor = Color.FromHex("#333333"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            _headerLabel.SetBinding(Label.FontSizeProperty, new Binding(nameof(HeaderFontSize), source: this));
            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(12, 8),
                Children =
                {
                    HeaderButton("<", () => MoveMonth(-1, SwipeRightCommand)),
                    _headerLabel,
                    HeaderButton(">", () => MoveMonth(1, SwipeLeftCommand))
                }
            };
            Children.Insert(0, header);
            AddSwipe(SwipeDirection.Left, () => MoveMonth(1, SwipeLeftCommand));
            AddSwipe(SwipeDirection.Right, () => MoveMonth(-1, SwipeRightCommand));
            AddSwipe(SwipeDirection.Up, () => Execute(SwipeUpCommand));
            UpdateHeader();
        }

        public ICommand SwipeLeftCommand
        {
            get => (ICommand)GetValue(SwipeLeftCommandProperty);
            set => SetValue(SwipeLeftCommandProperty, value);
        }

        public ICommand SwipeRightCommand
        {
            get => (ICommand)GetValue(SwipeRightCommandProperty);
            set => SetValue(SwipeRightCommandProperty, value);
        }

        public ICommand SwipeUpCommand
        {
            get => (ICommand)GetValue(SwipeUpCommandProperty);
            set => SetValue(SwipeUpCommandProperty, value);
        }

        public double HeaderFontSize
        {
            get => (double)GetValue(HeaderFontSizeProperty);
            set => SetValue(HeaderFontSizeProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == YearProperty.PropertyName || propertyName == MonthProperty.PropertyName)
            {
                UpdateHeader();
            }
        }

        /// <summary>
        /// 翻月：先改年月，再执行对应命令
        /// </summary>
        public void MoveMonth(int months, ICommand command)
        {
            var target = new DateTime(Year, Month, 1).AddMonths(months);
            // 先改年再改月，绑定方按年、月的顺序收到
            Year = target.Year;
            Month = target.Month;
            Execute(command);
        }

        private void Execute(ICommand command)
        {
            var args = new Tuple<int, int, int>(Year, Month, Week);
            if (command != null && command.CanExecute(args))
            {
                command.Execute(args);
            }
        }

        private void UpdateHeader()
        {
            if (_headerLabel != null)
            {
                _headerLabel.Text = $"{Year}年{Month:00}月";
            }
        }

        private void AddSwipe(SwipeDirection direction, Action action)
        {
            var swipe = new SwipeGestureRecognizer { Direction = direction };
            swipe.Swiped += (sender, e) => action();
            GestureRecognizers.Add(swipe);
        }

        private static View HeaderButton(string text, Action action)
        {
            var button = new Button
            {
                Text = text,
                BackgroundColor = Color.Transparent,
                TextColor = Color.FromHex("#666666"),
                WidthRequest = 40,
                Padding = 0
            };
            button.Clicked += (sender, e) => action();
            return button;
        }
    }
}
