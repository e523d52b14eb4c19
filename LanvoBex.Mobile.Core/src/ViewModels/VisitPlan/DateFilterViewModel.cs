/*
 * Holds the date, year and month chosen in a visit-plan date filter, and passes each date set
 * after construction to the caller through ResultCallback. The constructor sets today as the
 * starting selection before any callback can run.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.VisitPlan
{
    public class DateFilterViewModel : ViewModelBase
    {
        DateTime _selectDate;

        public DateTime SelectDate
        {
            get => _selectDate;
            set
            {
                // A DateTime field starts at year 1, so this skips only the constructor's first
                // assignment. Every later set calls ResultCallback before the equality check, even
                // a set that repeats the current date, so the callback must be assigned by then.
                if (this._selectDate.Year > 1)
                {
                    ResultCallback.Invoke(value);
                }
                if (_selectDate == value) return;

                SetProperty(ref _selectDate, value);
            }
        }
        private int _year = DateTime.Today.Year;

        public int Year
        {
            get => _year;
            set => SetPropertyIfDifferent(ref _year, value);
        }

        private int _month = DateTime.Today.Month;



        public int Month
        {
            get => _month;
            set => SetPropertyIfDifferent(ref _month, value);
        }


        public int Week
        {
            set;get;
        } =1;

        public Action<DateTime> ResultCallback { get; set; }

        public DateFilterViewModel()
        {
            Week = 1;
            var now = DateTime.Today;

            // DateTime.Today has a zero time of day, so this is today at midnight with Kind set to
            // Unspecified.
            SelectDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Unspecified);


        }

        public ICommand CalendarSwipedCommand => new Command<Tuple<int, int, int>>((args) =>
        {

        });
    }
}
