/*
 * Sign-in result for one customer and employee: visit date, sign-in time and double coordinates, a
 * nullable sign-out time, locations, a photo list, audit fields, SignInKey, Partner, and a
 * nullable wage count and amount.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignInResultDto
    {

        public long Id { get; set; }
        public long CustId { get; set; }
        public string CustName { get; set; }
        public long EmpId { get; set; }
        public string EmpName { get; set; }
        public DateTime VisitDate { get; set; }
        public DateTime SignInTime { get; set; }
        public double SignInLongitude { get; set; }
        public double SignInLatitude { get; set; }
        public string SignInLocation { get; set; }
        public string SignInAddr { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Nullable, unlike SignInTime, so null means no sign-out time is set.
        /// </summary>
        public DateTime? SignOutTime { get; set; }
        public double SignOutLongitude { get; set; }
        public double SignOutLatitude { get; set; }
        public string SignOutLocation { get; set; }
        public string SignOutAddr { get; set; }
        public bool IsAutoSignOut { get; set; }
        /// <summary>
        /// No initializer, so this list is null unless it is assigned.
        /// </summary>
        public List<SignInPhotoDto> MoveVisitSignInPhotoes { get; set; }




        /// <summary>
        /// Audit fields are declared inline; they share BaseDto's names without inheriting from it.
        /// </summary>
        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        public string SignInKey { get; set; }

        public string Partner { get; set; }

        /// <summary>
        /// Both wage values are nullable, so an absent count or amount stays null rather than 0.
        /// </summary>
        public int? WageRuleCount { get; set; }

        public decimal? WageAmount { get; set; }
    }
}
