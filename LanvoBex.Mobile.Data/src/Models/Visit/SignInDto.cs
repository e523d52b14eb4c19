/*
 * Sign-in payload: customer, employee and channel type ids, visit date and time, double
 * coordinates, location texts, a BusinessLineEnum business line, Partner and SignInKey.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Local;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignInDto 
    {
        public long CustId { get; set; }
        public long EmpId { get; set; }
        public long CustChannelTypeId { get; set; }
        public DateTime VisitDate { get; set; }
        public DateTime SignInTime { get; set; }
        /// <summary>
        /// Doubles here, where MobileVisitSignInDto and SignDto use decimals.
        /// </summary>
        public double SignInLongitude { get; set; }
        public double SignInLatitude { get; set; }
        public string SignInLocation { get; set; }
        public string SignInAddr { get; set; }
        public string SignInRemark { get; set; }
        /// <summary>
        /// Two photo lists of the same type, both starting empty; nothing here copies one into the
        /// other.
        /// </summary>
        public List<SignInPhotoDto> mobileVisitSignInPhotoCreateOrUpdateDtos { get; set; } = new List<SignInPhotoDto>();
        public List<SignInPhotoDto> VisitSignInPhotoes { get; set; } = new List<SignInPhotoDto>();
        public BusinessLineEnum BussLineId { get; set; }
        public string Partner { get; set; }
        public string SignInKey { get; set; }
    }
}
