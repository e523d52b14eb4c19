using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Models
{
    /// <summary>
    /// 月份选择：锚定年份的 12 个月
    /// </summary>
    public class MonthViewModel
    {
        private DateTime _anchorDate = DateTime.Today;
        private DateTime _selectedDate = DateTime.Today;
        private bool _isOverflowTodayEnable = true;

        public MonthViewModel()
        {
            var select = new Command<DayModel>(Select);
            for (int month = 1; month <= 12; month++)
            {
                MonthsSource.Add(new DayModel { Text = $"{month}月", SelectCommand = select });
            }

            Refresh();
        }

        public ObservableCollection<DayModel> MonthsSource { get; } = new ObservableCollection<DayModel>();

        /// <summary>
        /// 为 false 时，今天所在月之后的月份不可选
        /// </summary>
        public bool IsOverflowTodayEnable
        {
            get => _isOverflowTodayEnable;
            set
            {
                _isOverflowTodayEnable = value;
                Refresh();
            }
        }

        /// <summary>
        /// 点选月份后触发，参数为所选月份的 1 号
        /// </summary>
        public event EventHandler<DateTime> SelectedDateChanged;

        public void SetAnchorDate(DateTime anchorDate)
        {
            _anchorDate = anchorDate;
            Refresh();
        }

        public void ChangeSelectedDate(DateTime selectedDate)
        {
            _selectedDate = selectedDate;
            Refresh();
        }

        private void Select(DayModel month)
        {
            if (month == null || !month.IsEnabled)
            {
                return;
            }

            _selectedDate = month.Date;
            Refresh();
            SelectedDateChanged?.Invoke(this, month.Date);
        }

        private void Refresh()
        {
            var today = DateTime.Today;
            for (int i = 0; i < MonthsSource.Count; i++)
            {
                var item = MonthsSource[i];
                item.Date = new DateTime(_anchorDate.Year, i + 1, 1);
                item.IsSelected = item.Date.Year == _selectedDate.Year && item.Date.Month == _selectedDate.Month;
                item.IsEnabled = _isOverflowTodayEnable || !CalendarDates.IsAfter(item.Date, today, true);
            }
        }
    }
}
