/*
 * Drives the login screen. It holds the bound credentials and flags, restores remembered ones when
 * it is created, and LoginAsync sends an encrypted login request through LoginModel. A verify
 * callback runs after the server answers and either finishes login by saving or clearing
 * remembered credentials, or diverts to an SMS verification or phone binding page that receives
 * this view model. Server errors with specific codes open the domain-binding page or a
 * privacy-signing popup, whose callback signs the agreements and calls LoginAsync again.
 * Remembered passwords live in SecureStorage, and a DES-encrypted value found in Preferences is
 * moved there on first read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Core.ViewModels.Security;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Privacy;
using LanvoBex.Mobile.Core.Views.User;
using LanvoBex.Mobile.Data.Models.Account;
using LanvoBex.Mobile.Data.Models.Privacy;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.Privacy;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using LanvoBex.Mobile.Core.Views.PhoneNumVerification;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// The remember flag and user name are kept in Preferences. PASSWORD_KEY names the entry in
        /// both SecureStorage and Preferences, so ReadStoredPassword can move a Preferences value
        /// across under the same key.
        /// </summary>
        const string USER_NAME_KEY = "username";
        const string PASSWORD_KEY = "password";
        const string REMEMBER_KEY = "remember";

        private readonly IAccountService _accountService;
        private readonly IPrivacyService _privacyService;
        private readonly IDeviceInfoService _deviceInfoService;

        private bool _isLogin;
        private string _privacyType;

        /// <summary>
        /// Field initializers run before the constructor, so the remembered flag, user name and
        /// password are restored as soon as the view model exists. With nothing stored, these are
        /// false and empty, and ReadStoredPassword blocks on SecureStorage because an initializer
        /// cannot await.
        /// </summary>
        private bool _remember = Preferences.Get(REMEMBER_KEY, false);
        private string _username = Preferences.Get(USER_NAME_KEY, string.Empty);
        private string _password = ReadStoredPassword();

        private LoginModel _loginModel;

        /// <summary>
        /// Device info comes from DependencyService, which supplies the platform implementation
        /// behind the device UUID sent with each login request.
        /// </summary>
        public LoginViewModel()
        {
            _accountService = GetService<IAccountService>();
            _privacyService = GetService<IPrivacyService>();

            _deviceInfoService = DependencyService.Get<IDeviceInfoService>();

            _loginModel = new LoginModel();
        }

        public bool IsLogin
        {
            get => _isLogin;
            set => SetProperty(ref _isLogin, value, nameof(IsLogin));
        }

        public bool Remember
        {
            get => _remember;
            set => SetProperty(ref _remember, value, nameof(Remember));
        }

        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                // Raising LoginCommand alongside Username makes bindings fetch the command again,
                // so the button's enabled state follows the new value. Password does the same.
                RaisePropertyChanged(nameof(Username), nameof(LoginCommand));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                RaisePropertyChanged(nameof(Password), nameof(LoginCommand));
            }
        }

        public string DomainUserName { get; set; }
        public string DomainPassWord { get; set; }

        public bool ShowPassword
        {
            get => _showPassword;
            set => SetProperty(ref _showPassword, value, nameof(ShowPassword));
        }

        public bool AgreeTerms
        {
            get => _agreeTerms;
            set => SetProperty(ref _agreeTerms, value, nameof(AgreeTerms));
        }

        public ICommand ChangeRememberCommand
        {
            get
            {
                return new Command(() =>
                {
                    Remember = !Remember;
                });
            }
        }

        /// <summary>
        /// The getter builds a new command on every read, which is why the credential setters raise
        /// a change for it. CanExecute needs a non-whitespace user name and a non-empty password,
        /// and LoginAsync also rejects a password that is only whitespace.
        /// </summary>
        public ICommand LoginCommand
        {
            get
            {
                return new GenericCommand
                {
                    CanExecuteCallback = _ => !string.IsNullOrWhiteSpace(Username) && !string.IsNullOrEmpty(Password),
                    ExecuteCallback = async _ => await LoginAsync(true)
                };
            }
        }

        public ICommand GotoRegisterPageCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPageAsync(() => new RegisterPage());
                });
            }
        }

        public ICommand GotoResetPasswordCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PushPageAsync(() => new ResetPasswordPage(Username));
                });
            }
        }

        public override ICommand GobackCommand
        {
            get
            {
                return new AsyncCommand(async () =>
                {
                    await NavigationHelper.PopPageAsync();
                });
            }
        }

        public ICommand TogglePasswordCommand
        {
            get
            {
                // The parameter must be text that bool.Parse accepts, such as "true" or "False";
                // any other text throws.
                return new Command<string>((args) => ShowPassword = bool.Parse(args));
            }
        }

        /// <summary>
        /// phoneNum and vCode stay empty on a plain password login and are copied into the request
        /// only when non-empty. isDomainLogin adds the encrypted domain credentials. IsLogin blocks
        /// overlapping calls and is cleared on every exit after it has been set.
        /// </summary>
        public async Task LoginAsync(bool showLoading = true, string phoneNum = "", string vCode = "", bool isDomainLogin = false)
        {
            if (!AgreeTerms)
            {
                Vibration.Vibrate();
                DialogService.Toast("请先同意《用户隐私政策》");
                return;
            }

            if (IsLogin)
            {
                return;
            }

            // IsLogin is set before validation so that a second tap during the alerts is ignored.
            // These early returns sit outside the finally block, so each one clears IsLogin
            // itself.
            IsLogin = true;

            if (string.IsNullOrWhiteSpace(Username))
            {
                await DialogService.AlertAsync(Resource.Login_User_NoEmpty, Resource.Dialog_Tip);
                IsLogin = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(Password))
            {
                await DialogService.AlertAsync(Resource.Login_Psswd_NoEmpty, Resource.Dialog_Tip);
                IsLogin = false;
                return;
            }

            // The password is encrypted through PasswordHelper before it is sent, while the plain
            // value stays in Password for the remember step.
            var loginRequest = new LoginRequest
            {
                PlatformUUId = _deviceInfoService.DeviceUUId,
                Username = Username,
                Password = PasswordHelper.EncryptUserPassword(Password, false),
                CheckPolicy = true
            };
            if (phoneNum.Length > 0)
            {
                loginRequest.PhoneNumber = phoneNum;
            }
            if (vCode.Length > 0)
            {
                loginRequest.CaptchaCode = vCode;
            }
            if (isDomainLogin)
            {
                loginRequest.DomainUserName = DomainUserName;
                loginRequest.DomainPassWord = PasswordHelper.EncryptUserPassword(DomainPassWord, false);
            }

            if (showLoading)
            {
                DialogService.ShowLoading(isDomainLogin ? "域账号绑定中。。登录中。。。" : Resource.Login_Loging_Loading);
            }
            try
            {
                // The callback receives the server's token. It returns false after pushing a
                // verification or binding page, and returns true once the remember choice has been
                // applied.
                await _loginModel.LoginAsync(loginRequest, safeLogin: true, verify: async (token) =>
                {
                    // For a domain login, the bound credentials become the domain ones, so those
                    // are the values remembered below.
                    if (isDomainLogin)
                    {
                        Username = DomainUserName;
                        Password = DomainPassWord;
                    }
                    // SMS login with a known number opens verification for that number; with no
                    // number, the user is sent to bind one. Both pages are given this view model.
                    if (token.IsSmsLogin && !string.IsNullOrWhiteSpace(token.PhoneNumber))
                    {
                        await NavigationHelper.PushPageAsync(() => new PhoneNumberVerificationPage(null, token.PhoneNumber, this));
                        return false;
                    }
                    else if (token.IsSmsLogin && string.IsNullOrWhiteSpace(token.PhoneNumber))
                    {
                        await NavigationHelper.PushPageAsync(() => new BindingPhoneNumberPage(this));
                        return false;
                    }
                    else
                    {
                        // The remember flag is saved in every case. When it is on, the name goes
                        // to Preferences and the password to SecureStorage; when it is off, the
                        // name is blanked and the password is removed from both stores.
                        Preferences.Set(REMEMBER_KEY, Remember);
                        if (Remember)
                        {
                            Preferences.Set(USER_NAME_KEY, Username);
                            await StorePasswordAsync(Password);
                        }
                        else
                        {
                            Preferences.Set(USER_NAME_KEY, string.Empty);
                            SecureStorage.Remove(PASSWORD_KEY);
                            Preferences.Remove(PASSWORD_KEY);
                        }
                        return true;
                    }
                });
            }
            catch (Exception ex)
            {
                // Codes are checked in a fixed order. The privacy codes record which agreement set
                // the popup should show, and each match returns without the failure toast. The
                // finally block still hides the loading and clears IsLogin, so the retry from the
                // popup is not blocked.
                if (ex is RequestFailedException)
                {
                    if (NeedSignPrivacyAgreement(((RequestFailedException)ex).Error))
                    {
                        _privacyType = "NotSignedPrivacy";
                        GotoPrivacyAgreementPage();
                        return;
                    }
                    else if (MustBind_ByDominName(((RequestFailedException)ex).Error))
                    {
                        GotoDominPage();
                        return;
                    }
                    else if (NeedSignCrossBorderTransmission(((RequestFailedException)ex).Error))
                    {
                        _privacyType = "NotCrossBorderTransfer";
                        GotoPrivacyAgreementPage();
                        return;
                    }
                    else if (NeedSignAllPolicy(((RequestFailedException)ex).Error))
                    {
                        _privacyType = "NotAllPolicy";
                        GotoPrivacyAgreementPage();
                        return;
                    }
                    Must_Login_ByDominName(((RequestFailedException)ex).Error);
                }

                // Every other failure, including errors whose code matches none of the checks
                // above, is tracked and shown as a toast with the message from
                // GetMessageForHttpException.
                ex.Track();
                DialogService.Toast($"登录失败，{GetMessageForHttpException(ex)}", ToastPosition.Bottom);
            }
            finally
            {
                if (showLoading)
                {
                    DialogService.HideLoading();
                }

                IsLogin = false;
            }
        }

        /// <summary>
        /// Passes the current user name and this view model to the domain-binding page, which is
        /// pushed without awaiting.
        /// </summary>
        private void GotoDominPage()
        {
            NavigationHelper.PushPage(() => new BindingDomainAccountPage(Username, this));
        }

        /// <summary>
        /// async void lets the catch block call this without awaiting. The popup receives the user
        /// name, the privacy type recorded by LoginAsync, and a callback that takes the results.
        /// </summary>
        private async void GotoPrivacyAgreementPage()
        {
            await NavigationHelper.PushPopupAsync(new SignPrivacyDialogPage(Username, _privacyType, async results =>
            {
                // Signs the agreements for the user id of the first result, then retries
                // LoginAsync, whose own loading and finally block run inside this one. A failure
                // only shows a toast, and the loading is hidden in both cases.
                DialogService.ShowLoading("正在签订");

                try
                {
                    var userId = results?.FirstOrDefault().UserId ?? 0;
                    var agreementIds = results.Select(t => t.AgreementId).ToList();

                    await _privacyService.SignPrivacyAgreementAsync(new SignPrivacyAgreementParam
                    {
                        UserId = userId,
                        AgreementIds = agreementIds
                    });

                    await LoginAsync();

                }
                catch (Exception ex)
                {
                    DialogService.Toast($"{GetMessageForHttpException(ex)}", ToastPosition.Bottom);
                }

                DialogService.HideLoading();
            }));
        }

        /// <summary>
        /// The code matched here is also the value stored in _privacyType and handed to the popup.
        /// </summary>
        private bool NeedSignPrivacyAgreement(RequestFailedError error)
        {
            return string.Equals("NotSignedPrivacy", error?.Code);
        }

        private bool MustBind_ByDominName(RequestFailedError error)
        {
            return string.Equals("Must_Bind_DominName", error?.Code);
        }

        private bool Must_Login_ByDominName(RequestFailedError error)
        {
            return string.Equals("Must_Login_ByDominName", error?.Code);
        }

        /// <summary>
        /// SecureStorage is tried first. If it is empty or throws, the method falls back to a
        /// DES-encrypted value in Preferences, decrypts it and moves it into SecureStorage. The
        /// preference is removed only after that write succeeds, so a failed write keeps it for the
        /// next read while the decrypted text is still returned.
        /// </summary>
        private static string ReadStoredPassword()
        {
            try
            {
                var stored = SecureStorage.GetAsync(PASSWORD_KEY).GetAwaiter().GetResult();
                if (!string.IsNullOrEmpty(stored))
                {
                    return stored;
                }
            }
            catch (Exception ex)
            {
                ex.Track();
            }

            var password = Preferences.Get(PASSWORD_KEY, string.Empty);

            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }

            var decrypted = SecurityHelper.DecryptFromDes(password, "YOUR_KEY");
            try
            {
                SecureStorage.SetAsync(PASSWORD_KEY, decrypted).GetAwaiter().GetResult();
                Preferences.Remove(PASSWORD_KEY);
            }
            catch (Exception ex)
            {
                ex.Track();
            }

            return decrypted;
        }

        /// <summary>
        /// The Preferences copy is removed only after the secure write succeeds. Any exception is
        /// tracked and swallowed, so login still completes when the password cannot be saved.
        /// </summary>
        private static async Task StorePasswordAsync(string password)
        {
            try
            {
                await SecureStorage.SetAsync(PASSWORD_KEY, password);
                Preferences.Remove(PASSWORD_KEY);
            }
            catch (Exception ex)
            {
                ex.Track();
            }
        }

        /// <summary>
        /// Both fields default to false, so LoginAsync refuses to run until the terms are toggled
        /// on.
        /// </summary>
        private bool _showPassword;
        private bool _agreeTerms;

        private bool NeedSignCrossBorderTransmission(RequestFailedError error)
        {
            // Like the checks above, a null error yields false.
            return string.Equals("NotCrossBorderTransfer", error?.Code);
        }

        private bool NeedSignAllPolicy(RequestFailedError error)
        {
            return string.Equals("NotAllPolicy", error?.Code);
        }

        public ICommand ToggleAgreeTermsCommand
        {
            get
            {
                return new Command(() => { this.AgreeTerms = !this.AgreeTerms; });
            }
        }

        public ICommand GotoTermsPageCommand
        {
            get
            {
                return new AsyncCommand<string>(GotoTermsPageAsync);
            }
        }

        /// <summary>
        /// The command parameter is parsed case-insensitively as an AgreementType name, and text
        /// that matches no member makes Enum.Parse throw.
        /// </summary>
        private async Task GotoTermsPageAsync(string type)
        {
            await NavigationHelper.PushPageAsync(() => new TermPage(Enum.Parse<AgreementType>(type, true)));
        }
    }
}
