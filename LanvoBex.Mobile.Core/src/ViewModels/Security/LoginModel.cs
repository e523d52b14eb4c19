/*
 * Signs in through IAccountService and, on success, saves everything later screens and fast login
 * rely on. That covers the encrypted credentials, the token, the profile, the per-user database
 * store, the menu permissions and the functional-auth tree. User name and password are
 * AES-encrypted with separate keys but share one IV. Derived classes such as FastLoginModel
 * decrypt them through the protected helpers. The success event is sent last, only after every
 * step above has finished, so listeners see the complete state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class LoginModel
    {
        private IAccountService _accountService;
        private const string UserNameSecurityKey = "YOUR_USERNAME_KEY";
        private const string UserPwdSecurityKey = "YOUR_PASSWORD_KEY";
        private const string EncryptVector = "YOUR_FASTLOGINIV";


        public LoginModel()
        {
            _accountService = DependencyService.Get<IAccountService>();
        }

        /// <summary>
        /// Holds the AES ciphertext of the last signed-in user name, or null when nothing is saved.
        /// </summary>
        protected string FastLoginUserName
        {
            get => Preferences.Get("Key.Fast.L.U", null);
            set => Preferences.Set("Key.Fast.L.U", value);
        }

        protected string FastLoginPwd
        {
            get => Preferences.Get("Key.Fast.P.W", null);
            set => Preferences.Set("Key.Fast.P.W", value);
        }

        public string PlainTextUserName
        {
            // Returns null rather than decrypting when nothing is stored.
            get
            {
                var cipher = FastLoginUserName;
                return string.IsNullOrEmpty(cipher) ? null : DecryptUserName(cipher);
            }
        }

        /// <summary>
        /// If verify returns false, the method stops after the token is fetched. The token is not
        /// saved and the stored credentials are left untouched.
        /// </summary>
        public async Task LoginAsync(LoginRequest loginRequest, bool safeLogin, Func<TokenResultDto, Task<bool>> verify = null)
        {
            var token = await _accountService.GetTokenAsync(loginRequest, null, safeLogin);
            if (verify != null && !await verify(token))
            {
                return;
            }

            // A non-empty domain user name and domain password take precedence, so domain sign-ins
            // store the domain credentials for fast login.
            var userName = EncryptUserName(!string.IsNullOrEmpty(loginRequest.DomainUserName) ? loginRequest.DomainUserName : loginRequest.Username);
            var userPwd = EncryptPassword(!string.IsNullOrEmpty(loginRequest.DomainPassWord) ? loginRequest.DomainPassWord : loginRequest.Password);
            // Ciphertexts can be compared directly because the fixed key and IV always encrypt the
            // same name to the same string.
            if (!string.Equals(userName, FastLoginUserName))
            {
                RemoveNamePassword();
            }
            FastLoginUserName = userName;
            FastLoginPwd = userPwd;

            PreferenceService.SaveToken(token);
            // The profile is saved before the database path is built from
            // PreferenceService.UserId.
            PreferenceService.SaveProfile(await _accountService.GetProfileAsync());
            // The store opened before the sign-in is that of no user: open the signed-in user's own. The store
            // already open at that path is kept: Init would close its pooled connection under the new store.
            var dbPath = App.GetDatabasePath(PreferenceService.UserId);
            if (StoreRoom.Default.DbContext.DatabasePath != dbPath)
                StoreRoom.Init(new Configraution().DBPath(dbPath));
            PermissionServices.SavePermission(await _accountService.GetMenusAsync());

            // 获取功能权限菜单
            await FunctionalAuthHelper.Instance.FetchFunctionalAuthTreeAsync();

            // Raised only after tokens, profile, store, permissions and the auth tree are all in
            // place.
            EventBus.Current.SendLoginSucceed(this);
        }


        private string EncryptUserName(string userName)
        {
            return SecurityHelper.EncryptAES(userName, UserNameSecurityKey, EncryptVector);
        }

        protected string DecryptUserName(string cipher)
        {
            return SecurityHelper.DecryptAES(cipher, UserNameSecurityKey, EncryptVector);
        }

        protected string EncryptPassword(string password)
        {
            return SecurityHelper.EncryptAES(password, UserPwdSecurityKey, EncryptVector);
        }

        protected string DecryptPassword(string cipher)
        {
            return SecurityHelper.DecryptAES(cipher, UserPwdSecurityKey, EncryptVector);
        }

        /// <summary>
        /// Clears both fast-login preference entries together.
        /// </summary>
        private void RemoveNamePassword()
        {
            Preferences.Remove("Key.Fast.L.U");
            Preferences.Remove("Key.Fast.P.W");
        }
    }
}
