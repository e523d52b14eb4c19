/*
 * Wraps one attendance record as a list row, turning its start and end times, type, date and
 * address into display text and forwarding taps to a callback given at construction. Title and
 * Description are computed from Data on each read, so replacing Data changes both. TapCommand
 * hands the current Data to the callback.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.CheckAttendance;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.CheckAttendance
{
    public  class CheckAttendanceItemModel
    {
        private readonly Action<CheckAttendanceDetailDto> _tappedAction;
        public CheckAttendanceItemModel(CheckAttendanceDetailDto data, Action<CheckAttendanceDetailDto> tappedAction)
        {
            this.Data = data;
            this._tappedAction = tappedAction;
        }
        public CheckAttendanceDetailDto Data { get; set; }


        public string Title
        {
            get
            {
                if (this.Data == null) return string.Empty;
                // Only the hour parts are compared, so 8:30 to 12:45 still counts as 上午; for
                // example StartTime 12:00 and EndTime 18:00 gives "下午：" plus TypeName, and any
                // other pair gives TypeName alone.
                string dayPart = this.Data.StartTime.Hours == 8 && this.Data.EndTime.Hours == 12 ? "上午"
                                   : this.Data.StartTime.Hours == 12 && this.Data.EndTime.Hours == 18 ? "下午"
                                   : string.Empty;
                if (!string.IsNullOrEmpty(dayPart))
                {
                    return dayPart + "：" + this.Data.TypeName;
                }
                return this.Data.TypeName;
            }
        }

        public string Description
        {
            get
            {
                if (this.Data == null) return string.Empty;

                // Vacation rows show a from/to pair, both on the same Date, and each AppendLine
                // leaves a trailing newline; other types fall back to the address, then to the
                // placeholder text.
                if (this.Data.Type == ChuckAttendanceTypeEnum.Vacationing)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine($"从 {this.Data.Date:yyyy/MM/dd} {GetDayPart(this.Data.StartTime.Hours)} {this.Data.StartTime:hh\\:mm}");
                    builder.AppendLine($"至 {this.Data.Date:yyyy/MM/dd} {GetDayPart(this.Data.EndTime.Hours)} {this.Data.EndTime:hh\\:mm}");
                    return builder.ToString();
                }

                if (!string.IsNullOrEmpty(this.Data.Address))
                {
                    return this.Data.Address;
                }

                return "--暂无位置信息--";
            }
        }

        public ICommand TapCommand => new Command(() =>
        {
            this._tappedAction?.Invoke(this.Data);
        });

        /// <summary>
        /// Maps an hour to a day-part label: 9 gives 上午, 12 gives 中午, 14 gives 下午.
        /// </summary>
        private static string GetDayPart(int hour)
        {
            if (hour < 12) return "上午";
            if (hour == 12) return "中午";
            if (hour > 12) return "下午";
            return string.Empty;
        }

    }
}
