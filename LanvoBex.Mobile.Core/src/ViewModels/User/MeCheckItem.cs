/*
 * Seven entries numbered zero to six, with None placed last at seven rather than at zero.
 */
namespace LanvoBex.Mobile.Core.ViewModels.User
{
    /// <summary>
    /// 用户中心检查项
    /// </summary>
    public enum MeCheckItem
    {
        VisitCheck = 0,
        ReceiveCheck = 1,
        UserInfo = 2,
        VersionInfo = 3,
        AboutUs = 4,
        CustomerDownLoad = 5,
        Preference = 6,

        None = 7,
    }
}
