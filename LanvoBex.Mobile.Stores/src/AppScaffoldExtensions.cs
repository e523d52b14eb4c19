using Xamarin.Essentials;

namespace LanvoBex.Mobile.Stores
{
    /// <summary>
    /// 当前登录人的经销商、员工编码（取自登录时保存的个人资料）
    /// </summary>
    public static class AppScaffoldExtensions
    {
        /// <summary>
        /// 登录人所属经销商Id
        /// </summary>
        public static string GetDistributorId(this IAppScaffold scaffold)
            => Preferences.Get("Profile.EmployeeOrgId", 0L).ToString();

        /// <summary>
        /// 登录人所属经销商类型
        /// </summary>
        public static int GetDistributorType(this IAppScaffold scaffold)
            => scaffold.BelongType;

        /// <summary>
        /// 登录人员工编码
        /// </summary>
        public static string GetOwnEmployeeId(this IAppScaffold scaffold)
            => Preferences.Get("Profile.EmployeeCode", string.Empty);
    }
}
