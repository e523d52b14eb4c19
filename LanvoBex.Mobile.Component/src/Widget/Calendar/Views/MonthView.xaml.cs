/*
 * Hosts a calendar view whose view model is driven by three bindable properties. Changes to the
 * anchor date, selected date and overflow-today flag are forwarded to the view model, and the view
 * model's selection events are written back into SelectedDate. Horizontal swipes move the anchor
 * date by a whole year, which updates the view model and briefly fades the view.
 */
using LanvoBex.Mobile.Component.Widget.Calendar.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthView : SwipeAwareContainer
    {
        /// <summary>
        /// Each change re-anchors the view model, then starts a 100 ms fade out and a 100 ms fade
        /// in; neither animation is awaited.
        /// </summary>
        public static readonly BindableProperty AnchorDateProperty = BindableProperty.Create(
            "AnchorDate",
            typeof(DateTime),
            typeof(MonthView),
            DateTime.Today,
            BindingMode.OneWay,
            propertyChanged: (bind, old, neo) => {
                var view = bind as MonthView;
                view.viewModel.SetAnchorDate((DateTime)neo);
                view.FadeTo(0, 100);
                view.FadeTo(1, 100);
            });

        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(
            "SelectedDate",
            typeof(DateTime),
            typeof(MonthView),
            DateTime.Today,
            BindingMode.OneWay,
            propertyChanged: (bindable, old, neo) => {
                var view = bindable as MonthView;
                view.viewModel.ChangeSelectedDate((DateTime)neo);
            });

        public static readonly BindableProperty IsOverflowTodayEnableProperty = BindableProperty.Create(
            "IsOverflowTodayEnable",
            typeof(bool),
            typeof(MonthView),
            true,
            BindingMode.OneWay,
            propertyChanged: (bindable, old, neo) => {
                var view = bindable as MonthView;
                view.viewModel.IsOverflowTodayEnable = (bool)neo;
            });

        public DateTime AnchorDate
        {
            get => (DateTime)GetValue(AnchorDateProperty); set => SetValue(AnchorDateProperty, value);
        }

        public DateTime SelectedDate
        {
            // RaiseOnEqual makes assigning the current date still run the change callback, so the
            // view model is told again even when the value is unchanged.
            get => (DateTime)GetValue(SelectedDateProperty); set => SetValueCore(SelectedDateProperty, value, SetValueFlags.RaiseOnEqual);
        }

        public bool IsOverflowTodayEnable
        {
            get => (bool)GetValue(IsOverflowTodayEnableProperty); set => SetValue(IsOverflowTodayEnableProperty, value);
        }

        public MonthView()
        {
            InitializeComponent();

            // Property-changed callbacks do not run for default values, so the defaults are pushed
            // into the view model here by hand.
            viewModel.IsOverflowTodayEnable = IsOverflowTodayEnable;
            viewModel.SetAnchorDate(AnchorDate);
            viewModel.ChangeSelectedDate(SelectedDate);
            // Selections made in the view model flow back into SelectedDate, whose callback then
            // calls ChangeSelectedDate with the same date.
            viewModel.SelectedDateChanged += (sender, selectedDate) => {
                SelectedDate = selectedDate;
            };
        }

        private void SwipeAwareContainer_SwipedLeft(object sender, EventArgs e)
        {
            // AddYears keeps the month and day but turns 29 February into 28 February in a
            // non-leap year.
            AnchorDate = AnchorDate.AddYears(1);
        }

        private void SwipeAwareContainer_SwipedRight(object sender, EventArgs e)
        {
            AnchorDate = AnchorDate.AddYears(-1);
        }
    }
}
