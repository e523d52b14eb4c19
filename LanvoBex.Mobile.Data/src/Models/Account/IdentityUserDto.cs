namespace LanvoBex.Mobile.Data.Models.Account
{
    /// <summary>
    /// 注册后的用户
    /// </summary>
    public class IdentityUserDto
    {
        public long Id { get; set; }
    }
}
