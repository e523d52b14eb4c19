/*
 * Declares visit sign-in, sign-out and last-visit lookup on top of the generic long-keyed
 * VisitEntity store. Sign-in and sign-out run synchronously on a SQLiteConnection the caller
 * supplies, while the last-visit query is asynchronous.
 */
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface.Visit
{
    /// <summary>
    /// 拜访续接口
    /// </summary>
    public partial interface IVisitService : IBaseService<long, VisitEntity>
    {
        #region 签到
        /// <summary>
        /// 获取当前签到信息
        /// </summary>
        /// <param name="signInDto"></param>
        /// <param name="custType"></param>
        /// <returns></returns>
        SignInResultDto GetLastSign(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn);

        /// <summary>
        /// Takes the same inputs as GetLastSign, a sign-in DTO, the customer type and the
        /// connection, and returns the same SignInResultDto type.
        /// </summary>
        SignInResultDto SignIn(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn);
        #endregion

        #region 签退
        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        SignOutResultDto SignOut(SignOutDto signOutDto, SQLiteConnection conn);
        #endregion

        /// <summary>
        /// 获取最后一次拜访信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition);

    }
}
