using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Models
{
    /// <summary>
    /// 日历中的一格（一天或一个月），由 DayView 显示
    /// </summary>
    public class DayModel : INotifyPropertyChanged
    {
        private DateTime _date;
        private string _text;
        private bool _isSelected;
        private bool _isEnabled = true;
        private bool _isInRange = true;
        private bool _hasEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        public DateTime Date
        {
            get => _date;
            set => Set(ref _date, value);
        }

        public string Text
        {
            get => _text;
            set => Set(ref _text, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => Set(ref _isSelected, value);
        }

        /// <summary>
        /// 不可选时点击无效
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        /// <summary>
        /// 是否属于当前显示的月份（月初前、月末后补齐的日期为 false）
        /// </summary>
        public bool IsInRange
        {
            get => _isInRange;
            set => Set(ref _isInRange, value);
        }

        /// <summary>
        /// 当天有标记（事件）
        /// </summary>
        public bool HasEvent
        {
            get => _hasEvent;
            set => Set(ref _hasEvent, value);
        }

        public ICommand SelectCommand { get; set; }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
