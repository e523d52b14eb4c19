/*
 * Holds a visit's name, address and creation, sign-in and sign-out times, and turns each time into
 * display text as it is assigned. Both sign-time setters rebuild the duration text, so the result
 * is correct whichever time is set last.
 */
using System;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Seedwork;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Models
{
    /// <summary>
    /// Display model whose string properties are recomputed whenever the times are set.
    /// </summary>
    public class LocalVisitInfo
    {
        public string VisitName { get; set; }
        public string VisitAddress { get; set; }

        /// <summary>
        /// Until CreateTime is assigned, CreateTimeStr stays null, because only the setter fills
        /// it.
        /// </summary>
        DateTime _createTime;
        public DateTime CreateTime
        {
            get => _createTime;
            set
            {
                _createTime = value;
                CreateTimeStr = value.ToString("yyyy/MM/dd HH:mm");
            }
        }
        DateTime? _startTime;
        public DateTime? SiginTime
        {
            get => _startTime;
            set
            {
                _startTime = value;
                // Both null and default(DateTime) show as "--".
                SignInTimeStr = value == null || value == default(DateTime) ? "--" : value?.ToString("HH:mm");
                // The duration is rebuilt here because it depends on this time and on the sign-out
                // time.
                CreateVisitDuartionStr();
            }
        }
        public string SignInTimeStr { get; set; } 
        public string SignOutTimeStr { get; set; }
        DateTime? _endTime;
        public DateTime? SignOutTime
        {
            get => _endTime;
            set
            {
                _endTime = value;
                SignOutTimeStr = value == null || value == default(DateTime) ? "--" : value?.ToString("HH:mm");
                // The duration is rebuilt again so that a sign-out set after the sign-in is
                // counted.
                CreateVisitDuartionStr();
            }
        }
        public string CreateTimeStr { get; set; }
        public string VisitDuartionStr { get; set; }
        private void CreateVisitDuartionStr()
        {
            // The duration needs both times; otherwise it shows "--".
            if (SiginTime == null || SignOutTime == null || SiginTime == default(DateTime) || SignOutTime == default(DateTime))
            {
                VisitDuartionStr = "--";
                return;
            }
            var duration = (SignOutTime - SiginTime);
            // Hours are floored from the total so they can exceed 24, e.g. 26h 5m shows "26" and
            // "05".
            var hour = Math.Floor(duration?.TotalHours ?? 0);
            // Minutes is the 0–59 part left over after whole hours. For example, 90 minutes gives
            // an hour of 1 and a minute of 30, shown as "01" and "30".
            var minute = duration?.Minutes;
            VisitDuartionStr = string.Format(Resource.VisitDuartionFormat, hour.ToString("0#"), minute?.ToString("0#"));
        }
    }
}
