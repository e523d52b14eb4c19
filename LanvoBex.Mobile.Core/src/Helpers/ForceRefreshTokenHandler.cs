/*
 * Callback told whether a token refresh should be forced.
 */
namespace LanvoBex.Mobile.Core.Helpers
{
    public delegate void ForceRefreshTokenHandler(bool isForceRefreshToken);
}
