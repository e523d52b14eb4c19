/*
 * A swipeable month view keeps a bindable anchor date and copies its year and month onto ViewDate.
 * A left swipe moves the anchor to the first day of the month after the one ViewDate shows, and a
 * right swipe moves it to the month before. Every change to AnchorDate, whether from a swipe or a
 * binding, passes through OnPropertyChanged into ChangeAnchorLabel. The constructor runs
 * InitializeComponent before the first sync so that ViewDate exists.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwipeMonthDaysView : SwipeAwareContainer
    {
        /// <summary>
        /// All three properties bind two-way, so swipes write back to bound sources. The date
        /// defaults are taken from DateTime.Today once, when these static fields initialize.
        /// </summary>
        public static readonly BindableProperty AnchorDateProperty = BindableProperty.Create(nameof(AnchorDate), typeof(DateTime), typeof(SwipeMonthDaysView), DateTime.Today, BindingMode.TwoWay);
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(SwipeMonthDaysView), DateTime.Today, BindingMode.TwoWay);
        public static readonly BindableProperty IsOverflowTodayEnableProperty = BindableProperty.Create(nameof(IsOverflowTodayEnable), typeof(bool), typeof(SwipeMonthDaysView), true, BindingMode.TwoWay);

        public bool IsOverflowTodayEnable
        {
            get => (bool)GetValue(IsOverflowTodayEnableProperty);
            set => SetValue(IsOverflowTodayEnableProperty, value);
        }

        public SwipeMonthDaysView()
        {
            InitializeComponent();
            // The default anchor does not raise a property change, so the first sync has to happen
            // here.
            ChangeAnchorLabel();
        }

        public DateTime AnchorDate
        {
            get => (DateTime)GetValue(AnchorDateProperty);
            set => SetValue(AnchorDateProperty, value);
        }

        public DateTime SelectedDate
        {
            get => (DateTime)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }
        private void SwipeAwareContainer_SwipedLeft(object sender, EventArgs e)
        {
            // AddMonths handles the year rollover, so month 12 becomes month 1 of the next year.
            AnchorDate = new DateTime(ViewDate.Year, ViewDate.Month, 1).AddMonths(1);
        }

        private void SwipeAwareContainer_SwipedRight(object sender, EventArgs e)
        {
            // Month 1 goes back to month 12 of the previous year.
            AnchorDate = new DateTime(ViewDate.Year, ViewDate.Month, 1).AddMonths(-1);
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (string.Equals(propertyName, AnchorDateProperty.PropertyName))
            {
                ChangeAnchorLabel();
            }
        }
        private void ChangeAnchorLabel()
        {
            // Year is written before month, and each is written only when it differs.
            if (AnchorDate.Year != ViewDate.Year)
            {
                ViewDate.Year = AnchorDate.Year;
            }

            if (AnchorDate.Month != ViewDate.Month)
            {
                ViewDate.Month = AnchorDate.Month;
            }
        }
    }
}
