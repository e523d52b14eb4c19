using System;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// The signed-in state kept in PreferenceService: whether there is a token, whether it is still
    /// valid or due for refresh, and signing out.
    /// </summary>
    public static class AuthorizationServices
    {
        /// <summary>Tokens this close to expiry are refreshed.</summary>
        private static readonly TimeSpan RefreshAhead = TimeSpan.FromMinutes(30);

        public static bool HadToken => !string.IsNullOrEmpty(PreferenceService.Token);

        /// <summary>No token, or the token has expired.</summary>
        public static bool Unauthenticated => !HadToken || PreferenceService.TokenExpireTime <= DateTime.Now;

        public static bool NeedRefresh => HadToken && PreferenceService.TokenExpireTime - DateTime.Now < RefreshAhead;

        /// <summary>
        /// Signs out: drops the token (and, as asked, the fast-login settings, the remembered password
        /// or everything kept for this device), tells the app, and shows the login page.
        /// </summary>
        public static void Logout(bool showLoginPage = true, bool clearFastLogin = false, bool clearPassword = false, bool clearDevice = false)
        {
            PreferenceService.ClearToken();
            if (clearFastLogin)
            {
                PreferenceService.RemoveGesturePassword();
                PreferenceService.RemoveBiometricSet();
            }
            if (clearPassword)
            {
                PreferenceService.ClearInputPassword();
            }
            if (clearDevice)
            {
                PreferenceService.ClearAll();
            }

            EventBus.Current.SendLogStatusOut(null);

            if (showLoginPage)
            {
                Device.BeginInvokeOnMainThread(async () => await NavigationHelper.PushPageAsync(new LoginPage(), forceMain: true));
            }
        }
    }
}
