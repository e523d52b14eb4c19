// Stand-in for Xamarin.Plugin.Calendar: a month calendar on which a date range is picked. Tapping a day starts a
// range, tapping a later day ends it; swiping (or the header arrows) changes the shown month.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.Plugin.Calendar.Enums
{
    public enum WeekLayout
    {
        Week,
        TwoWeek,
        Month
    }
}

namespace Xamarin.Plugin.Calendar.Controls
{
    public class RangeSelectionCalendar : ContentView
    {
        public static readonly BindableProperty CultureProperty = Create(nameof(Culture), typeof(CultureInfo), CultureInfo.InvariantCulture);
        public static readonly BindableProperty HeaderSectionVisibleProperty = Create(nameof(HeaderSectionVisible), typeof(bool), true);
        public static readonly BindableProperty FooterSectionVisibleProperty = Create(nameof(FooterSectionVisible), typeof(bool), true);
        public static readonly BindableProperty MinimumDateProperty = Create(nameof(MinimumDate), typeof(DateTime), DateTime.MinValue);
        public static readonly BindableProperty MaximumDateProperty = Create(nameof(MaximumDate), typeof(DateTime), DateTime.MaxValue);
        public static readonly BindableProperty ShownDateProperty = Create(nameof(ShownDate), typeof(DateTime), DateTime.Today, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedStartDateProperty = Create(nameof(SelectedStartDate), typeof(DateTime?), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedEndDateProperty = Create(nameof(SelectedEndDate), typeof(DateTime?), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedDayBackgroundColorProperty = Create(nameof(SelectedDayBackgroundColor), typeof(Color), Color.FromHex("#2196F3"));

        private static BindableProperty Create(string name, Type type, object defaultValue, BindingMode mode = BindingMode.OneWay) =>
            BindableProperty.Create(name, type, typeof(RangeSelectionCalendar), defaultValue, mode,
                propertyChanged: (bindable, oldValue, newValue) => ((RangeSelectionCalendar)bindable).Render());

        public RangeSelectionCalendar()
        {
            Render();
        }

        public CultureInfo Culture
        {
            get => (CultureInfo)GetValue(CultureProperty);
            set => SetValue(CultureProperty, value);
        }

        public bool HeaderSectionVisible
        {
            get => (bool)GetValue(HeaderSectionVisibleProperty);
            set => SetValue(HeaderSectionVisibleProperty, value);
        }

        public bool FooterSectionVisible
        {
            get => (bool)GetValue(FooterSectionVisibleProperty);
            set => SetValue(FooterSectionVisibleProperty, value);
        }

        public DateTime MinimumDate
        {
            get => (DateTime)GetValue(MinimumDateProperty);
            set => SetValue(MinimumDateProperty, value);
        }

        public DateTime MaximumDate
        {
            get => (DateTime)GetValue(MaximumDateProperty);
            set => SetValue(MaximumDateProperty, value);
        }

        public DateTime ShownDate
        {
            get => (DateTime)GetValue(ShownDateProperty);
            set => SetValue(ShownDateProperty, value);
        }

        public DateTime? SelectedStartDate
        {
            get => (DateTime?)GetValue(SelectedStartDateProperty);
            set => SetValue(SelectedStartDateProperty, value);
        }

        public DateTime? SelectedEndDate
        {
            get => (DateTime?)GetValue(SelectedEndDateProperty);
            set => SetValue(SelectedEndDateProperty, value);
        }

        public Color SelectedDayBackgroundColor
        {
            get => (Color)GetValue(SelectedDayBackgroundColorProperty);
            set => SetValue(SelectedDayBackgroundColorProperty, value);
        }

        private void SelectDay(DateTime day)
        {
            if (SelectedStartDate == null || SelectedEndDate != null || day < SelectedStartDate.Value)
            {
                SelectedStartDate = day;
                SelectedEndDate = null;
            }
            else
            {
                SelectedEndDate = day;
            }
        }

        private void ShowMonth(int offset)
        {
            var first = new DateTime(ShownDate.Year, ShownDate.Month, 1).AddMonths(offset);
            ShownDate = first;
        }

        /// <summary>Builds the header, the day names and the day buttons of the shown month.</summary>
        private void Render()
        {
            var culture = Culture ?? CultureInfo.InvariantCulture;
            var format = culture.DateTimeFormat;
            var layout = new StackLayout { Spacing = 4 };

            if (HeaderSectionVisible)
            {
                var header = new Grid { ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } };
                var previous = new Button { Text = "<" };
                previous.Clicked += (s, e) => ShowMonth(-1);
                var next = new Button { Text = ">" };
                next.Clicked += (s, e) => ShowMonth(1);
                header.Children.Add(previous, 0, 0);
                header.Children.Add(new Label { Text = ShownDate.ToString(format.YearMonthPattern, culture), HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center }, 1, 0);
                header.Children.Add(next, 2, 0);
                layout.Children.Add(header);
            }

            var days = new Grid { ColumnSpacing = 2, RowSpacing = 2 };
            for (int c = 0; c < 7; c++)
                days.ColumnDefinitions.Add(new ColumnDefinition());
            int firstDayOfWeek = (int)format.FirstDayOfWeek;
            for (int c = 0; c < 7; c++)
                days.Children.Add(new Label { Text = format.ShortestDayNames[(firstDayOfWeek + c) % 7], HorizontalTextAlignment = TextAlignment.Center }, c, 0);

            var first = new DateTime(ShownDate.Year, ShownDate.Month, 1);
            int column = ((int)first.DayOfWeek - firstDayOfWeek + 7) % 7;
            int row = 1;
            for (var day = first; day.Month == first.Month; day = day.AddDays(1))
            {
                var date = day;
                bool selected = SelectedStartDate.HasValue && date >= SelectedStartDate.Value.Date
                                && date <= (SelectedEndDate ?? SelectedStartDate).Value.Date;
                var button = new Button
                {
                    Text = date.Day.ToString(culture),
                    IsEnabled = date >= MinimumDate.Date && date <= MaximumDate.Date,
                    BackgroundColor = selected ? SelectedDayBackgroundColor : Color.Transparent,
                    TextColor = selected ? Color.White : Color.Default,
                    Padding = 0
                };
                button.Clicked += (s, e) => SelectDay(date);
                days.Children.Add(button, column, row);
                if (++column == 7)
                {
                    column = 0;
                    row++;
                }
            }

            var swipeLeft = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
            swipeLeft.Swiped += (s, e) => ShowMonth(1);
            var swipeRight = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
            swipeRight.Swiped += (s, e) => ShowMonth(-1);
            days.GestureRecognizers.Add(swipeLeft);
            days.GestureRecognizers.Add(swipeRight);
            layout.Children.Add(days);

            if (FooterSectionVisible)
            {
                var start = SelectedStartDate?.ToString(format.ShortDatePattern, culture) ?? "-";
                var end = SelectedEndDate?.ToString(format.ShortDatePattern, culture) ?? "-";
                layout.Children.Add(new Label { Text = start + " - " + end, HorizontalTextAlignment = TextAlignment.Center });
            }

            Content = layout;
        }
    }
}
