// Stand-in for Android.App.DatePickerDialog: a dialog that asks for a date (shown as an AlertDialog with a text
// field, yyyy-MM-dd); the date typed is handed to the callback when it is confirmed. Months count from 0, as on Android.
using System;
using System.Globalization;
using Android.Content;

namespace Android.App
{
    public class DatePickerDialog : Java.Lang.Object
    {
        private readonly EventHandler<DateSetEventArgs> _callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
        {
            _callBack = callBack;
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        public DateTime Date { get; private set; }

        public void Show()
        {
            var dialog = new AlertDialog { HasTextField = true, Text = Date.ToString("yyyy-MM-dd"), Hint = "yyyy-MM-dd", PositiveText = "OK", NegativeText = "Cancel" };
            dialog.PositiveClicked = () =>
            {
                if (!DateTime.TryParse(dialog.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return;
                Date = date.Date;
                _callBack?.Invoke(this, new DateSetEventArgs(Date));
            };
            dialog.Show();
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) => Date = date;

            public DateTime Date { get; }

            public int Year => Date.Year;

            public int MonthOfYear => Date.Month - 1;

            public int DayOfMonth => Date.Day;
        }
    }
}
