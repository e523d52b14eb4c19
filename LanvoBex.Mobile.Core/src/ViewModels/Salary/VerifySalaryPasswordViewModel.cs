/*
 * Verifies an existing salary password. Setting Password clears any error and marks input complete
 * only at exactly four characters. CommitPasswordCommand sends the password as Base64 of its UTF-8
 * bytes to CheckSalaryPasswordAsync. Success means the call finished without an exception, and
 * then CommitSucceed is invoked; otherwise the exception's message goes to ErrorMessage.
 */
using System;
using System.Text;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Request.Salary;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Salary
{
    public class VerifySalaryPasswordViewModel : ViewModelBase
    {
        private string? _password;

        private bool _isPasswordInputCompleted;

        private readonly IAccountService _accountService;

        private bool _isLoading;

        private string? _errorMessage;

        public VerifySalaryPasswordViewModel()
        {
            _accountService = GetService<IAccountService>();
        }

        public string? Password
        {
            get => _password;
            set
            {
                // Plain assignment with no change notification; the completion flag is what the
                // view observes.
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
        public string? ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public Action? CommitSucceed { get; set; }

        public ICommand CommitPasswordCommand
        {
            get
            {
                // A new AsyncCommand is built on every read of the property.
                return new AsyncCommand(async () =>
                {
                    ClearErrorMessage();
                    IsLoading = true;
                    var passwordBytes = Encoding.UTF8.GetBytes(Password!);
                    // Uses the same encoding as the password-setting screen, so "1234" is sent as
                    // "MTIzNA==".
                    var encodedPassword = Convert.ToBase64String(passwordBytes, 0, passwordBytes.Length);
                    await _accountService.CheckSalaryPasswordAsync(new SalaryPasswordParam { Password = encodedPassword });
                    // CommitSucceed runs before IsLoading is cleared, so its handler still sees
                    // IsLoading as true.
                    CommitSucceed?.Invoke();
                    IsLoading = false;
                }, onException: (exception) =>
                {
                    // Any exception from the check, including a rejected password if the service
                    // throws for it, is shown here.
                    ErrorMessage = GetMessageForHttpException(exception);
                    IsLoading = false;
                }, continueOnCapturedContext: false);
            }
        }

        /// <summary>
        /// Public so that the view can re-run the check, which clears stale errors.
        /// </summary>
        public void CheckInputComplete()
        {
            ClearErrorMessage();
            // Only the length is checked: "123" gives false and "1234" gives true.
            IsPasswordInputCompleted = !string.IsNullOrEmpty(Password) && Password.Length == 4;
        }
        private void ClearErrorMessage()
        {
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = "";
            }
        }
    }
}
