/*
 * Full record of one customer visit as a flat set of properties: branch, customer, city and
 * employee identity, sign-in and sign-out times, coordinates, locations and remarks, photo lists,
 * customer classification, source system types, activity figures and a wage flag. It has no logic,
 * and every field is read or written directly. Sign-in and sign-out photos share
 * MobileVisitSignInPhotoDto, while visit and activity photos use MobileVisitPhotoDto. Coordinates
 * here are decimals, not doubles as in SignInDto.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Visit
{
    public class MobileVisitSignInDto
    {
        public long Id { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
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
        /// <summary>
        /// VisitDate and SignInTime are non-nullable, so unset values read as DateTime.MinValue;
        /// SignOutTime and NextVisitTime are nullable and can hold null instead.
        /// </summary>
        public DateTime VisitDate { get; set; }
        public DateTime SignInTime { get; set; }
        /// <summary>
        /// Stored as decimal, unlike the double coordinates in SignInDto and SignInResultDto, so
        /// converting between them needs an explicit cast.
        /// </summary>
        public decimal SignInLongitude { get; set; }
        public decimal SignInLatitude { get; set; }
        public string SignInRemark { get; set; }
        public string SignInLocation { get; set; }
        public string SignInAddr { get; set; }
        public string SignOutLocation { get; set; }
        public string SignOutAddr { get; set; }
        public string NextVisitInform { get; set; }
        public string SignOutRemark { get; set; }
        public string Remark { get; set; }
        public DateTime? SignOutTime { get; set; }
        public decimal SignOutLongitude { get; set; }
        public decimal SignOutLatitude { get; set; }
        public bool IsAutoSignOut { get; set; }
        /// <summary>
        /// None of the photo lists has an initializer, so each is null unless it is set or
        /// deserialized.
        /// </summary>
        public List<MobileVisitSignInPhotoDto> MobileVisitSignInPhotoes { get; set; }

        public List<MobileVisitSignInPhotoDto> MobileVisitSignOutPhotoes { get; set; }
        public string VisitDescribe { get; set; }
        public string ActivityDescribe { get; set; }
        public int VisitReplyCount { get; set; }
        public int VisitPhotoCount { get; set; }
        public int ActivityReplyCount { get; set; }
        public int ActivityPhotoCount { get; set; }
        public DateTime? NextVisitTime { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        /// <summary>
        /// IsCrux is the boolean and IsCruxName a separate string; nothing here keeps them in step.
        /// </summary>
        public bool IsCrux { get; set; }
        public string IsCruxName { get; set; }
        public List<MobileVisitPhotoDto> VisitPhotos { get; set; }
        public List<MobileVisitPhotoDto> ActivityPhotos { get; set; }
        public long CustChannelTypeId { get; set; }
        public long CustTypeId { get; set; }
        public long CustSmallTypeId { get; set; }
        public string CustSmallTypeName { get; set; }
        public long CustTinyTypeId { get; set; }
        public string CustTinyTypeName { get; set; }
        public string CustTypeName { get; set; }
        public string CustChannelTypeName { get; set; }
        /// <summary>
        /// The single SourceSysTypeId sits beside the SourceSysTypeIds list as an independent
        /// property.
        /// </summary>
        public int SourceSysTypeId { get; set; }
        public List<int> SourceSysTypeIds { get; set; }
        public string SourceSysTypeName { get; set; }
        public List<int> RelatedSysTypeIds { get; set; }
        public int EmpTypeId { get; set; }
        public string EmpTypeName { get; set; }
        public string IsActivityName { get; set; }
        public long? ActiveTypeConfigId { get; set; }
        /// <summary>
        /// These nullable decimals keep an absent value, null, apart from zero.
        /// </summary>
        public decimal? Oil { get; set; }
        public decimal? Rice { get; set; }
        public decimal? DailyChemicals { get; set; }
        public decimal? Sauce { get; set; }
        public decimal? Cost { get; set; }
        public string ActiveTypeChannelName { get; set; }
        public string ActiveTypeConfigName { get; set; }
        /// <summary>
        /// Typed as string, unlike the long CustChannelTypeId above, so comparing the two needs a
        /// conversion.
        /// </summary>
        public string ActiveChannelTypeId { get; set; }
        public bool? IsCalculateWage { get; set; }
        public string SignInKey { get; set; }
        public string Partner { get; set; }
    }
}
