namespace LanvoBex.Mobile.Data.Models.AppRecord
{
    /// <summary>
    /// 登录统计参数
    /// </summary>
    public class LoginStatisticsParam
    {
        public string AppVersion { get; set; }
        public string PlatformType { get; set; }
        public string PlatformUUId { get; set; }
        public string PlatformVersion { get; set; }
    }
}
