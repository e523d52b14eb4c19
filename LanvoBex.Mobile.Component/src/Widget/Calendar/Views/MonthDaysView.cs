using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Component.Widget.Calendar.Models;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    /// <summary>
    /// 一个月的日期网格：星期标题行加按周排列的日期，点选日期写回 SelectedDate
    /// </summary>
    public class MonthDaysView : StackLayout
    {
        private static readonly string[] WeekTitles = { "日", "一", "二", "三", "四", "五", "六" };

        public static readonly BindableProperty YearProperty =
            BindableProperty.Create(nameof(Year), typeof(int), typeof(MonthDaysView), DateTime.Today.Year, BindingMode.TwoWay, propertyChanged: Rebuild);

        public static readonly BindableProperty MonthProperty =
            BindableProperty.Create(nameof(Month), typeof(int), typeof(MonthDaysView), DateTime.Today.Month, BindingMode.TwoWay, propertyChanged: Rebuild);

        public static readonly BindableProperty WeekProperty =
            BindableProperty.Create(nameof(Week), typeof(int), typeof(MonthDaysView), 1, propertyChanged: Rebuild);

        public static readonly BindableProperty WeekStartDateProperty =
            BindableProperty.Create(nameof(WeekStartDate), typeof(DateTime), typeof(MonthDaysView), default(DateTime), propertyChanged: Rebuild);

        public static readonly BindableProperty DisplayTypeProperty =
            BindableProperty.Create(nameof(DisplayType), typeof(DisplayType), typeof(MonthDaysView), DisplayType.Calendar, propertyChanged: Rebuild);

        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(MonthDaysView), DateTime.Today, BindingMode.TwoWay, propertyChanged: RefreshDays);

        /// <summary>
        /// 为 false 时，今天之后的日期不可选
        /// </summary>
        public static readonly BindableProperty IsOverflowTodayEnableProperty =
            BindableProperty.Create(nameof(IsOverflowTodayEnable), typeof(bool), typeof(MonthDaysView), true, propertyChanged: RefreshDays);

        public static readonly BindableProperty MarkDatesProperty =
            BindableProperty.Create(nameof(MarkDates), typeof(IEnumerable<DateTime>), typeof(MonthDaysView), propertyChanged: RefreshDays);

        public static readonly BindableProperty DeselectedDayTextColorProperty =
            BindableProperty.Create(nameof(DeselectedDayTextColor), typeof(Color), typeof(MonthDaysView), Color.FromHex("#333333"));

        public static readonly BindableProperty SelectedDayTextColorProperty =
            BindableProperty.Create(nameof(SelectedDayTextColor), typeof(Color), typeof(MonthDaysView), Color.White);

        public static readonly BindableProperty SelectedDateColorProperty =
            BindableProperty.Create(nameof(SelectedDateColor), typeof(Color), typeof(MonthDaysView), Color.FromHex("#1B7665"));

        public static readonly BindableProperty EventIndicatorColorProperty =
            BindableProperty.Create(nameof(EventIndicatorColor), typeof(Color), typeof(MonthDaysView), Color.FromHex("#1B7665"));

        public static readonly BindableProperty EventIndicatorSelectedColorProperty =
            BindableProperty.Create(nameof(EventIndicatorSelectedColor), typeof(Color), typeof(MonthDaysView), Color.White);

        public static readonly BindableProperty DaysLabelStyleProperty =
            BindableProperty.Create(nameof(DaysLabelStyle), typeof(Style), typeof(MonthDaysView));

        public static readonly BindableProperty DaysTitleLabelStyleProperty =
            BindableProperty.Create(nameof(DaysTitleLabelStyle), typeof(Style), typeof(MonthDaysView));

        public static readonly BindableProperty DaysTitleHeightProperty =
            BindableProperty.Create(nameof(DaysTitleHeight), typeof(double), typeof(MonthDaysView), 30d);

        private readonly Grid _daysGrid;
        private readonly List<DayModel> _days = new List<DayModel>();
        private readonly Command<DayModel> _selectCommand;

        public MonthDaysView()
        {
            Spacing = 0;
            _selectCommand = new Command<DayModel>(day => SelectedDate = day.Date);
            var titleGrid = CreateSevenColumnGrid();
            titleGrid.SetBinding(HeightRequestProperty, new Binding(nameof(DaysTitleHeight), source: this));
            for (int i = 0; i < 7; i++)
            {
                var title = new Label
                {
                    Text = WeekTitles[((int)CalendarDates.FirstDayOfWeek + i) % 7],
                    FontSize = 12,
                    TextColor = Color.FromHex("#999999"),
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                title.SetBinding(StyleProperty, new Binding(nameof(DaysTitleLabelStyle), source: this));
                titleGrid.Children.Add(title, i, 0);
            }

            _daysGrid = CreateSevenColumnGrid();
            Children.Add(titleGrid);
            Children.Add(_daysGrid);
            BuildDays();
        }

        public int Year
        {
            get => (int)GetValue(YearProperty);
            set => SetValue(YearProperty, value);
        }

        public int Month
        {
            get => (int)GetValue(MonthProperty);
            set => SetValue(MonthProperty, value);
        }

        /// <summary>
        /// 按周显示时显示本月的第几周（从 1 开始）
        /// </summary>
        public int Week
        {
            get => (int)GetValue(WeekProperty);
            set => SetValue(WeekProperty, value);
        }

        /// <summary>
        /// 按周显示时，设置了则显示从这一天所在的那一周
        /// </summary>
        public DateTime WeekStartDate
        {
            get => (DateTime)GetValue(WeekStartDateProperty);
            set => SetValue(WeekStartDateProperty, value);
        }

        public DisplayType DisplayType
        {
            get => (DisplayType)GetValue(DisplayTypeProperty);
            set => SetValue(DisplayTypeProperty, value);
        }

        public DateTime SelectedDate
        {
            get => (DateTime)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public bool IsOverflowTodayEnable
        {
            get => (bool)GetValue(IsOverflowTodayEnableProperty);
            set => SetValue(IsOverflowTodayEnableProperty, value);
        }

        public IEnumerable<DateTime> MarkDates
        {
            get => (IEnumerable<DateTime>)GetValue(MarkDatesProperty);
            set => SetValue(MarkDatesProperty, value);
        }

        public Color DeselectedDayTextColor
        {
            get => (Color)GetValue(DeselectedDayTextColorProperty);
            set => SetValue(DeselectedDayTextColorProperty, value);
        }

        public Color SelectedDayTextColor
        {
            get => (Color)GetValue(SelectedDayTextColorProperty);
            set => SetValue(SelectedDayTextColorProperty, value);
        }

        public Color SelectedDateColor
        {
            get => (Color)GetValue(SelectedDateColorProperty);
            set => SetValue(SelectedDateColorProperty, value);
        }

        public Color EventIndicatorColor
        {
            get => (Color)GetValue(EventIndicatorColorProperty);
            set => SetValue(EventIndicatorColorProperty, value);
        }

        public Color EventIndicatorSelectedColor
        {
            get => (Color)GetValue(EventIndicatorSelectedColorProperty);
            set => SetValue(EventIndicatorSelectedColorProperty, value);
        }

        public Style DaysLabelStyle
        {
            get => (Style)GetValue(DaysLabelStyleProperty);
            set => SetValue(DaysLabelStyleProperty, value);
        }

        public Style DaysTitleLabelStyle
        {
            get => (Style)GetValue(DaysTitleLabelStyleProperty);
            set => SetValue(DaysTitleLabelStyleProperty, value);
        }

        public double DaysTitleHeight
        {
            get => (double)GetValue(DaysTitleHeightProperty);
            set => SetValue(DaysTitleHeightProperty, value);
        }

        /// <summary>
        /// 当前显示的日期格
        /// </summary>
        public IReadOnlyList<DayModel> Days => _days;

        /// <summary>
        /// 要显示的日期：整月（补齐首尾周），或按周显示时的一周
        /// </summary>
        public List<DateTime> VisibleDates()
        {
            var days = CalendarDates.MonthDays(Year, Month);
            if (DisplayType != DisplayType.Week)
            {
                return days;
            }

            var start = WeekStartDate != default(DateTime)
                ? CalendarDates.WeekStart(WeekStartDate)
                : days[Math.Min(Math.Max(Week, 1) - 1, days.Count / 7 - 1) * 7];
            return Enumerable.Range(0, 7).Select(i => start.AddDays(i)).ToList();
        }

        private static Grid CreateSevenColumnGrid()
        {
            var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            for (int i = 0; i < 7; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }

            return grid;
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((MonthDaysView)bindable).BuildDays();

        private static void RefreshDays(BindableObject bindable, object oldValue, object newValue) => ((MonthDaysView)bindable).RefreshStates();

        private void BuildDays()
        {
            if (_daysGrid == null)
            {
                return;
            }

            _days.Clear();
            _daysGrid.Children.Clear();
            _daysGrid.RowDefinitions.Clear();
            var dates = VisibleDates();
            for (int i = 0; i < dates.Count; i++)
            {
                if (i % 7 == 0)
                {
                    _daysGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }

                var model = new DayModel
                {
                    Date = dates[i],
                    Text = dates[i].Day.ToString(),
                    IsInRange = dates[i].Month == Month,
                    SelectCommand = _selectCommand
                };
                _days.Add(model);
                var dayView = new DayView { BindingContext = model };
                dayView.SetBinding(DayView.SelectedColorProperty, new Binding(nameof(SelectedDateColor), source: this));
                dayView.SetBinding(DayView.SelectedTextColorProperty, new Binding(nameof(SelectedDayTextColor), source: this));
                dayView.SetBinding(DayView.DeselectedTextColorProperty, new Binding(nameof(DeselectedDayTextColor), source: this));
                dayView.SetBinding(DayView.EventIndicatorColorProperty, new Binding(nameof(EventIndicatorColor), source: this));
                dayView.SetBinding(DayView.EventIndicatorSelectedColorProperty, new Binding(nameof(EventIndicatorSelectedColor), source: this));
                dayView.SetBinding(DayView.LabelStyleProperty, new Binding(nameof(DaysLabelStyle), source: this));
                _daysGrid.Children.Add(dayView, i % 7, i / 7);
            }

            RefreshStates();
        }

        private void RefreshStates()
        {
            var today = DateTime.Today;
            var marks = new HashSet<DateTime>((MarkDates ?? Enumerable.Empty<DateTime>()).Select(d => d.Date));
            foreach (var day in _days)
            {
                day.IsSelected = day.Date == SelectedDate.Date;
                day.HasEvent = marks.Contains(day.Date);
                day.IsEnabled = IsOverflowTodayEnable || !CalendarDates.IsAfter(day.Date, today, false);
            }
        }
    }
}
