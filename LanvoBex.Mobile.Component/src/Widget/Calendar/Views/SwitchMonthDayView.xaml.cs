/*
 * A calendar header whose label shows either a year and month or just a year, switched by
 * ShowType, with previous and next buttons that step the anchor. Setting ShowType, AnchorDate or
 * AnchorMonth raises OnPropertyChanged, which redraws the label, so paging and mode taps reach the
 * screen only through these bindable properties. AnchorDate serves the date mode and AnchorMonth
 * the month mode; the other is kept but not shown.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchMonthDayView : StackLayout
    {
        public static readonly BindableProperty SelectedMonthProperty =
            BindableProperty.Create(nameof(SelectedMonth), typeof(DateTime), typeof(SwitchMonthDayView), DateTime.Today, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(SwitchMonthDayView), DateTime.Today, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);
        /// <summary>
        /// 是否展示非本月内的日期
        /// </summary>
        public static readonly BindableProperty IsOverflowTodayEnableProperty =
            BindableProperty.Create(nameof(IsOverflowTodayEnable), typeof(bool), typeof(SwipeMonthDaysView), true, propertyChanged: null, defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ShowTypeProperty =
            BindableProperty.Create(
                nameof(ShowType), typeof(ShowType), typeof(SwitchMonthDayView), null,
                BindingMode.OneWay);

        public static readonly BindableProperty AnchorMonthProperty =
            BindableProperty.Create(
                nameof(AnchorMonth), typeof(DateTime), typeof(SwitchMonthDayView), DateTime.Today,
                BindingMode.OneWay);

        public static readonly BindableProperty AnchorDateProperty =
            BindableProperty.Create(
                nameof(AnchorDate), typeof(DateTime), typeof(SwitchMonthDayView), DateTime.Today,
                BindingMode.OneWay);

        public bool IsOverflowTodayEnable
        {
            get => (bool)GetValue(IsOverflowTodayEnableProperty);

            set => SetValue(IsOverflowTodayEnableProperty, value);
        }

        public DateTime SelectedMonth
        {
            get => (DateTime)GetValue(SelectedMonthProperty);
            // SetValueFlags.RaiseOnEqual makes assigning the same date still raise the change
            // notification, so listeners see repeated selections of one month.
            set => SetValueCore(SelectedMonthProperty, value, SetValueFlags.RaiseOnEqual);
        }

        public DateTime SelectedDate
        {
            get => (DateTime)GetValue(SelectedDateProperty);
            // As with SelectedMonth, reselecting the current date still notifies.
            set => SetValueCore(SelectedDateProperty, value, SetValueFlags.RaiseOnEqual);
        }


        public ShowType ShowType
        {
            get => (ShowType)GetValue(ShowTypeProperty);

            set => SetValue(ShowTypeProperty, value);
        }

        public DateTime AnchorMonth
        {
            get => (DateTime)GetValue(AnchorMonthProperty);

            set => SetValue(AnchorMonthProperty, value);
        }

        public DateTime AnchorDate
        {
            get => (DateTime)GetValue(AnchorDateProperty);

            set => SetValue(AnchorDateProperty, value);
        }
        public SwitchMonthDayView()
        {
            // InitializeComponent must run first, because it creates LabelAnchor, which
            // ChangeAnchorLabel writes to.
            InitializeComponent();
            ChangeAnchorLabel();
        }

        /// <summary>
        /// Bindable property changes arrive here by name; the label depends on ShowType and both
        /// anchors, so any of them triggers a redraw.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (string.Equals(propertyName, ShowTypeProperty.PropertyName))
            {
                MovePickBtn(ShowType);
                // The label is redrawn on a mode switch because each mode formats a different
                // anchor.
                ChangeAnchorLabel();
            }
            else if (string.Equals(propertyName, AnchorDateProperty.PropertyName))
            {
                ChangeAnchorLabel();
            }
            else if (string.Equals(propertyName, AnchorMonthProperty.PropertyName))
            {
                ChangeAnchorLabel();
            }
        }

        void MovePickBtn(ShowType showType)
        {
        }
        void DateBtn_Tapped(object sender, EventArgs e)
        {
            // Only sets the property; the label update follows through OnPropertyChanged.
            ShowType = ShowType.Date;
        }
        void BtnMonth_Tapped(object sender, EventArgs e)
        {
            ShowType = ShowType.Month;
        }

        /// <summary>
        /// Date mode pages one month, any other mode pages one year. AddMonths clamps the day, so
        /// January 31 becomes February 28 or 29; the label shows only year and month, so this does
        /// not change what is shown.
        /// </summary>
        private void NexPageBtn_Clicked(object sender, EventArgs e)
        {
            if (ShowType == ShowType.Date)
            {
                // Assigning the property rather than a field is what fires OnPropertyChanged and
                // refreshes the label.
                AnchorDate = AnchorDate.AddMonths(1);
            }
            else
            {
                AnchorMonth = AnchorMonth.AddYears(1);
            }
        }

        /// <summary>
        /// Mirrors NexPageBtn_Clicked with negative steps: one month back in date mode, one year
        /// back otherwise.
        /// </summary>
        private void PrePageBtn_Tapped(object sender, EventArgs e)
        {
            if (ShowType == ShowType.Date)
            {
                AnchorDate = AnchorDate.AddMonths(-1);
            }
            else
            {
                AnchorMonth = AnchorMonth.AddYears(-1);
            }
        }

        /// <summary>
        /// Date mode formats AnchorDate as year and month; every other mode formats AnchorMonth as
        /// year only, so paging by one year in month mode changes the label once per tap.
        /// </summary>
        void ChangeAnchorLabel()
        {
            if (ShowType == ShowType.Date)
            {
                LabelAnchor.Text = AnchorDate.ToString("yyyy年MM月");
            }
            else
            {
                LabelAnchor.Text = AnchorMonth.ToString("yyyy年");
            }
        }
    }

}
