/*
 * Events that start a session flow: login, logout, kick-off, init, password reset and no fast
 * login.
 */
namespace LanvoBex.Mobile.Core
{
    public enum TriggerType
    {
        Login,
        Logout,
        KickOff,
        Init,
        ResetPassword,
        NoFastLogin,
    }
}
