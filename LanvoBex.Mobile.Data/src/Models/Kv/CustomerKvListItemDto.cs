using System;
using System.ComponentModel;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// KA客户列表项
    /// </summary>
    public class CustomerKvListItemDto : INotifyPropertyChanged
    {
        public long Id { get; set; }
        public EmployeeCustomerType? BusinessDept { get; set; }
        public string ShowCustomerName { get; set; }
        public string CustTypeName { get; set; }
        public string CustAddress { get; set; }
        public string Contactor { get; set; }
        public string ShowMainName { get; set; }
        public string ShowMainPhone { get; set; }
        public string FullPhotoPath { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool IsConsociation { get; set; }
        public bool IsShowReply { get; set; }
        public bool HasVisit { get; set; }
        public DateTime? VisitTime { get; set; }
        public string NextVisitType { get; set; }
        public string ShowNextVisitTime { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知界面某个属性已变化
        /// </summary>
        public void RaisPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
