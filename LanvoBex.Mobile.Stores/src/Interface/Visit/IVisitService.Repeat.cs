/*
 * Declares the visit service contract on top of the base service, keyed by long over VisitEntity.
 * Sign-in, sign-out and the last-sign lookup run on an SQLiteConnection the caller supplies, while
 * the last-visit query is asynchronous and takes no connection.
 */
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using SQLite;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface.Visit
{
    public interface IVisitService : IBaseService<long, VisitEntity>
    {
        SignInResultDto GetLastSign(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn);

        SignInResultDto SignIn(SignInDto signInDto, VisitCustTypeEnum custType, SQLiteConnection conn);

        SignOutResultDto SignOut(SignOutDto signOutDto, SQLiteConnection conn);

        Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition);
    }
}
