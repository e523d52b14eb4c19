/*
 * Sign-out payload keyed by MobileVisitSignInId, with customer and employee ids, visit date,
 * sign-out time and double coordinates, an auto sign-out flag, remarks, next-visit text, and two
 * photo lists that both start empty.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Local;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignOutDto
    {
        public long MobileVisitSignInId { get; set; }

        public long CustId { get; set; }
        public long EmpId { get; set; }
        public DateTime VisitDate { get; set; }


        public DateTime SignOutTime { get; set; }
        public double SignOutLongitude { get; set; }
        public double SignOutLatitude { get; set; }

        public bool IsAutoSignOut { get; set; }
        public string SignOutRemark { get; set; }

        public string SignOutLocation { get; set; }
        public string SignOutAddr { get; set; }
        public string NextVisitInform { get; set; }

        /// <summary>
        /// Uses the same pair of list names as SignInDto, each initialized so it is never null
        /// unless replaced.
        /// </summary>
        public List<SignInPhotoDto> mobileVisitSignInPhotoCreateOrUpdateDtos { get; set; } = new List<SignInPhotoDto>();

        public List<SignInPhotoDto> VisitSignInPhotoes { get; set; } = new List<SignInPhotoDto>();
    }
}
