/*
 * Holds the state for a date-range calendar: the selectable window, the month shown, the layout,
 * the culture and the chosen start and end. When the user submits, the range is passed to
 * ClosedCallBack, which the caller sets. Bound properties raise change notifications through
 * SetProperty. CalendarRangePickerResult is the object handed to that callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Plugin.Calendar.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.Common.RangeCalendar
{
    public class SelectedDateRangeViewModel : ViewModelBase
    {
        /// <summary>
        /// Field initializers read DateTime.Today when each instance is created, so the window runs
        /// from that day to one year later.
        /// </summary>
        private DateTime _maximumDate = DateTime.Today.AddYears(1);
        public DateTime MaximumDate
        {
            get => _maximumDate;
            set => SetProperty(ref _maximumDate, value);
        }

        private DateTime _minimumDate = DateTime.Today;
        public DateTime MinimumDate
        {
            get => _minimumDate;
            set => SetProperty(ref _minimumDate, value);
        }

        private DateTime _shownDate = DateTime.Today;
        public DateTime ShownDate
        {
            get => _shownDate;
            set => SetProperty(ref _shownDate, value);
        }

        private WeekLayout _calendarLayout = WeekLayout.TwoWeek;
        public WeekLayout CalendarLayout
        {
            get => _calendarLayout;
            set => SetProperty(ref _calendarLayout, value);
        }

        private DateTime? _selectedStartDate;
        public DateTime? SelectedStartDate
        {
            get => _selectedStartDate;
            set => SetProperty(ref _selectedStartDate, value);
        }

        private DateTime? _selectedEndDate;
        public DateTime? SelectedEndDate
        {
            get => _selectedEndDate;
            set => SetProperty(ref _selectedEndDate, value);
        }

        /// <summary>
        /// Starts as the invariant culture, but the constructor always replaces it with zh-Hans
        /// before anyone can bind to it.
        /// </summary>
        private CultureInfo _culture = CultureInfo.InvariantCulture;
        public CultureInfo Culture
        {
            get => _culture;
            set => SetProperty(ref _culture, value);
        }

        /// <summary>
        /// Public field that the opener assigns; when it is null, submitting does nothing.
        /// </summary>
        public Action<CalendarRangePickerResult> ClosedCallBack;

        public SelectedDateRangeViewModel()
        {
            Culture = CultureInfo.CreateSpecificCulture("zh-Hans");
        }

        public ICommand SubmitCommand => new Command(async () =>
        {
            // The callback only fires when both ends are chosen, so every result it receives has
            // IsSuccess true and both dates set; a half-chosen range is silently ignored.
            if (SelectedEndDate.HasValue && SelectedStartDate.HasValue)
            {
                ClosedCallBack?.Invoke(new CalendarRangePickerResult
                {
                    IsSuccess = true,
                    SelectedStartDate = SelectedStartDate,
                    SelectedEndDate = SelectedEndDate
                });
            }
        });
    }

    public class CalendarRangePickerResult
    {
        public bool IsSuccess { get; set; }

        public DateTime? SelectedStartDate { get; set; }

        public DateTime? SelectedEndDate { get; set; }

        public List<DateTime> SelectedDates { get; set; } = new List<DateTime>();
    }
}
