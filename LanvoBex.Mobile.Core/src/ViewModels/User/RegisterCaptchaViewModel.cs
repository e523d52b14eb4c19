/*
 * Holds the phone number and SMS captcha for registration, plus SendCaptchaEnabled, which starts
 * true, and RemainSeconds, all set through the base class's SetProperty.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class RegisterCaptchaViewModel : NotificationObject
    {
        #region Field 
        private string _phone;
        private string _captcha;
        private bool _sendCaptchaEnabled = true;
        private int _remainSeconds;

        #endregion

        #region Property 
        public string Phone
        {
            get { return _phone; }
            set { SetProperty(ref _phone, value); }
        }

        public string Captcha
        {
            get { return _captcha; }
            set { SetProperty(ref _captcha, value); }
        }
        public bool SendCaptchaEnabled
        {
            get { return _sendCaptchaEnabled; }
            set { SetProperty(ref _sendCaptchaEnabled, value); }
        }
        public int RemainSeconds
        {
            get => _remainSeconds;
            set => SetProperty(ref _remainSeconds, value);
        }
        #endregion

        #region Validater 
        /// <summary>
        /// Checks only Captcha, not Phone, and yields at most one message: blank or whitespace
        /// gives the first, otherwise it must be 4 to 6 digits, so "1234" and "123456" pass while
        /// "123" or "12a4" give the format message.
        /// </summary>
        internal IEnumerable<string> Validate()
        {
            if (string.IsNullOrWhiteSpace(Captcha))
            {
                yield return "请输入短信验证码";
            }
            else if (!Regex.IsMatch(Captcha, @"^\d{4,6}$"))
            {
                yield return "短信验证码格式错误";
            }
        }
        #endregion
    }
}
