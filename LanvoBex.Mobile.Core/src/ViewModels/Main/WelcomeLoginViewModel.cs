/*
 * Counts down from four seconds on a one-second Xamarin.Forms timer, which the constructor starts.
 * When the count reaches zero it raises CountDownCompleted, unless StopCountDown has been set
 * first. Setting StopCountDown ends the timer at the next tick.
 */
using Xamarin.Forms;
using System;

namespace LanvoBex.Mobile.Core.ViewModels.Main
{
	public class WelcomeLoginViewModel : ViewModelBase
    {
        public bool StopCountDown { get; set; }
        //倒计时多少秒
        public static int INIT_COUNT_DOWN_SECONDS => 4;

        public event EventHandler CountDownCompleted;

        int _countDownSeconds = INIT_COUNT_DOWN_SECONDS;

        public int CountDownSeconds
        {
            get { return _countDownSeconds; }
            private set
            {
                SetProperty(ref _countDownSeconds, value);
            }
        }


        public WelcomeLoginViewModel()
        {
            StartCountdownAsync();
        }

        public void StartCountdownAsync()
        {
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                // The decrement comes before the stop check, so the tick after StopCountDown is
                // set still lowers the count by one. Starting from 4, the ticks give 3, 2, 1 and
                // 0, and the fourth tick raises the event and ends the timer by returning false.
                CountDownSeconds--;
                if (StopCountDown)
                {
                    return false;
                }

                bool reset = CountDownSeconds > 0;
                if (!reset)
                {
                    CountDownCompleted?.Invoke(this, EventArgs.Empty);
                }
                return reset;
            });
        }

    }
}
