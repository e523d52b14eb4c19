using System;

namespace LanvoBex.Mobile.Data.Models.AppRecord
{
    /// <summary>
    /// Login statistics record returned by the back-end service. The creator and company ids are
    /// non-nullable, so an absent value arrives as 0, while the times stay null when missing.
    /// </summary>
    public class LoginStatisticsResultDto
    {
        /// <summary>
        /// 创建人Id
        /// </summary>
        public long CreateUserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// 登录日期
        /// </summary>
        public DateTime? LoginDate { get; set; }
        /// <summary>
        /// 平台类型
        /// </summary>
        public string PlatformType { get; set; }
        /// <summary>
        /// 平台名称
        /// </summary>
        public string PlatformTypeName { get; set; }
        /// <summary>
        /// 平台唯一ID uuid
        /// </summary>
        public string PlatformUUId { get; set; }

        /// <summary>
        /// 平台版本号
        /// </summary>
        public string PlatformVersion { get; set; }

        /// <summary>
        /// 应用程序版本号
        /// </summary>
        public string AppVersion { get; set; }

        /// <summary>
        /// Primary key of the login record; 0 when the service omits it.
        /// </summary>
        public long Id { get; set; }
    }
}
