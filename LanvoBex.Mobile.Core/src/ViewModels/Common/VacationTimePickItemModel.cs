/*
 * Is one selectable time option in a vacation time picker. It shows a fixed label for the hours it
 * knows and reports its time to the callback when selected.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class VacationTimePickItemModel
    {
        private readonly Action<TimeSpan> _onSelected;

        public VacationTimePickItemModel(TimeSpan time, Action<TimeSpan> onSelected)
        {
            Time = time;
            // Only the hour is checked: 8, 12 and 18 get labels, and any other hour gets empty
            // text.
            Text = time.Hours switch
            {
                8 => "早上 8:00",
                12 => "中午 12:00",
                18 => "下午 18:00",
                _ => string.Empty

            };
            _onSelected = onSelected;
        }

        public string Text { get; set; }

        public TimeSpan Time { get; set; }

        private ICommand _selectCommand;
        /// <summary>
        /// The command is created on first read and cached, so bindings share one instance.
        /// </summary>
        public ICommand SelectCommand => _selectCommand ?? (_selectCommand = new Command(() =>
        {
            _onSelected?.Invoke(this.Time);
        }));

    }
}
