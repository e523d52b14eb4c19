/*
 * Models one selectable flash sale time slot with a live countdown. StartCountDown picks a target
 * time from a status code. A threading timer then fires every second, switches to the main thread,
 * subtracts a second, and writes day, hour, minute and second strings plus a title. When the span
 * reaches zero it raises the completion callback and disposes the timer; Dispose also disposes the
 * timer.
 */
using System;
using System.Windows.Input;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class TimeItemViewModel : ViewModelBase
    {
        public long Id { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _day;
        public string Day
        {
            get => _day;
            set => SetProperty(ref _day, value);
        }

        private string _hour;
        public string Hour
        {
            get => _hour;
            set => SetProperty(ref _hour, value);
        }

        private string _minute;
        public string Minute
        {
            get => _minute;
            set => SetProperty(ref _minute, value);
        }

        private string _second;
        public string Second
        {
            get => _second;
            set => SetProperty(ref _second, value);
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public ICommand TimeSelectedCommand { get; set; }

        public Action<TimeItemViewModel> CountDownCompleAction { get; set; }

        private System.Threading.Timer _countdownTimer;

        /// <summary>
        /// Status 1 counts down to StartTime and any other value to EndTime. The title uses the
        /// "ends in" wording only for status 2.
        /// </summary>
        public void StartCountDown(int status)
        {
            TimeSpan timeSpan;
            if (status == 1)
            {
                timeSpan = StartTime - DateTime.Now;
            }
            else
            {
                timeSpan = EndTime - DateTime.Now;
            }
            // If the target time has already passed, no timer starts and the displayed fields keep
            // their previous values.
            if (timeSpan.TotalSeconds <= 0) return;
            // The first tick fires immediately. Each tick changes the captured timeSpan local, so
            // the span shrinks by one second per tick: 90 seconds left shows Day "0", Hour "00",
            // Minute "01", Second "29" after the first tick.
            _countdownTimer = new System.Threading.Timer((state) =>
            {
                MainThread.InvokeOnMainThreadAsync(() =>
                {
                    timeSpan -= TimeSpan.FromSeconds(1);
                    Day = timeSpan.Days.ToString();
                    Title = (status == 2 ? "距结束仅剩" : "距开始还有") + Day + "天";
                    // Pads to two digits, so 5 becomes "05" and 12 stays "12".
                    Hour = (timeSpan.Hours < 10 ? "0" : "") + timeSpan.Hours.ToString();
                    Minute = (timeSpan.Minutes < 10 ? "0" : "") + timeSpan.Minutes.ToString();
                    Second = (timeSpan.Seconds < 10 ? "0" : "") + timeSpan.Seconds.ToString();
                    // The tick that brings the span to zero or below raises the completion
                    // callback and then stops the timer.
                    if (timeSpan.TotalSeconds <= 0)
                    {
                        CountDownCompleAction(this);
                        RealseCountdown();
                    }
                });
            }, timeSpan, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(1));
        }

        void RealseCountdown()
        {
            _countdownTimer?.Dispose();
            _countdownTimer = null;
        }

        protected override void Dispose(bool disposing)
        {
            RealseCountdown();
            base.Dispose(disposing);
        }
    }
}
