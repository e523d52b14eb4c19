using System;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 销售拜访
    /// </summary>
    [Table("visit")]
    public class VisitEntity: BaseEntity<long>
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 销售合同
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 分支机构Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public long CustType { get; set; }

        /// <summary>
        /// 业务条线ID
        /// </summary>
        public long BussLineId { get; set; }

        /// <summary>
        /// 客户渠道类型
        /// </summary>
        public long CustChannelTypeId { get; set; }

        /// <summary>
        /// 业务人员ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 当前拜访是否属于PJP拜访计划中的拜访
        /// </summary>
        public bool InPlan { get; set; }
        /// <summary>
        /// 拜访日期
        /// </summary>
        public DateTime VisitDate { get; set; }
        /// <summary>
        /// 客户签到时间
        /// </summary>
        public DateTime SignInTime { get; set; }
        /// <summary>
        /// 签到经度
        /// </summary>
        public decimal SignInLongitude { get; set; }
        /// <summary>
        /// 签到纬度
        /// </summary>
        public decimal SignInLatitude { get; set; }
        /// <summary>
        /// 签到备注
        /// </summary>
        public string SignInRemark { get; set; }
        /// <summary>
        /// 签到地址
        /// </summary>
        public string SignInLocation { get; set; }
        /// <summary>
        /// 签到详细地址
        /// </summary>
        public string SignInAddr { get; set; }
        /// <summary>
        /// 客户签离时间
        /// </summary>
        public DateTime SignOutTime { get; set; }
        /// <summary>
        /// 签离经度
        /// </summary>
        public decimal SignOutLongitude { get; set; }
        /// <summary>
        /// 签离纬度
        /// </summary>
        public decimal SignOutLatitude { get; set; }
        /// <summary>
        /// 签离备注
        /// </summary>
        public string SignOutRemark { get; set; }
        /// <summary>
        /// 签离地址
        /// </summary>
        public string SignOutLocation { get; set; }
        /// <summary>
        /// 签离详细地址
        /// </summary>
        public string SignOutAddr { get; set; }
        /// <summary>
        /// 下次拜访约定
        /// </summary>
        public string NextVisitInform { get; set; }
        /// <summary>
        /// 拜访描述
        /// </summary>
        public string VisitDescribe { get; set; }
        /// <summary>
        /// 拜访回复数
        /// </summary>
        public int VisitReplyCount { get; set; }
        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }
        /// <summary>
        /// 被访人姓名
        /// </summary>
        public string RespondentName { get; set; }
        /// <summary>
        /// 被访人角色
        /// </summary>
        public string RespondentRole { get; set; }
        /// <summary>
        /// 是否重点拜访
        /// </summary>
        public bool IsCrux { get; set; }
        /// <summary>
        /// 签到图片集合
        /// </summary>
        public string SignInPhotoes { get; set; }
        /// <summary>
        /// 签离图片集合
        /// </summary>
        public string SignOutPhotoes { get; set; }
        /// <summary>
        /// 拜访中回复的照片集合
        /// </summary>
        public string VisitPhotos { get; set; }
        /// <summary>
        /// 拜访活动照片集合
        /// </summary>
        public string ActivityPhotos { get; set; }
        /// <summary>
        /// 拜访活动描述
        /// </summary>
        public string ActivityDescribe { get; set; }
        /// <summary>
        /// 拜访活动回复数
        /// </summary>
        public int ActivityReplyCount { get; set; }
        /// <summary>
        /// 拜访活动渠道ID
        /// </summary>
        public string ActiveChannelTypeId { get; set; }
        /// <summary>
        /// 配置实体ID
        /// </summary>
        public long ActiveTypeConfigId { get; set; }
        /// <summary>
        /// 食用油
        /// </summary>
        public decimal? Oil { get; set; }
        /// <summary>
        /// 粮油米面
        /// </summary>
        public decimal? Rice { get; set; }
        /// <summary>
        /// 日化
        /// </summary>
        public decimal? DailyChemicals { get; set; }
        /// <summary>
        /// 调味品
        /// </summary>
        public decimal? Sauce { get; set; }
        /// <summary>
        /// 费用
        /// </summary>
        public decimal? Cost { get; set; }
        /// <summary>
        /// 签到密钥
        /// </summary>
        public string SignInKey { get; set; }
        /// <summary>
        /// 其他合作伙伴id，多个用英文逗号分割
        /// </summary>
        public string Partner { get; set; }
    }
}
