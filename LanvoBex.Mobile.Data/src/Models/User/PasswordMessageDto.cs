namespace LanvoBex.Mobile.Data.Models.User
{
    /// <summary>
    /// Holds the current and new passwords in plain strings for a password change request.
    /// </summary>
    public class PasswordMessageDto
    {
        /// <summary>
        /// 账号
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// 当前密码
        /// </summary>
        public string CurrentPassword { get; set; }


        /// <summary>
        /// 新密码
        /// </summary>
        public string NewPassword { get; set; }
    }
}
