/*
 * Models for customer visit activity: summary rows for three kinds of customer, the photos taken
 * during visits and activities, a sign-in record with nested photo lists, a condition object of
 * optional sign-in filters, an activity type, and the filter for the summary page header.
 * MobileVisitSignInRetDto nests its photos in three lists: VisitPhotos and ActivityPhotos of
 * MobileVisitPhotoQueryRetDto, and MoveVisitSignInPhotoes of MobileVisitSignInPhotoRetDto. Most
 * flags and dates in the condition are nullable, so an unset value can be told apart from false or
 * from a real date.
 */
namespace LanvoBex.Mobile.Data.Models.VisitActive
{
    using global::System;
    using global::System.Collections.Generic;

    public class ActiveTypeDto
    {
        public bool IsWriteSaleData { get; set; }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// Returns Name, so any code that formats this object as text shows the type name; a null
        /// Name makes this return null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Visit summary row for one customer; SubsidiaryCustomerVisitActiveSummaryDto has exactly the
    /// same properties and types, so keeping the two aligned means editing both.
    /// </summary>
    public class ClientCustomerVisitActiveSummaryDto
    {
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
        /// <summary>
        /// VisitTime is a nullable double here rather than a date, whereas
        /// KaCustomerVisitActiveSummaryDto stores VisitTime as a nullable DateTime.
        /// </summary>
        public Double? VisitTime { get; set; }
        public DateTime? VisitDate { get; set; }
        public DateTime? SignInTime { get; set; }
        public DateTime? SignOutTime { get; set; }
        /// <summary>
        /// Coordinates are nullable doubles in these summaries but non-nullable decimals in
        /// MobileVisitSignInRetDto, so copying between them needs a conversion and a choice for
        /// null.
        /// </summary>
        public Double? SignInLongitude { get; set; }
        public Double? SignInLatitude { get; set; }
        public Double? SignOutLongitude { get; set; }
        public Double? SignOutLatitude { get; set; }
        /// <summary>
        /// The reply and photo counts are nullable, so a missing count stays null instead of
        /// becoming 0.
        /// </summary>
        public int? VisitReplyCount { get; set; }
        public int? ActivityReplyCount { get; set; }
        public int? ActivityPhotoCount { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public bool IsCrux { get; set; }
        public bool IsValid { get; set; }
        /// <summary>
        /// CreateUserId and ModifyUserId are non-nullable longs while their times are nullable, so
        /// an unset id reads 0.
        /// </summary>
        public long CreateUserId { get; set; }
        public DateTime? CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }

