/*
 * Creates the salary password. Each change to Password or ConfirmPassword clears any error and
 * recomputes IsPasswordInputCompleted. ConfirmCommand first checks that the two entries match. It
 * then sends the password as Base64 of its UTF-8 bytes through CreateSalaryPasswordAsync and
 * invokes CommitSucceed. Mismatches and service exceptions both surface in ErrorMessage, and
 * IsLoading is reset on every path after it is set.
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
    public class SettingSalaryPasswordViewModel : ViewModelBase
    {
        private string? _password;

        private string? _confirmPassword;

        private bool _isPasswordInputCompleted;

        private readonly IAccountService _accountService;

        private bool _isLoading;

        private string? _errorMessage;

        /// <summary>
        /// The view sets this callback. It is invoked only after CreateSalaryPasswordAsync
        /// completes without an exception.
        /// </summary>
        public Action? CommitSucceed;

        public SettingSalaryPasswordViewModel()
        {
            _accountService = GetService<IAccountService>();
        }

        public string? Password
        {
            get => _password;
            set
            {
                // The backing field is assigned without a change notification; only the derived
                // flags notify.
                _password = value;
                CheckPasswordInput();
            }
        }

        public string? ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public string? ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                _confirmPassword = value;
                CheckPasswordInput();
            }
        }

        public bool IsPasswordInputCompleted
        {
            get => _isPasswordInputCompleted;
            set => SetProperty(ref _isPasswordInputCompleted, value);
        }

        private void CheckPasswordInput()
        {
            ClearErrorMessage();
            // Both entries must be exactly four characters long, so "123" with "1234" stays false.
            // They do not have to match here.
            IsPasswordInputCompleted = !string.IsNullOrEmpty(Password) && !string.IsNullOrEmpty(ConfirmPassword) && Password.Length == 4 && ConfirmPassword.Length == 4;
        }

        private bool CheckPasswordUniformity()
        {
            // string.Equals is ordinal and case-sensitive, so "abcd" does not match "ABCD".
            return Password!.Equals(ConfirmPassword);
        }

        private void ClearErrorMessage()
        {
            // Assigns only when there is text to clear, so typing does not raise a change on every
            // keystroke.
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = "";
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                // Each read of the property builds a new AsyncCommand.
                return new AsyncCommand(async () =>
                {
                    if (!CheckPasswordUniformity())
                    {
                        // A mismatch stops before IsLoading is set, so no request is sent.
                        ErrorMessage = "两次密码输入不一致，请检查重新输入";
                        return;
                    }
                    ClearErrorMessage();
                    IsLoading = true;
                    var passwordBytes = Encoding.UTF8.GetBytes(Password!);
                    // For example, "1234" becomes the bytes 31 32 33 34 and then "MTIzNA==".
                    var encodedPassword = Convert.ToBase64String(passwordBytes, 0, passwordBytes.Length);

                    await _accountService.CreateSalaryPasswordAsync(new SalaryPasswordParam { Password = encodedPassword });
                    IsLoading = false;
                    CommitSucceed?.Invoke();
                }, onException: (exception) =>
                {
                    // Clears the loading state and shows the message taken from the exception.
                    IsLoading = false;
                    ErrorMessage = GetMessageForHttpException(exception);
                }, continueOnCapturedContext: false);
            }
        }
    }
}
