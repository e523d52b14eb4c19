/*
 * Drives a multi-step account deletion flow: the user moves through tabs, enters a password and
 * submits. Submitting checks that a password was entered, refuses admin accounts and asks for
 * confirmation. It then re-authenticates with the encrypted password before calling
 * deregistration. On success it clears preferences, logs out with device clearing and tries to
 * delete the user's local database file. Failures are shown as alerts.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class DeletionViewModel : ViewModelBase
    {
        private readonly IAccountService _service = DependencyService.Resolve<IAccountService>();

        /// <summary>
        /// Step is one-based, and CurrentTabIndex turns it into the zero-based tab index, so step 1
        /// shows tab 0.
        /// </summary>
        private int _step = 1;
        public int Step
        {
            get => _step;
            set
            {
                SetProperty(ref _step, value);
                // CurrentTabIndex has no backing field, so its change must be raised here or bound
                // tabs would not follow Step.
                RaisePropertyChanged(nameof(CurrentTabIndex));
            }
        }

        public int CurrentTabIndex => Step - 1;

        public ICommand NextStepCommand => new Command(() => Step += 1);

        private string _password;
        public string Password
        {
            get => _password;
            set
            {
                // Raises IsSubmitEnabled through the callback because that flag is derived from
                // Password.
                SetProperty(ref _password, value, () => RaisePropertyChanged(nameof(IsSubmitEnabled)));
            }
        }

        private bool _agreePolicy;
        public bool AgreePolicy
        {
            get => _agreePolicy;
            set => SetProperty(ref _agreePolicy, value);
        }

        public bool IsSubmitEnabled => !string.IsNullOrWhiteSpace(Password);

        /// <summary>
        /// Back moves one step at a time, and only from step 1 or below does it fall through to the
        /// base back navigation.
        /// </summary>
        public override ICommand GobackCommand => new Command(() =>
        {
            if (Step <= 1)
            {
                base.GobackCommand.Execute(null);
                return;
            }

            Step -= 1;
        });

        /// <summary>
        /// Cancel always uses the base back navigation and leaves the flow whatever the current
        /// step is.
        /// </summary>
        public ICommand CancelCommand => base.GobackCommand;


        public ICommand ToggleAgreePolicyCommand => new Command(() => AgreePolicy = !AgreePolicy);

        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            if (!IsSubmitEnabled)
            {
                DialogService.Toast("请填写密码", ToastPosition.Bottom);
                return;
            }

            if (PreferenceService.IsAdmin)
            {
                await DialogService.AlertAsync("仅支持普通用户注销账号，管理员账号请联系技术支持处理...");
                return;
            }

            if (!await NavigationHelper.ShowConfirmAsync("警告", "注销账号操作不可逆，这将会删除您所有的资料且不可恢复，确定要继续操作吗？", true))
            {
                return;
            }

            try
            {
                // The database path is resolved from the user id before preferences are cleared
                // and the session is logged out.
                var database = App.GetDatabasePath(PreferenceService.UserId);
                DialogService.ShowLoading("请稍等...");

                var request = new LoginRequest
                {
                    Username = PreferenceService.UserName,
                    Password = PasswordHelper.EncryptUserPassword(Password),
                };
                // Requesting a token with the entered password serves as the password check; a
                // null result becomes a prompt-bearing exception that is handled below.
                var r = await _service.GetTokenAsync(request, null, true);
                if (r == null)
                {
                    throw new CaltaRo1Exception("密码验证失败，请重新输入");
                }

                await _service.DeregisterAsync();
                await Task.Delay(1000);
                Preferences.Clear();
                AuthorizationServices.Logout(clearDevice: true);

                // Deletion errors are swallowed, so a file that cannot be deleted does not turn a
                // completed deregistration into an error alert.
                if (System.IO.File.Exists(database))
                {
                    try
                    {
                        System.IO.File.Delete(database);
                    }
                    catch
                    {
                    }
                }

                DialogService.HideLoading();
                DialogService.Toast("账号已成功注销");
            }
            catch (CaltaRo1Exception exception)
            {
                DialogService.HideLoading();
                await Task.Delay(200);
                await DialogService.AlertAsync(exception.GetPromptMessage());
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.HideLoading();
                await Task.Delay(200);
                await DialogService.AlertAsync($"操作过程中发生错误，{GetMessageForHttpException(e)}");
            }
        });
    }
}
