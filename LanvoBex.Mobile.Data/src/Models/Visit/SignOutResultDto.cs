/*
 * Sign-out result with the same fields as SignOutQueryRetDto plus a nullable wage rule count and
 * wage amount, both typed double?. It has no logic, and its audit fields are declared inline
 * rather than inherited from BaseDto.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class SignOutResultDto
    {


        public long Id { get; set; }
        public long CustId { get; set; }
        public string CustName { get; set; }
        public long EmpId { get; set; }
        public string EmpName { get; set; }
        public DateTime VisitDate { get; set; }
        /// <summary>
        /// Non-nullable, so a missing sign-out time reads as DateTime.MinValue.
        /// </summary>
        public DateTime SignOutTime { get; set; }
        public double SignOutLongitude { get; set; }
        public double SignOutLatitude { get; set; }
        public string SignOutLocation { get; set; }
        public string SignOutAddr { get; set; }
        public bool IsAutoSignOut { get; set; }






        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }
        /// <summary>
        /// Typed double? here but int? and decimal? on SignInResultDto, so moving values between
        /// the two types needs a conversion.
        /// </summary>
        public double? WageRuleCount { get; set; }
        public double? WageAmount { get; set; }

        public string SignInKey { get; set; }

        public string Partner { get; set; }
    }
}
