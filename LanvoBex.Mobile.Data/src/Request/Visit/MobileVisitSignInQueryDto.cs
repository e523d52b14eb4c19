using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Data.Request.Visit
{
    /// <summary>
    /// Sign-in and activity query. Nullable filters are left out when null. Several defaults are
    /// not neutral: IsValid starts as true, while IsSelectPhoto, IsSelectReply and IsActivityPhoto
    /// start as false rather than null, and IsQueryNotSignOut is false. A caller who wants no
    /// filter on these has to set them explicitly. CompanyId, CustType and OtherEmpId are
    /// non-nullable, so when not set they are sent as 0 and are not omitted. Ids and CustIds are
    /// both documented as customer id lists, while Id is a single id. The SignIn and SignOut Begin
    /// and To pairs bound the two time ranges separately. VisitType and ReplyStatus are plain ints
    /// here, while other conditions use enums for the same ideas, so the values must match those
    /// enums' numbers. NextVisitTimes carries the dates the user has selected.
    /// </summary>
    public class MobileVisitSignInQueryDto
    {
        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 原Id
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 拜访人集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime? SignInTimeBegin { get; set; }

        /// <summary>
        /// 签到时间至
        /// </summary>
        public DateTime? SignInTimeTo { get; set; }

        /// <summary>
        /// 签退时间开始
        /// </summary>
        public DateTime? SignOutTimeBegin { get; set; }

        /// <summary>
        /// 签退时间结束
        /// </summary>
        public DateTime? SignOutTimeTo { get; set; }

        /// <summary>
        /// 是否自动签退
        /// </summary>
        public bool? IsAutoSignOut { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long? CreateUserId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string SignInRemark { get; set; }

        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 签到坐标
        /// </summary>
        public string SignInLocation { get; set; }

        /// <summary>
        /// 签到地址
        /// </summary>
        public string SignInAddr { get; set; }

        /// <summary>
        /// 标签集合
        /// </summary>
        public List<long> BranchIds { get; set; }

        /// <summary>
        /// 签到日期（访问日期）
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 签到方式
        /// </summary>
        public int? VisitType { get; set; }

        /// <summary>
        /// 回复状态
        /// </summary>
        public int? ReplyStatus { get; set; }

        /// <summary>
        /// 完整编码或者名称
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// 终端门店渠道类型筛选
        /// </summary>
        public List<long> CustTypeIds { get; set; }

        /// <summary>
        /// 是否关键指标
        /// </summary>
        public bool? IsCrux { get; set; }

        /// <summary>
        /// 门店名称或者员工名称
        /// </summary>
        public string CustNameOrEmpName { get; set; }

        /// <summary>
        /// 是否导出拜访图片
        /// </summary>
        public bool? ExportVisitImage { get; set; }

        /// <summary>
        /// 是否导出动销图片
        /// </summary>
        public bool? ExportActivityImage { get; set; }

        /// <summary>
        /// 终端门店渠道类型Ids
        /// </summary>
        public List<long> CustChannelTypeIds { get; set; }

        /// <summary>
        /// 终端门店小类型Ids
        /// </summary>
        public List<long> CustSmallTypeIds { get; set; }

        /// <summary>
        /// 终端门店终端类型Ids
        /// </summary>
        public List<long> CustTinyTypeIds { get; set; }

        /// <summary>
        /// 来源系统Type
        /// </summary>
        public List<long> SourceSysTypeIds { get; set; }

        /// <summary>
        /// 门店地址
        /// </summary>
        public string CustRegionFullPath { get; set; }

        /// <summary>
        /// 下属员工类型
        /// </summary>
        public List<int> EmpTypeIds { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public int CustType { get; set; }

        /// <summary>
        /// 客户池和客户的类型
        /// </summary>
        public List<string> CustPoolRelCustType { get; set; }

        /// <summary>
        /// 是否已进行动销
        /// </summary>
        /// <remarks>
        ///  true:已动销，false,未动销
        /// </remarks>
        public bool? IsActivity { get; set; }

        /// <summary>
        /// 渠道类型编码Ids
        /// </summary>
        public List<string> ChannelTypeIds { get; set; }

        /// <summary>
        /// 动销类型配置Ids列表
        /// </summary>
        public List<long> ActiveTypeConfigIds { get; set; }

        /// <summary>
        /// 已选择的拜访日期列表
        /// </summary>
        public List<DateTime> NextVisitTimes { get; set; }

        /// <summary>
        /// 事业部Id
        /// </summary>
        public long? BussLineId { get; set; }

        /// <summary>
        /// 是否正在签到（客户在拜访中）
        /// </summary>
        public bool? IsInVisit { get; set; }

        /// <summary>
        /// 动销是否查询本人
        /// </summary>
        public bool IsQueryNotSignOut { get; set; } = false;

        /// <summary>
        /// 其他员工Id
        /// </summary>
        /// <remarks>
        /// 表示过滤动销记录集合用。
        /// 客户拜访工作台统计未动销客户数量用。
        /// </remarks>
        public long OtherEmpId { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public string QueryMode { get; set; }

        /// <summary>
        /// 是否查询有图片和视频的
        /// </summary>
        public bool? IsSelectPhoto { get; set; } = false;

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; } = true;

        /// <summary>
        /// 是否按照待回复查询
        /// </summary>
        public bool? IsSelectReply { get; set; } = false;

        /// <summary>
        /// 是否查询图片或视频
        /// </summary>
        public bool? IsActivityPhoto { get; set; } = false;
    }
}
