using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Achivement
{
    /// <summary>
    /// Year and month pickers of YearMonthFilterPage; the query reports the first day of the
    /// chosen month.
    /// </summary>
    public class YearMonthFilterViewModel : ViewModelBase
    {
        /// <summary>The years offered: the last ten and this one.</summary>
        private const int YearCount = 11;

        private readonly int _firstYear = DateTime.Today.Year - YearCount + 1;
        private int _yearIndex;
        private int _monthIndex;

        public YearMonthFilterViewModel()
        {
            YearPickerSource = Enumerable.Range(_firstYear, YearCount).Select(y => $"{y}年").ToList();
            MonthPickerSource = Enumerable.Range(1, 12).Select(m => $"{m}月").ToList();
            SetDate(DateTime.Today);
        }

        public List<string> YearPickerSource { get; }

        public List<string> MonthPickerSource { get; }

        public int YearIndex
        {
            get => _yearIndex;
            set => SetProperty(ref _yearIndex, value);
        }

        public int MonthIndex
        {
            get => _monthIndex;
            set => SetProperty(ref _monthIndex, value);
        }

        /// <summary>
        /// The month the pickers show; null leaves them as they are.
        /// </summary>
        public DateTime? SelectDateTime
        {
            set
            {
                if (value.HasValue)
                {
                    SetDate(value.Value);
                }
            }
        }

        public Action<DateTime> QueryCallback { get; set; }

        public ICommand SearchCommand => new Command(() =>
        {
            QueryCallback?.Invoke(new DateTime(_firstYear + YearIndex, MonthIndex + 1, 1));
        });

        public ICommand ResetCommand => new Command(() => SetDate(DateTime.Today));

        private void SetDate(DateTime date)
        {
            YearIndex = Math.Max(0, Math.Min(YearCount - 1, date.Year - _firstYear));
            MonthIndex = date.Month - 1;
        }
    }
}
