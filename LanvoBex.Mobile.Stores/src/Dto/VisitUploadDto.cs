using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Visit;

namespace LanvoBex.Mobile.Stores.Dto
{
    /// <summary>
    /// 销售拜访记录表
    /// </summary>
    public class VisitUploadDto
    {
        /// <summary>
        /// 客户类型
        /// </summary>
        public int CustType { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 拜访人ID
        /// </summary>
        public long EmpId { get; set; }
        /// <summary>
        /// 业务条线ID
        /// </summary>
        public long BussLineId { get; set; }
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
        /// 签到地址
        /// </summary>
        public string SignInLocation { get; set; }
        /// <summary>
        /// 签到的详细地址
        /// </summary>
        public string SignInAddr { get; set; }
        /// <summary>
        /// 签到备注
        /// </summary>
        public string SignInRemark { get; set; }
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
        /// 签到照片集合
        /// </summary>
        public List<SignInPhotoDto> SignInPhotoes { get; set; }
        /// <summary>
        /// 签离照片集合
        /// </summary>
        public List<SignInPhotoDto> SignOutPhotoes { get; set; }
    }
}