    /// <summary>
    /// Visit summary row with contact, cooperation, employee and organisation fields that the other
    /// two summaries lack, and with VisitTime as a nullable DateTime.
    /// </summary>
    public class KaCustomerVisitActiveSummaryDto
    {
        public long CustId { get; set; }
        public string CustCode { get; set; }
        public string CustTypeId { get; set; }
        public string CustTypeName { get; set; }
        public string CustName { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public DateTime? VisitTime { get; set; }
        /// <summary>
        /// IsCrux and IsConsociation each come with a separate name string that this class does not
        /// compute, unlike IsCruxName in MobileVisitSignInRetDto.
        /// </summary>
        public bool IsCrux { get; set; }
        public string IsCruxName { get; set; }
        public string CruxName { get; set; }
        public string CruxRole { get; set; }
        public string CruxPhoneNum { get; set; }
        /// <summary>
        /// IsConsociation and IsCooperation are two distinct flags, and CooperationType is a string
        /// code with its own name field.
        /// </summary>
        public bool IsConsociation { get; set; }
        public string IsConsociationName { get; set; }
        public string CooperationType { get; set; }
        public string CooperationTypeName { get; set; }
        public long EmpId { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public int EmpType { get; set; }
        public string EmpTypeName { get; set; }
        public long OrgId { get; set; }
        public string OrgName { get; set; }
        public string VisitDescribe { get; set; }
        public string ActivityDescribe { get; set; }
        public int? VisitReplyCount { get; set; }
        public int? ActivityReplyCount { get; set; }
        public int? ActivityPhotoCount { get; set; }
        public string CompeteDescribe { get; set; }
        public DateTime? NextVisitTime { get; set; }
        public string InfoChannel { get; set; }
        public DateTime? CooperationTime { get; set; }
        public bool IsCooperation { get; set; }
        /// <summary>
        /// BusinessDept is a plain int with no range check here.
        /// </summary>
        public int BusinessDept { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime? CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }

    /// <summary>
    /// One photo for a visit or an activity; Id and VisitId are nullable, so an entry can exist
    /// without either key.
    /// </summary>
    public class MobileVisitPhotoQueryRetDto
    {
        public Int64? Id { get; set; }
        public Int64? VisitId { get; set; }
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public string Remark { get; set; }

        /// <summary>
        /// 拜访费用类型
        /// </summary>
        public int VisitType { get; set; }
    }

    /// <summary>
    /// One sign-in photo tied to a sign-in, a customer and an employee; IsDelete is only a flag on
    /// the record, and nothing here removes flagged photos from a list.
    /// </summary>
    public class MobileVisitSignInPhotoRetDto
    {
        /// <summary>
        /// 拜访签到编号
        /// </summary>
        public Int64 MobileVisitSignInId { get; set; }
        public Int64 CustId { get; set; }
        public Int64 EmpId { get; set; }
        public string PhotoPath { get; set; }
        public string PhotoPathUrl { get; set; }
        public bool IsDelete { get; set; }
        public string SignOutRemark { get; set; }
        public string NextVisitInform { get; set; }
    }

    /// <summary>
    /// Optional filters for sign-in queries: each list stays null until assigned, and the nullable
    /// flags tell an unset value apart from false.
    /// </summary>
    public class MobileVisitSignInQueryCondition
    {
        /// <summary>
        /// 大于0时有效
        /// </summary>
        public List<Int64> Ids { get; set; }
        /// <summary>
        /// Id is a single nullable id alongside the Ids list; both can be set at once, and nothing
        /// here decides which one wins.
        /// </summary>
        public Int64? Id { get; set; }
        public List<Int64> CustIds { get; set; }
        public List<Int64> EmpIds { get; set; }
        /// <summary>
        /// Each time range is a pair of nullable bounds, so either end can be left open; no check
        /// keeps the begin at or before the end.
        /// </summary>
        public DateTime? SignInTimeBegin { get; set; }
        public DateTime? SignInTimeTo { get; set; }
        public DateTime? SignOutTimeBegin { get; set; }
        public DateTime? SignOutTimeTo { get; set; }
        public bool? IsAutoSignOut { get; set; }
        /// <summary>
        /// IsQueryNotSignOut is a plain bool defaulting to false, so unlike the nullable flags it
        /// always holds a definite value.
        /// </summary>
        public bool IsQueryNotSignOut { get; set; } = false;
        public long? CreateUserId { get; set; }
        public string SignInRemark { get; set; }
        public string SignInLocation { get; set; }
        public string SignInAddr { get; set; }
        /// <summary>
        /// IsValid starts as true rather than null, so a new condition carries true unless the
        /// caller clears or changes it.
        /// </summary>
        public bool? IsValid { get; set; } = true;

        /// <summary>
        /// 查询拜访照片
        /// </summary>
        public bool? IsSelectPhoto { get; set; } = false;

        public List<Int64> BranchIds { get; set; }
        public DateTime? VisitDate { get; set; }
        public int? VisitType { get; set; }
        public int? ReplyStatus { get; set; }
        /// <summary>
        /// IsSelectReply and IsActivityPhoto start as false, not null, as IsSelectPhoto does.
        /// </summary>
        public bool? IsSelectReply { get; set; } = false;
        public bool? IsActivityPhoto { get; set; } = false;
        /// <summary>
        /// 模糊匹配客户编号、客户名
        /// </summary>
        public string CodeName { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public List<Int64> CustTypeIds { get; set; }
        /// <summary>
        /// IsCrux stays null by default, unlike the flags around it that start with a value.
        /// </summary>
        public bool? IsCrux { get; set; }

        /// <summary>
        /// 模糊查询
        /// 如果为null或者空，则不查询
        /// </summary>
        public string CustNameOrEmpName { get; set; } = null;

        /// <summary> 
        /// 导出客户拜访图片
        /// True导出URL
        /// </summary>
        public bool? ExportVisitImage { get; set; }
        /// <summary>
        /// 导出活动工作图片
        /// True导出URL
        /// </summary>
        public bool? ExportActivityImage { get; set; }
        /// <summary>
        /// 客户渠道类型Ids
        /// </summary>
        public List<Int64> CustChannelTypeIds { get; set; }
        /// <summary>
        /// 小类型Ids
        /// </summary>
        public List<Int64> CustSmallTypeIds { get; set; }
        /// <summary>
        /// 微类型Ids
        /// </summary>
        public List<Int64> CustTinyTypeIds { get; set; }
        /// <summary>
        ///  数据平台Ids
        /// </summary>
        public List<Int64> SourceSysTypeIds { get; set; }
        /// <summary>
        /// 影响区路径 省/市/区
        /// </summary>
        public string CustRegionFullPath { get; set; }

        /// <summary>
        /// EmpTypeIds, like the other id lists, is null until assigned, while CustType below is a
        /// non-nullable int that reads 0 when not set.
        /// </summary>
        public List<Int64> EmpTypeIds { get; set; }

        /// <summary>
        /// 客户业态
        /// </summary>
        public int CustType { get; set; }

        /// <summary>
        /// 客户关联的池子类型，空的话，不需要
        /// </summary>
        public List<string> CustPoolRelCustType { get; set; }
    }

    /// <summary>
    /// One sign-in record with sign-in and sign-out details, visit and activity text, counts,
    /// nested photo lists, and customer and employee classification; it derives from BaseDto with
    /// an Int64 key.
    /// </summary>
    public class MobileVisitSignInRetDto : BaseDto<Int64>
    {
        public Int64 BranchId { get; set; }
        public string BranchName { get; set; }
        public Int64 CustId { get; set; }
        public string CustName { get; set; }
        public string CustCode { get; set; }
        public string CustAddr { get; set; }
        public Int64 CityId { get; set; }
        public string CityName { get; set; }
        public string FullCityId { get; set; }
        public string FullCityName { get; set; }
        public Int64 EmpId { get; set; }
        public string EmpName { get; set; }
        /// <summary>
        /// VisitTime and VisitSignInDistance are non-nullable doubles here, so a missing value
        /// reads 0.
        /// </summary>
        public double VisitTime { get; set; }
        public double VisitSignInDistance { get; set; }
        public DateTime VisitDate { get; set; }
        public DateTime SignInTime { get; set; }
        /// <summary>
        /// Coordinates are non-nullable decimals, so an unknown position reads 0, which is also a
        /// valid coordinate.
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
        /// <summary>
        /// SignOutTime is nullable while SignInTime is not, so a visit with no sign-out can be
        /// represented, yet the sign-out coordinates below still read 0 in that case.
        /// </summary>
        public DateTime? SignOutTime { get; set; }
        public decimal SignOutLongitude { get; set; }
        public decimal SignOutLatitude { get; set; }
        public bool IsAutoSignOut { get; set; }

        /// <summary>
        /// MoveVisitSignInPhotoes, VisitPhotos and ActivityPhotos are separate photo lists; each is
        /// null until assigned, so iterating an unassigned one throws.
        /// </summary>
        public List<MobileVisitSignInPhotoRetDto> MoveVisitSignInPhotoes { get; set; }
        public string VisitDescribe { get; set; }
        public string ActivityDescribe { get; set; }
        /// <summary>
        /// The four counts are plain ints held apart from the photo lists, and nothing here keeps
        /// VisitPhotoCount equal to VisitPhotos.Count.
        /// </summary>
        public int VisitReplyCount { get; set; }
        public int VisitPhotoCount { get; set; }
        public int ActivityReplyCount { get; set; }
        public int ActivityPhotoCount { get; set; }
        public DateTime? NextVisitTime { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public bool IsCrux { get; set; }

        /// <summary>
        /// Computed on each read from IsCrux, giving the Chinese word for yes when true and for no
        /// when false; it has no setter.
        /// </summary>
        public string IsCruxName => IsCrux ? "是" : "否";

        public List<MobileVisitPhotoQueryRetDto> VisitPhotos { get; set; }
        public List<MobileVisitPhotoQueryRetDto> ActivityPhotos { get; set; }
        /// <summary>
        /// 客户渠道类型Id
        /// </summary>
        public Int64 CustChannelTypeId { get; set; }
        public Int64 CustTypeId { get; set; }
        public Int64 CustSmallTypeId { get; set; }
        public string CustSmallTypeName { get; set; }
        public Int64 CustTinyTypeId { get; set; }
        public string CustTinyTypeName { get; set; }
        public string CustTypeName { get; set; }
        public string CustChannelTypeName { get; set; }
        public Int64 SourceSysTypeId { get; set; }
        public string SourceSysTypeName { get; set; }
        /// <summary>
        /// RelatedSysTypeIds lists further system type ids beside the single SourceSysTypeId.
        /// </summary>
        public List<Int64> RelatedSysTypeIds { get; set; }
        public Int64 EmpTypeId { get; set; }
        public string EmpTypeName { get; set; }
    }

    /// <summary>
    /// Same property set as ClientCustomerVisitActiveSummaryDto, with identical types for each
    /// field.
    /// </summary>
    public class SubsidiaryCustomerVisitActiveSummaryDto
    {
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
        public Double? VisitTime { get; set; }
        public DateTime? VisitDate { get; set; }
        public DateTime? SignInTime { get; set; }
        public DateTime? SignOutTime { get; set; }
        public Double? SignInLongitude { get; set; }
        public Double? SignInLatitude { get; set; }
        public Double? SignOutLongitude { get; set; }
        public Double? SignOutLatitude { get; set; }
        public int? VisitReplyCount { get; set; }
        public int? ActivityReplyCount { get; set; }
        public int? ActivityPhotoCount { get; set; }
        public string RespondentName { get; set; }
        public string RespondentRole { get; set; }
        public bool IsCrux { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime? CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }

    /// <summary>
    /// 拜访活动概况表头格式
    /// session中文件名：VisitActiveFilterParam
    /// 用于表头，切换tab，下拉刷新
    /// </summary>
    public class VisitActiveFilterParam
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// 截至时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 是否重点
        /// </summary>
        public VisitCruxType? VisitCruxType { get; set; }

        /// <summary>
        /// 客户拜访回复状态
        /// </summary>
        public VisitActiveReplyType? VisitActiveReplyType { get; set; }
    }
}
