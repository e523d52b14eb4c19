using System;

namespace LanvoBex.Mobile.Data.Models.GoalAchieved
{
    /// <summary>
    /// One visited-customer row: the employee, the customer and branch, sign-in and sign-out times
    /// and positions, and reply and photo counts. Every time and count may be null.
    /// </summary>
    public class AlreadyVisitCustomerItemDto
    {
        
        /// <summary>
        /// 渠道/网点ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 渠道/网点名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustCode { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustAddr { get; set; }

        /// <summary>
        /// 城市ID
        /// </summary>
        public long CityId { get; set; }

        /// <summary>
        /// 城市名称
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// 城市全路径
        /// </summary>
        public string FullCityId { get; set; }

        /// <summary>
        /// 城市全名
        /// </summary>
        public string FullCityName { get; set; }

        /// <summary>
        /// 拜访业务员ID
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 拜访业务员名称
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// 拜访时长
        /// </summary>
        public double? VisitTime { get; set; }
        //拜访时间
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// Null when VisitDate is null, so a bound label shows nothing. The "/" in the format is
        /// the current culture's date separator, so the text can differ by device locale. Month and
        /// day are zero-padded.
        /// </summary>
        public string VisitDateStr { get => VisitDate?.ToString("yyyy/MM/dd"); }
        //签到时间
        public DateTime? SignInTime { get; set; }
        //签出时间
        public DateTime? SignOutTime { get; set; }
        /// <summary>
        /// 拜访签到经度
        /// </summary>
        public double? SignInLongitude { get; set; }
        /// <summary>
        /// 拜访签到纬度
        /// </summary>
        public double? SignInLatitude { get; set; }
        /// <summary>
        /// 拜访签退经度
        /// </summary>
        public double? SignOutLongitude { get; set; }
        /// <summary>
        /// 拜访签退纬度
        /// </summary>
        public double? SignOutLatitude { get; set; }

        /// <summary>
        /// 拜访问答数
        /// </summary>
        public int? VisitReplyCount { get; set; }

        /// <summary>
        /// 活动问答数
        /// </summary>
        public int? ActivityReplyCount { get; set; }

        /// <summary>
        /// 活动照片数
        /// </summary>
        public int? ActivityPhotoCount { get; set; }

        /// <summary>
        /// 客户联系人姓名
        /// </summary>
        public string RespondentName { get; set; }

        /// <summary>
        /// 客户联系人角色
        /// </summary>
        public string RespondentRole { get; set; }

        /// <summary>
        /// 是否重点客户
        /// </summary>
        public bool IsCrux { get; set; }

        //是否有效
        public bool IsValid { get; set; }

        //创建人ID
        public long CreateUserId { get; set; }

        //创建时间
        public DateTime? CreateTime { get; set; }

        //修改人ID
        public long ModifyUserId { get; set; }

        //修改时间
        public DateTime? ModifyTime { get; set; }

        //创建人姓名
        public string CreateUserName { get; set; }

        //修改人姓名
        public string ModifyUserName { get; set; }

        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }

        /// <summary>
        /// Same rule as VisitDateStr: null when NextVisitTime is null, and the separator follows
        /// the current culture.
        /// </summary>
        public string NextVisitTimeStr { get => NextVisitTime?.ToString("yyyy/MM/dd"); }

        
    }
}
