/*
 * Query result for one customer's sign-in, carrying customer, city and employee details, sign-in
 * and sign-out times, double coordinates, locations, remarks, a photo list, audit fields, and
 * channel and type data. IsSignInAlready and IsSignOutAlready are computed from the nullable times
 * and cannot be set.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignInQueryRetDto
    {

        public long CustId { get; set; }
        public string CustName { get; set; }
        public string CustCode { get; set; }
        public string CustAddr { get; set; }
        public long CityId { get; set; }
        public string CityName { get; set; }
        public string FullCityId { get; set; }
        public string FullCityName { get; set; }
        public long EmpId { get; set; }
        public string EmpName { get; set; }
        public double VisitTime { get; set; }
        public double VisitSignInDistance { get; set; }
        public DateTime VisitDate { get; set; }
        public DateTime? SignInTime { get; set; }
        public double SignInLatitude { get; set; }
        public double SignInLongitude { get; set; }
        public string SignInRemark { get; set; }
        public string SignInLocation { get; set; }
        public string SignInAddr { get; set; }
        public string SignOutRemark { get; set; }
        public string Remark { get; set; }
        public DateTime? SignOutTime { get; set; }
        public double SignOutLatitude { get; set; }
        public double SignOutLongitude { get; set; }
        public bool IsAutoSignOut { get; set; }

        public string SignOutLocation { get; set; }
        public string SignOutAddr { get; set; }
        public string NextVisitInform { get; set; }
        /// <summary>
        /// No initializer, so this list is null unless it is set.
        /// </summary>
        public List<SignInPhotoDto> MoveVisitSignInPhotoes { get; set; }




        /// <summary>
        /// These audit fields match BaseDto's members but are declared directly rather than
        /// inherited.
        /// </summary>
        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }
        public long Id { get; set; }
        /// <summary>
        /// True only when the time has a value other than DateTime.MinValue. A SignInTime left null
        /// or deserialized as DateTime.MinValue gives false, and any other timestamp gives true.
        /// </summary>
        public bool IsSignInAlready { get => SignInTime.HasValue && SignInTime.Value != DateTime.MinValue; }
        /// <summary>
        /// Applies the same rule to SignOutTime independently of the sign-in check, so this can
        /// read true while IsSignInAlready reads false.
        /// </summary>
        public bool IsSignOutAlready { get => SignOutTime.HasValue && SignOutTime.Value != DateTime.MinValue; }

        public string SignInKey { get; set; }

        public string Partner { get; set; }

        /// <summary>
        /// Typed as the AllChannelType enum, while MobileVisitSignInDto keeps CustChannelTypeId as
        /// a long.
        /// </summary>
        public AllChannelType CustChannelTypeId { get; set; }

        public string CustChannelTypeName { get; set; }

        public long CustTypeId { get; set; }

        public string CustTypeName { get; set; }

        public string CustPhotoUrl { get; set; }
    }
}
