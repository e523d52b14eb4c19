/*
 * Re-checks the current user's password. Typing updates the input-completed flag and clears any
 * error message. CommitPasswordCommand builds a login request from the device id, FastLoginModel's
 * user name and the encrypted password, then requests a token from the account service. On success
 * CommitSucceed runs; any exception instead shows a retry message. IsLoading is true while the
 * request is in progress.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Security
{
    public class VerifyLoginPasswordViewModel : ViewModelBase
    {
        private string _password;
        private bool _isPasswordInputCompleted;
        private IAccountService _accountService;
        private bool _isLoading;
        private string _errorMessage;

        private FastLoginModel _fastLoginModel = new FastLoginModel();

        public VerifyLoginPasswordViewModel()
        {
            _accountService = this.GetService<IAccountService>();
        }

        public string Password
        {
            get => _password;
            // The setter does not go through SetProperty; it only refreshes the completion flag
            // and the error message.
            set
            {
                _password = value;
                CheckInputComplete();
            }
        }

        public bool IsPasswordInputCompleted
        {
            get => _isPasswordInputCompleted;
            set => SetProperty(ref _isPasswordInputCompleted, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public Action CommitSucceed { get; set; }

        public ICommand CommitPasswordCommand => new AsyncCommand(async () =>
        {
            // An empty password never reaches the service and leaves IsLoading unchanged.
            if (string.IsNullOrEmpty(Password))
            {
                ErrorMessage = "请输入密码";
                return;
            }

            ClearErrorMessage();

            IsLoading = true;

            LoginRequest request = new LoginRequest()
            {
                PlatformUUId = this.GetService<IDeviceInfoService>().DeviceUUId,
                Username = _fastLoginModel.PlainTextUserName,
                Password = PasswordHelper.EncryptUserPassword(Password, false)
            };

            // If this throws, CommitSucceed is skipped and onException resets IsLoading, so the
            // flag does not stay true.
            await _accountService.GetTokenAsync(request, null, true, true);

            CommitSucceed?.Invoke();

            IsLoading = false;
        }, onException: exception =>
        {
            ErrorMessage = "验证失败，请重试";
            IsLoading = false;
        });

        public void CheckInputComplete()
        {
            ClearErrorMessage();
            IsPasswordInputCompleted = !string.IsNullOrEmpty(Password);
        }

        private void ClearErrorMessage()
        {
            // Assigns only when a message is present, so an already empty message is left
            // untouched.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = "";
            }
        }
    }
}
