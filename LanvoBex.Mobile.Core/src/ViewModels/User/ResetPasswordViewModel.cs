/*
 * Runs a four-step password reset. Step 1 checks the user name and an image captcha, step 2 checks
 * an SMS code, step 3 sets the new password and step 4 shows completion. Every server call after
 * the captcha sends RequestToken, which is taken from the "ResetPassword" header of the captcha
 * response, so a captcha must be fetched first. NextStepCommand runs each check through Execute.
 * Execute advances Step only when the check returns true and turns exceptions into toasts or
 * alerts. Step also drives the tab index, and returning to step 1 fetches a fresh captcha and
 * token.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class ResetPasswordViewModel : ViewModelBase
    {
        private readonly IAccountApi _api = RequestApiManager.Current.GetApiClient<IAccountApi>();

        /// <summary>
        /// The field is initialised directly, which bypasses the setter, so constructing the view
        /// model fetches no captcha.
        /// </summary>
        private int _step = 1;
        /// <summary>
        ///  1. 检查账号
        ///  2. 检查验证码
        ///  3. 重置密码
        /// </summary>
        public int Step
        {
            get
            { 
                return _step;
            }
            set
            {
                // The CurrentTabIndex notification is always raised. Entering step 1, for example
                // by going back from step 2, refreshes the captcha image and token.
                SetProperty(ref _step, value);
                RaisePropertyChanged(nameof(CurrentTabIndex));

                if (Step == 1)
                    RefreshCaptchaCommand.Execute(null);
            }
        }

        /// <summary>
        /// Tab标签中的Index，从0开始，和Step刚好差1
        /// </summary>
        public int CurrentTabIndex => Step - 1;

        private string _username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        private string _captcha;
        /// <summary>
        /// 验证码
        /// </summary>
        public string Captcha
        {
            get => _captcha;
            set => SetProperty(ref _captcha, value);
        }

        private string _password;
        /// <summary>
        ///  新密码
        /// </summary>
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        private string _confirmPassword;
        /// <summary>
        /// 确认密码
        /// </summary>
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set => SetProperty(ref _confirmPassword, value);
        }

        private string _verificationCode;
        /// <summary>
        /// 手机验证码
        /// </summary>
        public string VerificationCode
        {
            get => _verificationCode;
            set => SetProperty(ref _verificationCode, value);
        }

        private string _phoneNumber;
        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }


        /// <summary>
        /// Null until a captcha response carries the header. Each later refresh that carries the
        /// header replaces it.
        /// </summary>
        private string RequestToken { get; set; }

        private ImageSource _captchaImageSource;
        public ImageSource CaptchaImageSource
        {
            get => _captchaImageSource;
            set => SetProperty(ref _captchaImageSource, value);
        }


        private int _remainSeconds;
        public int RemainSeconds
        {
            get { return _remainSeconds; }
            set
            {
                SetProperty(ref _remainSeconds, value);
                // The command property builds a new GenericCommand on each read. Raising its
                // change makes the binding fetch a command whose CanExecute reflects the new
                // RemainSeconds.
                RaisePropertyChanged(nameof(SendVerificationCodeCommand));
            }
        }

        #region Command

        /// <summary>
        /// On steps 1 and 4 the page is left. On steps 2 and 3 the wizard moves back one step, for
        /// example from 3 to 2.
        /// </summary>
        public override ICommand GobackCommand => new Command(() =>
        {
            switch (Step)
            {
                case 1:
                case 4: // 完成的时候不显示确认按钮，从上一页进入到这里的，直接返回就好了
                    base.GobackCommand.Execute(null);
                    return;
                default:
                    Step--;
                    return;
            }
        });

        /// <summary>
        /// Accepts the target step either as an int or as a string, since a literal XAML
        /// CommandParameter arrives as a string. Any other value does nothing.
        /// </summary>
        public ICommand NextStepCommand => new Command<object>(args =>
        {
            switch (args)
            {
                case 2:
                case "2":
                    // Step = 2 runs only if CheckUsernameAsync returns true without throwing.
                    Execute(CheckUsernameAsync, () => Step = 2);
                    break;
                case 3:
                case "3":
                    Execute(CheckVerificationCodeAsync, () => Step = 3);
                    break;
                case 4:
                case "4":
                    Execute(ChangePasswordAsync, () => Step = 4);
                    break;
            }
        });


        /// <summary>
        /// Can execute only while no countdown is running, that is, while RemainSeconds is 0.
        /// </summary>
        public ICommand SendVerificationCodeCommand => new GenericCommand()
        {
            CanExecuteCallback = _ => RemainSeconds == 0,
            ExecuteCallback = _ => SendVerificationCode(),
        };

        public ICommand RefreshCaptchaCommand => new AsyncCommand(async () =>
        {
            try
            {
                var response = await _api.GetCaptchaAsync(Guid.NewGuid().ToString());
                if (response.IsSuccessStatusCode)
                {
                    // When the header is missing, the previous token stays in use.
                    if (response.Headers.TryGetValues("ResetPassword", out var token))
                    {
                        RequestToken = token.FirstOrDefault();
                    }

                    var bytes = await response.Content.ReadAsByteArrayAsync();
                    // The bytes are captured once, and the factory makes a fresh stream each time
                    // the image is loaded.
                    CaptchaImageSource = ImageSource.FromStream(() => new System.IO.MemoryStream(bytes));
                    // The new image invalidates anything typed for the old one.
                    Captcha = string.Empty;
                }
            }
            catch (Exception)
            {
                // Any failure leaves the previous image and token in place.
                DialogService.Toast("获取验证码失败，请稍后再试。");
            }
        });

        public ICommand ShowHotlineCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushModalAsync(new HotlinePage());
        });
        #endregion

        #region Method

        private async Task<bool> CheckUsernameAsync()
        {
            if (string.IsNullOrEmpty(Username))
            {
                throw new CaltaRo1Exception("请输入用户名");
            }
            // The captcha must be exactly four ASCII letters or digits. For example, "a9Z3"
            // passes, while "a9Z" or "a9Z!" fail.
            if (string.IsNullOrEmpty(Captcha) || !Regex.IsMatch(Captcha, "^[a-zA-Z0-9]{4}$"))
            {
                throw new CaltaRo1Exception("请输入验证码");
            }

            var response = await _api.CheckUsernameAsync(Username, Captcha, RequestToken);
            if (!response.IsSuccessStatusCode)
            {
                // 认证失败后刷新验证码
                RefreshCaptchaCommand.Execute(null);
                ApiResponseHelper.HandleResponse(response);
            }

            // Null content counts as not a domain account. Domain accounts are refused here.
            if (response.Content?.IsEnableDomainLogin ?? false)
            {
                throw new CaltaRo1Exception("您的是集团账号，请联系IT重置密码。");
            }
            if (string.IsNullOrEmpty(response.Content?.PhoneNumber))
            {
                throw new CaltaRo1Exception("当前用户没有绑定手机号");
            }

            // Replaces the typed name with the server's version, which the later steps then send.
            Username = response.Content!.Username;
            PhoneNumber = response.Content?.PhoneNumber;
            return true;
        }

        /// <summary>
        /// Declared async void, so every exception is caught here and shown as a toast.
        /// </summary>
        private async void SendVerificationCode()
        {
            try
            {
                var response = await _api.SendVerificationCodeAsync(Username, false, RequestToken);
                if (!response.IsSuccessStatusCode)
                {
                    ApiResponseHelper.HandleResponse(response);
                    return;
                }

                // Starts a 60-second lock on the send button. Each 1-second tick subtracts one,
                // and the timer stops when the callback returns false at 0. After 60 ticks
                // RemainSeconds is 0 and the command can execute again.
                RemainSeconds = 60;
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    RemainSeconds--;
                    return RemainSeconds > 0;
                });
            }
            catch (RequestFailedException ex)
            {
                DialogService.Toast(ex.Error.Details);
            }
            catch (Exception ex)
            {
                DialogService.Toast(ex.GetPromptMessage());
                ex.Track();
            }
        }

        private async Task<bool> CheckVerificationCodeAsync()
        {
            // Only emptiness is checked locally. The code's format is left to the server.
            if (string.IsNullOrEmpty(VerificationCode))
            {
                throw new CaltaRo1Exception("请输入验证码");
            }

            var response = await _api.CheckVerificationCodeAsync(Username, VerificationCode, false, RequestToken);
            if (!response.IsSuccessStatusCode)
            {
                ApiResponseHelper.HandleResponse(response);
            }
            return true;
        }

        private async Task<bool> ChangePasswordAsync()
        {
            if (string.IsNullOrEmpty(Password))
            {
                throw new CaltaRo1Exception("请输入密码");
            }
            // Counts characters, so a 7-character password is rejected and an 8-character one
            // passes.
            if (Password.Length < 8)
            {
                throw new CaltaRo1Exception("密码长度不能少于8位");
            }
            // Ordinal comparison, so case and whitespace must match exactly.
            if (Password != ConfirmPassword)
            {
                throw new CaltaRo1Exception("两次输入的密码不一致");
            }

            var model = new PasswordMessageDto
            {
                Username = Username,
                NewPassword = PasswordHelper.EncryptUserPassword(Password),
            };
            var response = await _api.ResetPasswordAsync(model, RequestToken);
            if (!response.IsSuccessStatusCode)
            {
                ApiResponseHelper.HandleResponse(response);
            }

            return true;
        }

        /// <summary>
        /// Declared async void, so it is fire-and-forget from the commands. IsBusy stays true for
        /// the whole call and is reset in finally even on failure. nextAction runs only when the
        /// action returns true. Server failures show an alert and clear the entered secrets.
        /// CaltaRo1Exception validation messages become toasts. Anything else is tracked and shown
        /// as a generic error.
        /// </summary>
        private async void Execute(Func<Task<bool>> action, Action nextAction = null)
        {
            try
            {
                IsBusy = true;

                if (await action())
                {
                    nextAction?.Invoke();
                }
            }
            catch (RequestFailedException ex)
            {
                await DialogService.AlertAsync(ex.GetDetailMessage());
                // The chained assignment sets all four fields to null, so the user must enter them
                // again.
                Captcha = ConfirmPassword = Password = VerificationCode = null;
            }
            catch (CaltaRo1Exception e)
            {
                DialogService.Toast(e.GetPromptMessage());
            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast(Resource.Common_Message_ApplicationError);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
    }
}
