/*
 * Login payload carrying user, domain, captcha, device and phone fields, with flags for the
 * captcha, the password policy check and app login.
 */
namespace LanvoBex.Mobile.Data.Request.Account
{
    public class LoginRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string DomainUserName { get; set; }
        public string DomainPassWord { get; set; }
        public string CaptchaCode { get; set; }
        public string PlatformUUId { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// 登录设备平台：32 PC端OA
        /// </summary>
        public int SourceSysType { get; set; } = 32;
        /// <summary>
        /// Plain bool, so it is false when not set, unlike SourceSysType, which starts at 32.
        /// </summary>
        public bool IsNeedCaptcha { get; set; }

        /// <summary>
        /// 启用密码策略过期验证
        /// </summary>
        public bool CheckPolicy { get; set; }

        /// <summary>
        /// 移动登录
        /// </summary>
        public bool IsAppLogin { get; set; }

    }
}
