/*
 * One entry in a customer timeline, recording who did which action and when, and which bill and
 * status it concerns. Only IsFirst and IsLast raise PropertyChanged, so a bound view can redraw an
 * entry's first and last markers when its list position changes. The other properties change
 * without notification.
 */
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Customer.Cp
{
    public class TimeLineItemDto : INotifyPropertyChanged
    {
        private bool _isLast;
        private bool _isFirst;

        public string ActionTitle { get; set; }

        public DateTime? ActionTime { get; set; }

        public string ActionName { get; set; }

        public long EmployeeId { get; set; }

        public string EmployeeName { get; set; }

        public string UserName { get; set; }
        public long CreateUserId { get; set; }

        public long BelongType { get; set; }

        [JsonProperty("BillNo")]
        public string BillNumber { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsFirst
        {
            get
            {
                return this._isFirst;
            }
            set
            {
                // Raises the event even when the new value equals the old one.
                this._isFirst = value;
                this.RaisePropertyChanged("IsFirst");
            }
        }

        public bool IsLast
        {
            get
            {
                return this._isLast;
            }
            set
            {
                this._isLast = value;
                this.RaisePropertyChanged("IsLast");
            }
        }

        /// <summary>
        /// Returns a fixed label only when BelongType is exactly 2; any other value, including 0,
        /// yields an empty string.
        /// </summary>
        public string BelongTypeName => (this.BelongType == 2) ? "经销商" : "";

        /// <summary>
        /// Bound to the JSON name Status.
        /// </summary>
        [JsonProperty("Status")]
        public CpActiveStatus? ActiveState { get; set; }
    }
}
