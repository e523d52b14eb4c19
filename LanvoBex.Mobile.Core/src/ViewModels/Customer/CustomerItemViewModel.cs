/*
 * A customer row for lists: display fields, a distance that can change after creation, date flags
 * and a dial command. Distance is the only property that raises change notification.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerItemViewModel : NotificationObject
    {
        private double? _distance;

        public CustomerItemViewModel()
        {
        }


        public long Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Channel { get; set; }
        public string Type { get; set; }
        public string Contact { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Distance is the only property here that notifies, so it can be filled in after the row
        /// is shown. Other properties changed later will not refresh bound views.
        /// </summary>
        public double? Distance { get => _distance; set => SetProperty(ref _distance, value); }
        public string Avatar { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public long SourceSysTypeId { get; set; }
        public string SourceSysTypeName { get; set; }
        /// <summary>
        /// Exact, case-sensitive comparison against one fixed source-system name. A null or
        /// differently spelled SourceSysTypeName gives false.
        /// </summary>
        public bool FromZalnotix => SourceSysTypeName == "丰厨";
        public DateTime? DoBillDate { get; set; }
        /// <summary>
        /// A null date and DateTime.MinValue both count as no bill date, so either one hides the
        /// date.
        /// </summary>
        public bool HasDoBillDate
        {
            get
            {
                if (DoBillDate != null && DoBillDate.Value != DateTime.MinValue)
                    return true;

                return false;
            }
        }

        public DateTime? VisitDate { get; set; }
        /// <summary>
        /// Same rule as HasDoBillDate: null or DateTime.MinValue both mean no visit date.
        /// </summary>
        public bool HasVisitDate
        {
            get
            {
                if (VisitDate != null && VisitDate.Value != DateTime.MinValue)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Each read builds a new Command. A null or empty number is ignored, so the dialer only
        /// opens with a non-empty value.
        /// </summary>
        public ICommand CallTelephoneCommand => new Command<string>(phoneNumber =>
       {
           if (!string.IsNullOrEmpty(phoneNumber))
           {
               PhoneDialer.Open(phoneNumber);
           }
       });


    }
}
