/*
 * Holds the password and its confirmation for registration and checks both in Validate, which
 * yields messages lazily for the caller to enumerate.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class RegisterPasswordViewModel : NotificationObject
    {
        #region Field 
        private string _password;
        private string _confirmPassword;
        #endregion

        #region Property 
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set => SetProperty(ref _confirmPassword, value);
        }
        #endregion

        #region Validater 
        internal IEnumerable<string> Validate()
        {
            if (string.IsNullOrEmpty(Password))
            {
                yield return "密码不能为空";
            }
            else
            {
                // Length is checked before content, so "abc123" reports only the length rule; the
                // letter-and-digit rule applies only to 8–18 character passwords, e.g. "abcdefgh"
                // fails it for lacking a digit.
                var passwordLength = Password.Length;
                if (passwordLength < 8 || passwordLength > 18)
                {
                    yield return "密码长度为8-18位";
                }
                else if (!Regex.Match(Password, @"[A-Za-z]+").Success || !Regex.Match(Password, @"\d+").Success)
                {
                    yield return "密码字符需要包含字母、数字";
                }
            }
            // The confirmation is checked separately and reuses the empty-password message; the
            // comparison is exact and case-sensitive, so an empty Password with a non-empty
            // confirmation yields both the empty-password and mismatch messages.
            if (string.IsNullOrEmpty(ConfirmPassword))
            {
                yield return "密码不能为空";
            }
            else if (Password != ConfirmPassword)
            {
                yield return "两次输入的密码不一致！";
            }
        }
        #endregion
    }
}
